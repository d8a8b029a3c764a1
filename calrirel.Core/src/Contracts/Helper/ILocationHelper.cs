/*
 * Declares a single hook that takes the location-and-seller view model when the user's location is
 * initialized.
 */
using calrirel.Core.ViewModel;

namespace calrirel.Core.Contracts.Helper
{
    public interface ILocationHelper
    {
        void OnUserLocationInitialized(SelectLocationAndSellerViewModel ViewModel);

    }
}
