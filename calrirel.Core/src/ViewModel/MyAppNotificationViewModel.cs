using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Location;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using calrirel.Core.Contracts.Services;
using System;

namespace calrirel.Core.ViewModel
{
    /// <summary>
    /// Handles opening an order from a notification, using the same contract as MainViewModel.
    /// </summary>
    public class MyAppNotificationViewModel : MvxViewModel, calrirel.Core.Contracts.ViewModel.IMainViewModel

    {
        private readonly Lazy<SearchInvoiceViewModel> _searchInvoiceViewModel;
        public SearchInvoiceViewModel SearchInvoiceViewModel => _searchInvoiceViewModel.Value;

        private readonly Lazy<ProfileViewModel> _settingsViewModel;
        public ProfileViewModel SettingsViewModel => _settingsViewModel.Value;


        private readonly IMvxNavigationService _navigationService;
        private readonly ISellerDataService _SellerDataService;
        private readonly IProductDataService _ProductDataService;
        private readonly IInvoiceDataService _InvoiceDataService;
        public readonly IMvxLocationWatcher _watcher;


        public readonly IDialogService _dialogService;


        public readonly IBuyerDataService _buyerDataService;
        public MyAppNotificationViewModel(IMvxNavigationService navigationService,
                          IMvxMessenger messenger,
                          IProductDataService ProductDataService,
                          IInvoiceDataService InvoiceDataService,
                          ISellerDataService SellerDataService,
                          IBuyerDataService BuyerDataService,
                          IMvxLocationWatcher watcher,
                          IConnectionService connectionService,
                          IDialogService dialogService
                         )
        {
            _InvoiceDataService = InvoiceDataService;
            _SellerDataService = SellerDataService;
            _buyerDataService = BuyerDataService;
            _ProductDataService = ProductDataService;
            _dialogService = dialogService;
            _watcher = watcher;
            _navigationService = navigationService;


            // Children are created lazily through the IoC container, the same way as in
            // MainViewModel.
            _searchInvoiceViewModel = new Lazy<SearchInvoiceViewModel>(Mvx.IocConstruct<SearchInvoiceViewModel>);
            _settingsViewModel = new Lazy<ProfileViewModel>(Mvx.IocConstruct<ProfileViewModel>);
        }

        /// <summary>
        /// Unlike MainViewModel, this neither refreshes the order list nor clears the selection
        /// first; the new details replace SelectedInvoice directly. Being async void, errors are
        /// not returned to the caller; a failed load shows an error instead.
        /// </summary>
        public async void ShowInvoiceDetail(Guid invoiceId)
        {
            this._dialogService.ShowWaitingDialog();
            try
            {
                StaticHelper.SelectedInvoice = await _InvoiceDataService.GetInvoiceDetails(invoiceId);

                await _navigationService.Navigate<InvoiceDetailViewModel>();
            }
            catch (Exception)
            {
                // A failed detail load, e.g. an order the server does not know, is told to the
                // user instead of leaving the waiting dialog up.
                await this._dialogService.ShowAlertAsync("خطایی رخ داده است. اتصال و ورودی های خود را چک و دوباره امتحان کنید.", "خطا", "ادامه");
            }
            this._dialogService.HideWaitingDialog();

        }
    }
}
