/*
 * A view model contract declaring no members; it requires nothing.
 */
namespace calrirel.Core.Contracts.ViewModel
{
    public interface ISelectLocationAndSellerViewModel
    {
    }
}
