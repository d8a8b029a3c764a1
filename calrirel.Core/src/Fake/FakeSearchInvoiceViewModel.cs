/*
 * A SearchInvoiceViewModel subclass that passes all six services straight to the base constructor.
 * It exposes InitializeAsync publicly by forwarding to the base method.
 */
using calrirel.Core.Contracts.Services;
using calrirel.Core.ViewModel;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using System.Threading.Tasks;

namespace calrirel.Core.Fake
{
    public class FakeSearchInvoiceViewModel : SearchInvoiceViewModel
    {
        public FakeSearchInvoiceViewModel(IMvxNavigationService navigationService, IMvxMessenger messenger, ISellerDataService SellerDataService, IConnectionService connectionService, IDialogService dialogService, IInvoiceDataService InvoiceDataService) : base(navigationService, messenger, SellerDataService, connectionService, dialogService, InvoiceDataService)
        {
        }

        /// <summary>
        /// Declared with new rather than override, so only a reference typed as this class reaches
        /// it. A reference typed as the base class calls the base member.
        /// </summary>
        public new Task InitializeAsync()
        {
            return base.InitializeAsync();
        }

    }
}
