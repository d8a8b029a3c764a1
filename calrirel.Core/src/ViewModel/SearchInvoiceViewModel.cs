/*
 * Drives an invoice search screen: the user checks one time-range tag and any number of status
 * tags, and UpdateSearchResult turns them into a date window and an InvoiceState list. It fetches
 * matching invoices without their products, wraps each in an InvoiceWrap, then loads each
 * invoice's details in the background and swaps in the loaded wrap when it arrives. The seller,
 * buyer and reference-id setters refilter the last fetched Invoices locally, with no new list
 * request. InitializeAsync must run first: it builds both tag dictionaries and restores the last
 * filters from StaticHelper.SearchParameters, which SearchCommand overwrites before navigating to
 * SearchResultViewModel.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Contracts.ViewModel;
using calrirel.Core.Extensions;
using calrirel.Core.Messages;
using calrirel.Core.Model;
using calrirel.Core.Model.App;
using calrirel.Core.Utility;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace calrirel.Core.ViewModel
{
    public class SearchInvoiceViewModel : BaseViewModel, ISearchInvoiceViewModel
    {
        private readonly ISellerDataService _SellerDataService;
        private readonly IConnectionService _connectionService;
        private readonly IDialogService _dialogService;
        private readonly IInvoiceDataService _InvoiceDataService;
        private readonly IMvxNavigationService _navigationService;

        /// <summary>
        /// Time-range tags keyed by label, with true for the checked one. Its position (0 to 4)
        /// indexes the day counts {0, 7, 30, 90, all} used by UpdateSearchResult and SearchCommand.
        /// InitializeAsync replaces this dictionary and checks only the last tag.
        /// </summary>
        public Dictionary<string, bool> HowLongTagsString = new Dictionary<string, bool>();




        private ObservableCollection<Invoice> _Invoices = new ObservableCollection<Invoice>();

        /// <summary>
        /// States sent to the search service. InitializeAsync restores them, and each
        /// UpdateSearchResult rebuilds them from the checked status tags.
        /// </summary>
        public List<InvoiceState> InvoiceStates = new List<InvoiceState>();

        private string _selectedHowLong;
        private string _selectedInvoiceStatus;

        /// <summary>
        /// Status tags keyed by label. The tag at position k stands for (InvoiceState)(k + 1).
        /// InitializeAsync fills this dictionary.
        /// </summary>
        public Dictionary<string, bool> StatusTagsString = new Dictionary<string, bool>();

        /// <summary>
        /// Search window for ReloadDataCommand. It is set only from StaticHelper.SearchParameters
        /// in InitializeAsync.
        /// </summary>
        public DateTime StartDate, EndDate;


        private ObservableCollection<InvoiceWrap> _InvoicesWrap = new ObservableCollection<InvoiceWrap>();

        public ObservableCollection<string> SellerAutoCompleteOptions { get; set; } = new ObservableCollection<string>();

        private string _SelectedSellerNickName;

        public ObservableCollection<string> BuyerAutoCompleteOptions { get; set; } = new ObservableCollection<string>();
        private string _SelectedBuyerNickName;
        public ObservableCollection<string> ReferenceIdAutoCompleteOptions { get; set; } = new ObservableCollection<string>();
        private string _SelectedReferenceId;
        private MvxCommand _refreshCommand;
        private MvxSubscriptionToken _currencyChangedToken;

        public SearchInvoiceViewModel(IMvxNavigationService navigationService, IMvxMessenger messenger,
            ISellerDataService SellerDataService, IConnectionService connectionService, IDialogService dialogService, IInvoiceDataService InvoiceDataService) : base(messenger)
        {
            _navigationService = navigationService;
            _SellerDataService = SellerDataService;
            _connectionService = connectionService;
            _dialogService = dialogService;
            _InvoiceDataService = InvoiceDataService;
            InitializeMessenger();
        }

        public ObservableCollection<Invoice> Invoices
        {
            get => _Invoices;
            set
            {
                _Invoices = value;
                RaisePropertyChanged(() => Invoices);
            }
        }

        public ObservableCollection<InvoiceWrap> InvoicesWrap
        {
            get => _InvoicesWrap;
            set
            {
                _InvoicesWrap = value;
                RaisePropertyChanged(() => InvoicesWrap);
            }
        }

        public string SelectedSellerNickName
        {
            get => _SelectedSellerNickName;
            set
            {
                _SelectedSellerNickName = value;
                RaisePropertyChanged(() => SelectedSellerNickName);
                // Each change rebuilds InvoicesWrap from the cached Invoices and requests details
                // again for every row that is kept.
                LocalUpdateSearchResult();
            }
        }

        public string SelectedBuyerNickName
        {
            get => _SelectedBuyerNickName;
            set
            {
                _SelectedBuyerNickName = value;
                RaisePropertyChanged(() => SelectedBuyerNickName);
                LocalUpdateSearchResult();
            }
        }

        public string SelectedReferenceId
        {
            get => _SelectedReferenceId;
            set
            {
                _SelectedReferenceId = value;
                RaisePropertyChanged(() => SelectedReferenceId);
                LocalUpdateSearchResult();
            }
        }

        public MvxCommand<InvoiceWrap> ShowInvoiceDetailsCommand
        {
            get
            {
                return new MvxCommand<InvoiceWrap>(selectedInvoiceWrap =>
                {
                    // Rows start with the product list from the summary search, and details arrive
                    // later from GetInvoiceAsync. A row whose products have not loaded yet only
                    // shows a message for 5000 ms instead of opening, and so does an invoice whose
                    // loaded details hold no products.
                    if (selectedInvoiceWrap.Item.Products.Count > 0)
                    {
                        // Cleared before the new selection is stored for InvoiceDetailViewModel to
                        // read.
                        StaticHelper.ClearSelectedInvoice();
                        StaticHelper.SelectedInvoice = selectedInvoiceWrap.Item;
                        _navigationService.Navigate<InvoiceDetailViewModel>();
                    }
                    else
                        _dialogService.ShowDisappearingMessageAsync("لطفا جهت بارگذاری کامل محصولات اندکی صبر کنید", "دوباره تلاش کنید", 5000);
                });
            }
        }

        /// <summary>
        /// Created once and cached, unlike the other commands here, which build a new command on
        /// each read.
        /// </summary>
        public ICommand RefreshCommand => _refreshCommand ?? (_refreshCommand = new MvxCommand(DoRefreshCommand));

        private void DoRefreshCommand()
        {
            StaticHelper.NeedGetInvoicesUpdateFromServer = true;
            InvoicesWrap.Clear();
            if (_connectionService.CheckOnline())
            {
                // The closed variants of the expired and rejected states are requested only when
                // the SearchOrders menu entry is selected. InitializeAsync applies the same rule.
                foreach (var item in MenuViewModel._MenuItems)
                {
                    if (item.Option == MenuOption.SearchOrders)
                    {
                        if (item.IsSelected)
                            UpdateSearchResult(true);
                        else
                            UpdateSearchResult(false);
                    }
                }
            }
            else
                _dialogService.AskForInternet();
        }

        public string SelectedHowLong
        {
            get
            {
                // The getter ignores the stored field and returns the label at the position of the
                // first checked tag. With the defaults from InitializeAsync that is the fifth
                // label.
                _selectedHowLong = HowLongTagsString.Keys.ToObservableCollection()
                    [HowLongTagsString.Values.ToList().IndexOf(true)];
                return _selectedHowLong;
            }
            set
            {
                if (_selectedHowLong != value)
                {
                    _selectedHowLong = value;
                    RaisePropertyChanged(() => SelectedHowLong);
                }
            }
        }

        public string SelectedInvoiceStatus
        {
            get => _selectedInvoiceStatus;
            set
            {
                if (_selectedInvoiceStatus != value)
                {
                    _selectedInvoiceStatus = value;
                    RaisePropertyChanged(() => SelectedInvoiceStatus);
                }
            }
        }

        /// <summary>
        /// A new command on each read. It uses the restored StartDate, EndDate and InvoiceStates
        /// rather than the tags, fetches the list without products, then loads details in the
        /// background.
        /// </summary>
        public MvxCommand ReloadDataCommand => new MvxCommand(async () =>
        {
            Invoices = (await _InvoiceDataService.SearchInvoiceWithOutLoadingProducts(StartDate, EndDate, InvoiceStates)).ToObservableCollection();
            InvoicesWrap = new ObservableCollection<InvoiceWrap>();
            foreach (var Invoice in Invoices)
            {
                InvoicesWrap.Add(new InvoiceWrap(Invoice));
            }

            for (var i = 0; i < InvoicesWrap.Count; i++)
            {
                // Each detail request runs unawaited. On completion the wrap with the same
                // InvoiceId is swapped for the loaded one, so rows fill in whatever order the
                // responses arrive; a row that a newer search or filter has dropped is skipped.
                var taskAwaiter = GetInvoiceAsync(InvoicesWrap[i].Item.InvoiceId).GetAwaiter();
                taskAwaiter.OnCompleted(() =>
                {
                    // InvoicesWrap is read when the request finishes, so the swap lands in
                    // whichever collection is current then. FirstOrDefault gives null when no row
                    // has that id, and IndexOf(null) then gives -1.
                    var index = InvoicesWrap.IndexOf(InvoicesWrap.FirstOrDefault(iw =>
                            iw.Item.InvoiceId == taskAwaiter.GetResult().Item.InvoiceId));
                    if (index >= 0)
                        InvoicesWrap[index] = taskAwaiter.GetResult();

                });
            }
        });

        /// <summary>
        /// Filters the last fetched Invoices on the client. A row passes when each of the three
        /// filters is blank or whitespace, or is a case-sensitive substring of the matching field.
        /// For example, buyer filter "ali" keeps "Khalid" but not "ALI".
        /// </summary>
        public void LocalUpdateSearchResult()
        {
            // Cleared in place rather than replaced, so bound views see the removals on the same
            // collection.
            InvoicesWrap.Clear();
            foreach (var Invoice in Invoices)
            {
                if ((string.IsNullOrWhiteSpace(SelectedSellerNickName) || Invoice.Seller.SellerNickName.Contains(SelectedSellerNickName)))
                {
                    if ((string.IsNullOrWhiteSpace(SelectedBuyerNickName) || Invoice.Buyer.BuyerNickName.Contains(SelectedBuyerNickName)))
                    {
                        if ((string.IsNullOrWhiteSpace(SelectedReferenceId) || Invoice.InvoiceReferenceId.Contains(SelectedReferenceId)))
                        {
                            InvoicesWrap.Add(new InvoiceWrap(Invoice));
                        }
                    }
                }
            }
            // Invoices came from the search without products, so details are fetched again after
            // every filter change.
            for (var i = 0; i < InvoicesWrap.Count; i++)
            {
                var taskAwaiter = GetInvoiceAsync(InvoicesWrap[i].Item.InvoiceId).GetAwaiter();
                taskAwaiter.OnCompleted(() =>
                {
                    // Same completion swap as in ReloadDataCommand, applied to the filtered rows.
                    var index = InvoicesWrap.IndexOf(InvoicesWrap.FirstOrDefault(iw =>
                            iw.Item.InvoiceId == taskAwaiter.GetResult().Item.InvoiceId));
                    if (index >= 0)
                        InvoicesWrap[index] = taskAwaiter.GetResult();

                });
            }
        }

        /// <summary>
        /// async void: callers cannot await it. A failed search hides the waiting dialog and shows
        /// an error instead of the results.
        /// </summary>
        public async void UpdateSearchResult(bool NeedClosedInvoices)
        {
            // Shown first, and hidden both on the failure path and at the end.
            _dialogService.ShowWaitingDialog();

            // Day counts per time-range tag position. The last entry is set to the whole days
            // elapsed since the first day of year 1, so subtracting it from now lands on that day
            // and the window has no real lower bound. Example: with the third tag checked,
            // DaysNumber is 30 and startTime is now minus 30 days.
            int[] dayparams = { 0, 7, 30, 90, 0 };
            dayparams[4] = new TimeSpan(DateTime.UtcNow.Ticks).Days;
            var DaysNumber = dayparams[HowLongTagsString.Values.ToList().IndexOf(true)];
            var startTime = DateTime.UtcNow;
            startTime = startTime.AddDays(DaysNumber * -1);

            // Rebuilt from scratch: a checked tag at position k adds (InvoiceState)(k + 1). For
            // example, checking the first and third tags gives states 1 and 3.
            InvoiceStates.Clear();
            foreach (var tag in StatusTagsString)
                if (tag.Value)
                {
                    InvoiceStates.Add((InvoiceState)(StatusTagsString.Keys.ToList().IndexOf(tag.Key) + 1));
                }

            // A closed variant is added only alongside its open state. With neither
            // ExpiredBySeller nor RejectedBySeller checked, nothing extra is requested.
            if (NeedClosedInvoices)
            {
                if (InvoiceStates.Contains(InvoiceState.ExpiredBySeller))
                {
                    InvoiceStates.Add(InvoiceState.ExpiredBySellerAndClosed);
                }
                if (InvoiceStates.Contains(InvoiceState.RejectedBySeller))
                {
                    InvoiceStates.Add(InvoiceState.RejectedBySellerAndClosed);
                }
            }
            // Only the search call is guarded. On failure this method leaves Invoices and
            // InvoicesWrap as they were.
            try
            {
                Invoices = (await _InvoiceDataService.SearchInvoiceWithOutLoadingProducts(startTime, DateTime.UtcNow, InvoiceStates))
                    .ToObservableCollection();
            }
            catch (Exception)
            {
                _dialogService.HideWaitingDialog();
                await _dialogService.ShowAlertAsync("خطایی رخ داده است. اتصال و ورودی های خود را چک و دوباره امتحان کنید.", "خطا", "ادامه");
                return;
            }
            // A new collection rather than Clear, so the setter raises a change for the bound
            // list.
            InvoicesWrap = new ObservableCollection<InvoiceWrap>();
            foreach (var Invoice in Invoices)
            {
                InvoicesWrap.Add(new InvoiceWrap(Invoice));
                // The autocomplete lists only grow here and skip values already present. They are
                // reset only in InitializeAsync.
                if (!SellerAutoCompleteOptions.Contains(Invoice.Seller.SellerNickName))
                    SellerAutoCompleteOptions.Add(Invoice.Seller.SellerNickName);
                if (!BuyerAutoCompleteOptions.Contains(Invoice.Buyer.BuyerNickName))
                    BuyerAutoCompleteOptions.Add(Invoice.Buyer.BuyerNickName);
                if (!ReferenceIdAutoCompleteOptions.Contains(Invoice.InvoiceReferenceId))
                    ReferenceIdAutoCompleteOptions.Add(Invoice.InvoiceReferenceId);
            }

            for (var i = 0; i < InvoicesWrap.Count; i++)
            {
                var taskAwaiter = GetInvoiceAsync(InvoicesWrap[i].Item.InvoiceId).GetAwaiter();
                taskAwaiter.OnCompleted(() =>
                {
                    // Same completion swap as in ReloadDataCommand.
                    var index = InvoicesWrap.IndexOf(InvoicesWrap.FirstOrDefault(iw =>
                            iw.Item.InvoiceId == taskAwaiter.GetResult().Item.InvoiceId));
                    if (index >= 0)
                        InvoicesWrap[index] = taskAwaiter.GetResult();

                });
            }

            // Hidden once all detail requests have started, not when they finish, so rows keep
            // filling in after the dialog closes.
            _dialogService.HideWaitingDialog();
        }

        /// <summary>
        /// Wraps the full invoice returned by GetInvoiceDetails, so the wrap's Products and
        /// ProductsCount come from that invoice.
        /// </summary>
        private async Task<InvoiceWrap> GetInvoiceAsync(Guid InvoiceId)
        {
            return new InvoiceWrap(await _InvoiceDataService.GetInvoiceDetails(InvoiceId));
        }

        public IMvxCommand SearchCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // The range is worked out when the command runs, from the time tag checked
                    // then. With no time tag checked it falls back to 0 days, i.e. today only.
                    int[] dayparams = { 0, 7, 30, 90, 0 };
                    dayparams[4] = new TimeSpan(DateTime.UtcNow.Ticks).Days;
                    var howLongIndex = HowLongTagsString.Values.ToList().IndexOf(true);
                    var DaysNumber = howLongIndex >= 0 ? dayparams[howLongIndex] : 0;
                    var startTime = DateTime.UtcNow;
                    startTime = startTime.AddDays(DaysNumber * -1);

                    // Only the single SelectedInvoiceStatus goes into the parameters, mapped the
                    // same way as the status tags: position k becomes (InvoiceState)(k + 1).
                    // SearchResultViewModel reads this object in its InitializeAsync.
                    StaticHelper.SearchParameters = new SearchParameters
                    {
                        InvoiceStates = new List<InvoiceState>
                        {
                            (InvoiceState) (StatusTagsString.Keys.ToList().IndexOf(SelectedInvoiceStatus) + 1)
                        },
                        InvoiceStartDate = startTime,
                        InvoiceEndDate = DateTime.UtcNow
                    };
                    _navigationService.Navigate<SearchResultViewModel>();
                });
            }
        }

        private void InitializeMessenger()
        {
            // The messenger holds its subscribers weakly; the kept token keeps this one alive.
            _currencyChangedToken = Messenger.Subscribe<CurrencyChangedMessage>(async message => { await ReloadDataAsync(); });
        }

        /// <summary>
        /// async void, so the reload through ReloadDataAsync runs without the caller waiting for
        /// it.
        /// </summary>
        public override async void Start()
        {
            base.Start();
            await ReloadDataAsync();
        }

        protected override async Task InitializeAsync()
        {
            await base.InitializeAsync();
            // Restores the last search. A copy of the list, so the Clear in UpdateSearchResult
            // leaves the menu entry's own states as they are.
            InvoiceStates = StaticHelper.SearchParameters.InvoiceStates.ToList();
            StartDate = StaticHelper.SearchParameters.InvoiceStartDate;
            EndDate = StaticHelper.SearchParameters.InvoiceEndDate;


            SellerAutoCompleteOptions = new ObservableCollection<string>();
            BuyerAutoCompleteOptions = new ObservableCollection<string>();
            ReferenceIdAutoCompleteOptions = new ObservableCollection<string>();

            HowLongTagsString = new Dictionary<string, bool>();
            HowLongTagsString.Add("امروز", false);
            HowLongTagsString.Add("هفته گذشته", false);
            HowLongTagsString.Add("ماه گذشته", false);
            HowLongTagsString.Add("سه ماه گذشته", false);
            HowLongTagsString.Add("همه", true);

            StatusTagsString = new Dictionary<string, bool>();
            // Takes InvoiceStateStrings from index 1 up to, but not including, Count - 2, which
            // skips the first string and the last two. With 10 strings that is indices 1 to 7,
            // seven tags, and tag position k holds string k + 1.
            for (var i = 1; i < StaticHelper.InvoiceStateStrings.Count() - 2; i++)
            {
                StatusTagsString.Add(StaticHelper.InvoiceStateStrings[i], false);
            }

            // Both selections start at the first label. SelectedHowLong's getter still reports the
            // checked tag, not this value.
            SelectedHowLong = HowLongTagsString.Keys.ToObservableCollection()[0];
            SelectedInvoiceStatus = StatusTagsString.Keys.ToObservableCollection()[0];
            // Checks the tag for each restored state. A closed variant checks its open state's tag
            // by label, and any other state s checks the tag at position s - 1, the inverse of the
            // mapping in UpdateSearchResult.
            foreach (var state in InvoiceStates)
            {
                if (state == InvoiceState.RejectedBySellerAndClosed)
                {
                    StatusTagsString["کنسل شده توسط فروشنده"] = true;
                }
                else if (state == InvoiceState.ExpiredBySellerAndClosed)
                {
                    StatusTagsString["منقضی شده توسط فروشنده"] = true;
                }
                else
                {
                    StatusTagsString[StatusTagsString.Keys.ElementAt((int)state - 1)] = true;
                }
            }
            // The static flag is shared by all instances and flips on each call, starting from
            // false. The search therefore runs only on the second, fourth and later even-numbered
            // calls.
            isFirstOfTwoStarts = !isFirstOfTwoStarts;
            if (!isFirstOfTwoStarts)
            {
                if (_connectionService.CheckOnline())
                {
                    foreach (var item in MenuViewModel._MenuItems)
                    {
                        if (item.Option == MenuOption.SearchOrders)
                        {
                            if (item.IsSelected)
                                UpdateSearchResult(true);
                            else
                                UpdateSearchResult(false);
                        }
                    }
                }
                else
                    _dialogService.AskForInternet();
            }
        }

        public void Init()
        {
        }

        private static bool isFirstOfTwoStarts;
    }

    /// <summary>
    /// Bindable row for one invoice. When details load, the row is replaced by a new wrap rather
    /// than updated.
    /// </summary>
    public class InvoiceWrap:MvxNotifyPropertyChanged
    {
        private Invoice _Invoice;

        public InvoiceWrap(Invoice Invoice)
        {
            _Invoice = Invoice;
            // Goes through the setter, so ProductsCount is set from the invoice's list at
            // construction.
            Products = _Invoice.Products;
        }

        public Invoice Item
        {
            get => _Invoice;
        }


        private string _RowNumber;

        public string RowNumber
        {
            // Stored as given and converted by GetPersianNumber on every read.
            get => StaticHelper.GetPersianNumber(_RowNumber);
            set => _RowNumber = value;
        }

        private List<Product> _products = new List<Product>();

        public List<Product> Products
        {
            get => _products;
            set
            {
                _products = value;
                // The count follows every assignment of the list, but items added to or removed
                // from the same list are not counted.
                ProductsCount = Products.Count;
                RaisePropertyChanged(() => Products);
            }
        }

        private int _productsCount;

        public int ProductsCount
        {
            get => _productsCount;
            set
            {
                _productsCount = value;
                RaisePropertyChanged(() => ProductsCount);
            }
        }
        public string PersianProductsCount
        {
            // Recomputed from ProductsCount on each read.
            get => StaticHelper.GetPersianNumber(ProductsCount.ToString());
        }
    }
}
