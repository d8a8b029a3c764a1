/*
 * Hosts two tab view models and holds its injected navigation, data, location and dialog services.
 * Each child view model is built through the MvvmCross IoC container on first access and reused
 * after that. Initialization loads nothing.
 */
using calrirel.Core.Contracts.Services;
using calrirel.Core.Contracts.ViewModel;
using calrirel.Core.Messages;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Location;
using MvvmCross.Plugin.Messenger;
using System;
using System.Threading.Tasks;

namespace calrirel.Core.ViewModel
{
    public class WaitingViewModel : BaseViewModel, IWaitingViewModel
    {

        #region ChildViewModels

        /// <summary>
        /// Lazy delays building the search tab until SearchInvoiceViewModel is first read, and
        /// later reads return the same instance.
        /// </summary>
        private readonly Lazy<SearchInvoiceViewModel> _searchInvoiceViewModel;
        /// <summary>
        /// ViewModel for Tab Search Invoice
        /// </summary>
        public SearchInvoiceViewModel SearchInvoiceViewModel => _searchInvoiceViewModel.Value;

        /// <summary>
        /// The settings tab is backed by ProfileViewModel, which is built on the first read of
        /// SettingsViewModel and reused afterwards.
        /// </summary>
        private readonly Lazy<ProfileViewModel> _settingsViewModel;
        /// <summary>
        /// ViewModel for Tab Settings
        /// </summary>
        public ProfileViewModel SettingsViewModel => _settingsViewModel.Value;
        #endregion




        private readonly IMvxNavigationService _navigationService;
        private readonly ISellerDataService _SellerDataService;
        private readonly IProductDataService _ProductDataService;
        private readonly IInvoiceDataService _InvoiceDataService;
        public readonly IMvxLocationWatcher _watcher;
        public readonly IDialogService _dialogService;
        public readonly IBuyerDataService _buyerDataService;


        public WaitingViewModel(IMvxNavigationService navigationService, IMvxMessenger messenger, IProductDataService ProductDataService, IInvoiceDataService InvoiceDataService, ISellerDataService SellerDataService, IBuyerDataService BuyerDataService, IMvxLocationWatcher watcher, IConnectionService connectionService, IDialogService dialogService)
            : base(messenger)
        {
            _InvoiceDataService = InvoiceDataService;
            _SellerDataService = SellerDataService;
            _buyerDataService = BuyerDataService;
            _ProductDataService = ProductDataService;
            _dialogService = dialogService;
            _watcher = watcher;
            _navigationService = navigationService;

            // IocConstruct resolves each child's constructor dependencies from the container. The
            // default Lazy mode is thread-safe, so concurrent first reads still create only one
            // instance.
            _searchInvoiceViewModel = new Lazy<SearchInvoiceViewModel>(() => Mvx.IocConstruct<SearchInvoiceViewModel>());
            _settingsViewModel = new Lazy<ProfileViewModel>(() => Mvx.IocConstruct<ProfileViewModel>());


        }
        /// <summary>
        /// Returns a completed task without loading anything.
        /// </summary>
        protected override async Task InitializeAsync()
        {

        }
    }
}
