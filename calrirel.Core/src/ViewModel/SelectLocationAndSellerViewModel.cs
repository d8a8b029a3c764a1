/*
 * Drives a two-step screen where the buyer first confirms a location on a map and then picks a
 * seller, before moving on to product selection or back to invoice details. The constructor starts
 * a location watcher and picks the starting step from whether the shared invoice already has an
 * arrival location. Each watcher fix updates CurrentLocation and hands this view model to an
 * ILocationHelper. The seller list is filled through UpdateSellerListAsync. State is shared with
 * other screens through StaticHelper, which holds the selected seller, the selected invoice and
 * the screen to return to.
 */
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using calrirel.Core.Model;
using MvvmCross.ViewModels;
using calrirel.Core.Extensions;
using System.Threading.Tasks;
using calrirel.Core.Contracts.ViewModel;
using MvvmCross.Plugin.Location;
using MvvmCross.Navigation;
using MvvmCross.Commands;
using System.Collections.ObjectModel;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Contracts.Helper;

namespace calrirel.Core.ViewModel
{
    public class SelectLocationAndSellerViewModel : BaseViewModel, ISelectLocationAndSellerViewModel
    {
        #region Private Fields
        readonly ISellerDataService _SellerDataService;
        readonly IProductDataService _ProductDataService;
        public readonly IMvxLocationWatcher _watcher;
        readonly IMvxNavigationService _navigationService;
        public readonly IDialogService _dialogService;
        readonly IConnectionService _connectionService;
        
        private ObservableCollection<string> _SearchText;
        private string _SelectedSearchText;
        /// <summary>
        /// Static, so it flips on every InitializeAsync across all instances. The online check runs
        /// only when it flips back to false: the first initialization goes false to true and skips
        /// the check, and the second goes true to false and checks.
        /// </summary>
        private static bool isFirstOfTwoStarts;
        private SelectSellerViewMode _SelectSellerViewMode;
        public Location _CurrentLocation;
        private Seller _SelectedSeller;
        

        public SelectSellerViewMode SelectSellerViewMode
        {
            get => _SelectSellerViewMode;
            // Raises the mode change first and then sets the button label. The label goes through
            // its own setter, so the view gets a second change notification.
            set
            {
                _SelectSellerViewMode = value;
                RaisePropertyChanged(() => SelectSellerViewMode);
                if (SelectSellerViewMode == SelectSellerViewMode.SelectingBuyerLocation)
                    SelectBuyerLocationAndSellerButtonText = "تایید";
                else
                    SelectBuyerLocationAndSellerButtonText = "انتخاب فروشنده";
            }
        }

        private string _SelectBuyerLocationAndSellerButtonText = "تایید";
        public string SelectBuyerLocationAndSellerButtonText
        {
            get => _SelectBuyerLocationAndSellerButtonText;
            set
            {
                _SelectBuyerLocationAndSellerButtonText = value;
                RaisePropertyChanged(() => SelectBuyerLocationAndSellerButtonText);
            }
        }

        public Location CurrentLocation
        {
            get => _CurrentLocation;
            set
            {
                _CurrentLocation = value;
                RaisePropertyChanged(() => CurrentLocation);
            }
        }

        public ObservableCollection<string> SearchText
        {
            get => _SearchText;
            set
            {
                _SearchText = value;
                RaisePropertyChanged(() => SearchText);
            }
        }
        public string SelectedSearchText
        {
            get => _SelectedSearchText;
            set
            {
                _SelectedSearchText = value;
                RaisePropertyChanged(() => SelectedSearchText);
            }
        }
        private ObservableCollection<Seller> _SellersList = new ObservableCollection<Seller>();
        public ObservableCollection<Seller> SellersList
        {
            get => _SellersList;
            set
            {
                _SellersList = value;
                RaisePropertyChanged(() => SellersList);
            }
        }

        public Seller SelectedSeller
        {
            get => _SelectedSeller;
            // Mirrors every assignment into StaticHelper.SelectedSeller, so clearing the selection
            // here also clears the shared seller.
            set
            {
                _SelectedSeller = value;
                StaticHelper.SelectedSeller = value;
                RaisePropertyChanged(() => SelectedSeller);
            }
        }

        #endregion

        #region Commands
        public MvxCommand SwitchSellerCommand => new MvxCommand(() =>
        {
            // Do nothing here. It's just to be executed, so ItemTapExecutionMode = CommandExecution can be triggeresd
        });
        #endregion

