/*
 * Exposes sellers, a selected seller, a search-text list and a map location as bindable properties
 * for one screen. Start awaits ReloadDataAsync after base.Start, and the lists are filled in the
 * InitializeAsync override. GoToProductSelection hands the chosen seller on through StaticHelper,
 * so the next screen reads it from shared static state. ShowMenu and ShowTest only navigate to
 * other screens.
 */
using calrirel.Core.Contracts.Services;
using calrirel.Core.Contracts.ViewModel;
using calrirel.Core.Extensions;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Plugin.WebBrowser;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace calrirel.Core.ViewModel
{
    /// <summary>
    /// Test screen that loads all sellers and keeps one selection that is passed on to product
    /// selection.
    /// </summary>
    public class TestViewModel : BaseViewModel, ITestViewModel, MvvmCross.ViewModels.IMvxViewModel
    {
        private readonly ISellerDataService _SellerDataService;
        private readonly MvvmCross.Navigation.IMvxNavigationService _navigationService;
        public TestViewModel(IMvxMessenger messenger, ISellerDataService SellerDataService, IMvxWebBrowserTask webBrowser, MvvmCross.Navigation.IMvxNavigationService navigationService) : base(messenger)
        {
            _SellerDataService = SellerDataService;
            // Starting map location given as latitude and longitude; it replaces the default set
            // by the field initializer.
            CurrentLocation = new Model.Location(35.674358, 51.338923);
            _navigationService = navigationService;
        }
        /// <summary>
        /// A new command is built on every get. If no seller has been chosen, SelectedSeller is
        /// null and null is stored in StaticHelper.
        /// </summary>
        public MvvmCross.Commands.MvxCommand GoToProductSelection
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // The selection goes through StaticHelper because Navigate is called without a
                    // parameter.
                    StaticHelper.SelectedSeller = SelectedSeller;
                    _navigationService.Navigate<SelectProductViewModel>();
                    
                });
            }
        }
        public void ShowMenu()
        {
            _navigationService.Navigate<MenuViewModel>();
        }
        public void ShowTest()
        {
            // Navigates to this same view model type again, so the new screen repeats the full
            // seller load in its own InitializeAsync.
            _navigationService.Navigate<TestViewModel>();
        }

        /// <summary>
        /// The default from this initializer lasts only until the constructor replaces it. The
        /// backing field is public, so assigning it directly skips the CurrentLocation
        /// notification.
        /// </summary>
        public calrirel.Core.Model.Location _CurrentLocation = new Model.Location();
        public calrirel.Core.Model.Location CurrentLocation
        {
            get
            {
                return _CurrentLocation;
            }
            set
            {
                _CurrentLocation = value;
                RaisePropertyChanged(() => CurrentLocation);
            }
        }

        /// <summary>
        /// SearchText and SellersList stay null until InitializeAsync assigns them, so bindings
        /// read null before the load finishes.
        /// </summary>
        private ObservableCollection<string> _SearchText;
        public ObservableCollection<string> SearchText
        {
            get { return _SearchText; }
            set
            {
                _SearchText = value; RaisePropertyChanged(() => SearchText);
            }
        }

        private string _SelectedSearchText;
        public string SelectedSearchText
        {
            get { return _SelectedSearchText; }
            set
            {
                _SelectedSearchText = value; RaisePropertyChanged(() => SelectedSearchText);
            }
        }

        private ObservableCollection<Model.Seller> _SellersList;
        public ObservableCollection<Model.Seller> SellersList
        {
            get { return _SellersList; }
            set
            {
                _SellersList = value; RaisePropertyChanged(() => SellersList);
            }
        }

        private Model.Seller _SelectedSeller;
        public Model.Seller SelectedSeller
        {
            get { return _SelectedSeller; }
            set
            {
                _SelectedSeller = value; RaisePropertyChanged(() => SelectedSeller);
            }
        }


        public MvxCommand SwitchSellerCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    return;
                });
            }
        }


        /// <summary>
        /// Start is async void, so its caller cannot await the reload and gets control back at the
        /// first await.
        /// </summary>
        public override async void Start()
        {
            base.Start();
            await ReloadDataAsync();
        }

        /// <summary>
        /// The body runs on a thread-pool thread, so the property-changed events raised here fire
        /// off the UI thread.
        /// </summary>
        protected override Task InitializeAsync()
        {
            return Task.Run(async () =>
            {
                SearchText = new ObservableCollection<string>();
                // Seeds the search list with one fixed entry before the sellers are loaded.
                SearchText.Add("کامران خان");
                // The whole collection is replaced instead of filled item by item, so bindings get
                // one SellersList change rather than one per seller. If GetAllSellers throws, the
                // exception ends the task before the assignment and SellersList stays null.
                SellersList = (await _SellerDataService.GetAllSellers()).ToObservableCollection();


            });
        }
    }
}