        #region Constructor
        public SelectLocationAndSellerViewModel(IMvxMessenger messenger,
            ISellerDataService SellerDataService,
            IProductDataService ProductDataService,
            IMvxLocationWatcher watcher,
            IDialogService dialogService,
            IConnectionService connectionService,
            IMvxNavigationService navigationService) : base(messenger)
        {
            _navigationService = navigationService;
            _SellerDataService = SellerDataService;
            _ProductDataService = ProductDataService;
            _dialogService = dialogService;
            _connectionService = connectionService;

            _watcher = watcher;
            StartWatcherIfNotStarted();
            // Requires StaticHelper.SelectedInvoice to be set before construction. An invoice with
            // an empty arrival location starts at the location step, and any other invoice goes
            // straight to choosing a seller.
            if (StaticHelper.SelectedInvoice.BuyerArrivalLocation.IsEmpty())
            {
                this.SelectSellerViewMode = SelectSellerViewMode.SelectingBuyerLocation;
            }
            else
            {
                this.SelectSellerViewMode = SelectSellerViewMode.SelectingSeller;
            }
        }
        /// <summary>
        /// Called from the constructor. When the watcher is already running, Start is skipped, so
        /// this instance's OnLocation and OnError are not handed to the watcher.
        /// </summary>
        public void StartWatcherIfNotStarted()
        {
            if (!_watcher.Started)
            {
                _watcher.Start(new MvxLocationOptions(), OnLocation, OnError);
            }
        }

        void OnError(MvxLocationError error)
        {
        }

        /// <summary>
        /// Runs on every fix, not just the first. Each fix replaces CurrentLocation and notifies
        /// the helper again with this instance.
        /// </summary>
        void OnLocation(MvxGeoLocation location)
        {
            CurrentLocation = new Location(location.Coordinates.Latitude, location.Coordinates.Longitude);
            var locationHelper = Mvx.Resolve<ILocationHelper>();
            locationHelper.OnUserLocationInitialized(this);
        }

        public MvxCommand GoToProductSelection => new MvxCommand(() =>
        {
            // The same button drives both steps: the first tap only confirms the location and
            // switches mode, and the second commits the seller and leaves the screen; with no
            // seller chosen yet it does nothing.
            if (this.SelectSellerViewMode == SelectSellerViewMode.SelectingBuyerLocation)
            {
                this.SelectSellerViewMode = SelectSellerViewMode.SelectingSeller;
            }
            else if (SelectedSeller != null)
            {
                // Writes the seller into the shared invoice, both as an object and as an id,
                // before leaving. The watcher is stopped so that no further fixes reach this
                // screen after navigation.
                StaticHelper.SelectedSeller = SelectedSeller;
                StaticHelper.SelectedInvoice.Seller = SelectedSeller;
                StaticHelper.SelectedInvoice.SellerId = SelectedSeller.SellerId;
                _watcher.Stop();
                // When the screen was opened from invoice details, the marker is cleared and
                // navigation returns there. Any other origin moves forward to product selection.
                if(StaticHelper.BackingViewModel == typeof(InvoiceDetailViewModel))
                {
                    StaticHelper.BackingViewModel = null;
                    _navigationService.Navigate<InvoiceDetailViewModel>();
                }
                else
                {
                    _navigationService.Navigate<SelectProductViewModel>();
                }
            }
        });

        /// <summary>
        /// Because this is async void, failures in ReloadDataAsync do not reach the caller of
        /// Start.
        /// </summary>
        public async override void Start()
        {
            base.Start();
            await ReloadDataAsync();
        }
        #endregion

        #region Initializing
        protected async override Task InitializeAsync()
        {
            // The body runs on a thread-pool thread, so the property-change notifications below
            // are raised off the caller's thread.
            await Task.Run(async () =>
            {
                // Replaces the suggestions with a new collection that holds one fixed entry,
                // dropping whatever an earlier initialization left there.
                SearchText = new ObservableCollection<string>();
                SearchText.Add("اصغر آقا");

                isFirstOfTwoStarts = !isFirstOfTwoStarts;
                if (isFirstOfTwoStarts == false && !_connectionService.CheckOnline())
                {
                        _dialogService.AskForInternet();
                }

                // Restores the seller chosen earlier on a shared path. The setter writes the same
                // value back into StaticHelper.
                SelectedSeller = StaticHelper.SelectedSeller;

                IsBusy = false;

                // This runs last in initialization; the fixed point stands in only until the
                // watcher has delivered a fix, and never replaces one.
                if (CurrentLocation == null)
                    CurrentLocation = new Location(35.744778, 51.398953);
            });
        }
        #endregion

        #region CheckOnline

        public bool CheckOnline()
        {
            return _connectionService.CheckOnline();
        }

        public void AskForInternet()
        {
            _dialogService.AskForInternet();
        }
        #endregion
        /// <summary>
        /// Despite the name, this blocks the caller until the area query finishes, and query
        /// failures surface on the caller. Running the query inside Task.Run lets the inner await
        /// resume on the thread pool instead of on the blocked caller's context. The whole
        /// SellersList is replaced, not merged.
        /// </summary>
        public void UpdateSellerListAsync(Location buyerArrivalLocation)
        {
            
            Task.Run(async () =>
            {
                SellersList = (await _SellerDataService.GetSellersInArea(buyerArrivalLocation)).ToObservableCollection();
            }).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Forwards the prompt texts unchanged to the dialog service.
        /// </summary>
        public void AskToTurnOnLocation(string title, string message, string buttonRight, string buttonLeft)
        {
            _dialogService.AskToTurnOnLocation(title, message, buttonRight, buttonLeft);
        }
    }
}
