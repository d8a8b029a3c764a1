/*
 * Builds and runs the side menu, a fixed list of entries that each tie an option to a target view
 * model and, for order lists, to a set of invoice states. Selecting an entry marks it alone as
 * selected, puts its state set into StaticHelper.SearchParameters for order lists, navigates, and
 * raises CloseMenu. The entries live in a static collection shared by all instances, which each
 * constructor replaces and refills. Badge counts come from UpdateNotificationCountAsync, which
 * searches each order-list entry's states. The selected buyer and seller in StaticHelper can be
 * reloaded from their ids.
 */
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Location;
using MvvmCross.Plugin.Messenger;
using calrirel.Core.Contracts.Helper;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Model;
using calrirel.Core.Model.App;
using calrirel.Core.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace calrirel.Core.ViewModel
{
    public class MenuViewModel : BaseViewModel,
                                     calrirel.Core.Contracts.ViewModel.IMenuViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IInvoiceDataService _InvoiceDataService;
        public readonly IMvxLocationWatcher _watcher;
        private readonly ISellerDataService _SellerDataService;
        public readonly IBuyerDataService _buyerDataService;

        public List<InvoiceState> InvoiceStates = new List<InvoiceState>();
        /// <summary>
        /// Raised after each navigation started from the menu; RaiseCloseMenu does nothing when
        /// there are no subscribers.
        /// </summary>
        public event EventHandler CloseMenu;
        /// <summary>
        /// Static, so every instance reads the same collection. Constructing a new MenuViewModel
        /// swaps in an empty collection and refills it, which also changes what earlier instances
        /// return from MenuItems.
        /// </summary>
        public static ObservableCollection<MenuItem> _MenuItems;

        /// <summary>
        /// Each read builds a new command wrapping OnMenuEntrySelect; nothing is cached.
        /// </summary>
        public MvxCommand<MenuItem> MenuItemSelectCommand
        {
            get
            {
                return new MvxCommand<MenuItem>(OnMenuEntrySelect);
            }
        }

        /// <summary>
        /// Finds its target type by looking up the Settings entry, so it depends on
        /// CreateBuyerMenuItems having added that entry; if FirstOrDefault returned null, the
        /// ViewModelType read would throw. The location watcher is stopped first, as on the other
        /// non-order paths.
        /// </summary>
        public MvxCommand GoToProfileCommand
        {
            get
            {
                return new MvxCommand(() =>
                {

                    if (this._watcher != null)
                        this._watcher.Stop();
                    _navigationService.Navigate(MenuItems.Where(mi => mi.Option == MenuOption.Settings).FirstOrDefault().ViewModelType);
                    this.RaiseCloseMenu();
                });
            }
        }
        /// <summary>
        /// Uses the same kind of lookup for the account report entry, but here the watcher is left
        /// running, unlike the Settings path and the report branch of OnMenuEntrySelect.
        /// </summary>
        public MvxCommand GoToReportsCommand
        {
            get
            {
                return new MvxCommand(() =>
                {

                    _navigationService.Navigate(MenuItems.Where(mi => mi.Option == MenuOption.SellerAcountReport).FirstOrDefault().ViewModelType);
                    this.RaiseCloseMenu();
                });
            }
        }

        /// <summary>
        /// Setting this replaces the shared static collection and raises change notification on
        /// this instance only.
        /// </summary>
        public ObservableCollection<MenuItem> MenuItems
        {
            get { return _MenuItems; }
            set
            {
                _MenuItems = value;
                RaisePropertyChanged(() => MenuItems);
            }
        }

        public MenuViewModel(IMvxMessenger messenger,
                             IMvxNavigationService navigationService,
                             ISellerDataService SellerDataService,
                             IBuyerDataService BuyerDataService,
                             IMvxLocationWatcher watcher,
                             IInvoiceDataService InvoiceDataService) : base(messenger)
        {
            _navigationService = navigationService;

            _InvoiceDataService = InvoiceDataService;
            _SellerDataService = SellerDataService;
            _buyerDataService = BuyerDataService;
            _watcher = watcher;
            // The menu is reset before PrepareApplication starts and before CreateBuyerMenuItems
            // fills it, so entries never accumulate across instances.
            MenuItems = new ObservableCollection<MenuItem>();
            // Fire-and-forget: the constructor carries on while the buyer reload is still pending.
            PrepareApplication();


            CreateBuyerMenuItems();
        }

        /// <summary>
        /// Reloads StaticHelper.SelectedBuyer from its stored id, and skips the reload when BuyerId
        /// equals Guid.Empty. SelectedBuyer must be non-null when the menu is built, or reading
        /// BuyerId throws. Being async void, a failed reload is not reported to the constructor.
        /// </summary>
        async void PrepareApplication()
        {
            if (!StaticHelper.SelectedBuyer.BuyerId.Equals(Guid.Empty))
                StaticHelper.SelectedBuyer = await _buyerDataService.GetBuyerByIdAsync(StaticHelper.SelectedBuyer.BuyerId);
        }


        /// <summary>
        /// Sets the badge on the three entries whose options are needs-action, reviewing and
        /// accepted; all other entries keep their count. Each search uses that entry's own
        /// Parameters. For example, needs-action searches EditedBySeller, ExpiredBySeller and
        /// RejectedBySeller, and its count becomes the number of invoices returned. The searches
        /// run one after another.
        /// </summary>
        public async Task UpdateNotificationCountAsync()
        {


            // The first search loads the order list; its result is dropped, and the counts below
            // are taken once it has finished, before the returned task completes.
            await _InvoiceDataService.SearchInvoiceWithOutLoadingProducts(DateTime.MinValue, DateTime.UtcNow,
                 new List<InvoiceState> { InvoiceState.New,
                                                        InvoiceState.AcceptedBySeller,
                                                        InvoiceState.AcceptedByBuyer,
                                                        InvoiceState.EditedBySeller,
                                                        InvoiceState.EditedByBuyer,
                                                        InvoiceState.ExpiredBySeller,
                                                        InvoiceState.ExpiredByBuyer,
                                                        InvoiceState.RejectedBySeller,
                                                        InvoiceState.RejectedByBuyer,
                                                        InvoiceState.Received });

            foreach (var mitem in this.MenuItems)
            {
                if (mitem.Option == MenuOption.OrdersThoseNeedAction ||
                    mitem.Option == MenuOption.OrdersThoseReviewing ||
                    mitem.Option == MenuOption.OrdersThoseAccepted)
                {
                    // CreateBuyerMenuItems sets Parameters on each of these three entries, so
                    // reading InvoiceStates here does not hit a null.
                    var invoices = (await _InvoiceDataService.SearchInvoiceWithOutLoadingProducts(DateTime.MinValue, DateTime.UtcNow, mitem.Parameters.InvoiceStates));

                    mitem.NotificationCount = invoices.Count();
                }
            }

            // One notification after the loop, so bindings are told only once all counts are set.
            RaisePropertyChanged(() => MenuItems);
        }

        /// <summary>
        /// The order of the Add calls is the display order, and only the new-order entry starts out
        /// selected. Entries with Parameters hold the states that OnMenuEntrySelect passes to the
        /// search screen. For three of them, these are also the states UpdateNotificationCountAsync
        /// counts. The search-orders entry lists the same ten states as the main screen's refresh.
        /// </summary>
        void CreateBuyerMenuItems()
        {
            MenuItems.Add(new MenuItem
            {
                Title = "ایجاد سفارش جدید",
                ViewModelType = typeof(SelectLocationAndSellerViewModel),
                Option = MenuOption.NewInvoce,
                Icon = "menu_new_order",
                IsSelected = true
            });
            MenuItems.Add(new MenuItem
            {
                Title = "سفارشات نیازمند به رسیدگی",
                ViewModelType = typeof(SearchInvoiceViewModel),
                Icon = "menu_orders_those_need_action",
                HasDivider = true,
                Option = MenuOption.OrdersThoseNeedAction,
                Parameters = new SearchParameters
                {
                    InvoiceStates = new List<InvoiceState> {
                                                                            InvoiceState.EditedBySeller,
                                                                            InvoiceState.ExpiredBySeller,
                                                                            InvoiceState.RejectedBySeller
                                                                   }
                }
            });
            MenuItems.Add(new MenuItem
            {
                Title = "سفارشات در حال بررسی",
                ViewModelType = typeof(SearchInvoiceViewModel),
                Icon = "menu_orders_those_reviewing",
                Option = MenuOption.OrdersThoseReviewing,
                Parameters = new SearchParameters
                {
                    InvoiceStates = new List<InvoiceState> {
                                                                            InvoiceState.New,
                                                                            InvoiceState.EditedByBuyer,
                                                                            InvoiceState.AcceptedByBuyer
                                                                   }
                }
            });
            MenuItems.Add(new MenuItem
            {
                Title = "سفارشات در حال ارسال",
                ViewModelType = typeof(SearchInvoiceViewModel),
                Icon = "menu_orders_those_accepted",
                Option = MenuOption.OrdersThoseAccepted,
                Parameters = new SearchParameters
                {
                    InvoiceStates = new List<InvoiceState> {
                                                                            InvoiceState.AcceptedBySeller
                                                                   }
                }
            });
            MenuItems.Add(new MenuItem
            {
                Title = "سفارشات تحویل شده",
                ViewModelType = typeof(SearchInvoiceViewModel),
                Icon = "menu_orders_those_done",
                Option = MenuOption.OrdersThoseDone,
                Parameters = new SearchParameters
                {
                    InvoiceStates = new List<InvoiceState> {
                        InvoiceState.Received

                    }
                }
            });
            MenuItems.Add(new MenuItem
            {
                Title = "جستجوی سفارشات",
                ViewModelType = typeof(SearchInvoiceViewModel),
                Icon = "menu_search_orders",
                Option = MenuOption.SearchOrders,
                Parameters = new SearchParameters
                {
                    InvoiceStates = new List<InvoiceState> {
                                                                            InvoiceState.New,
                                                                            InvoiceState.AcceptedBySeller,
                                                                            InvoiceState.AcceptedByBuyer,
                                                                            InvoiceState.EditedBySeller,
                                                                            InvoiceState.EditedByBuyer,
                                                                            InvoiceState.ExpiredBySeller,
                                                                            InvoiceState.ExpiredByBuyer,
                                                                            InvoiceState.RejectedBySeller,
                                                                            InvoiceState.RejectedByBuyer,
                                                                            InvoiceState.Received
                    }
                }
            });
            MenuItems.Add(new MenuItem
            {
                Title = "ویرایش مشخصات",
                ViewModelType = typeof(ProfileViewModel),
                Icon = "menu_profile",
                Option = MenuOption.Settings,
                HasDivider = true
            });
            MenuItems.Add(new MenuItem
            {
                Title = "درباره و راهنمای دستیار خرید",
                ViewModelType = typeof(AboutViewModel),
                Icon = "menu_about_app",
                Option = MenuOption.About,
                HasDivider = false
            });
            MenuItems.Add(new MenuItem
            {
                Title = "گزارش حساب",
                ViewModelType = typeof(SellerAccountReportViewModel),
                Icon = "menu_reports",
                Option = MenuOption.SellerAcountReport,
                HasDivider = false
            });
        }

        /// <summary>
        /// Group headers are ignored entirely. Otherwise the selection is cleared on all entries
        /// and set on this one, and then one of three paths runs. A new order clears the selected
        /// invoice and opens the entry's target with the watcher still running. Settings, about,
        /// chat and report stop the watcher and open their target. Everything else stops the
        /// watcher, stores the entry's states and opens the search screen.
        /// </summary>
        private void OnMenuEntrySelect(MenuItem item)
        {
            if (item.IsGroup)
                return;

            foreach (var i in this.MenuItems)
                i.IsSelected = false;

            item.IsSelected = true;

            if (item.Option == MenuOption.NewInvoce)
            {
                StaticHelper.ClearSelectedInvoice();
                _navigationService.Navigate(item.ViewModelType);
            }
            else if (item.Option == MenuOption.Settings || item.Option == MenuOption.About || item.Option == MenuOption.AdvanceChat || item.Option == MenuOption.SellerAcountReport)
            {
                if (this._watcher != null)
                    this._watcher.Stop();
                _navigationService.Navigate(item.ViewModelType);
            }
            else
            {
                // Orders returns after the selection has already moved to it, without navigating
                // or raising CloseMenu.
                if (item.Option == MenuOption.Orders)
                {
                    return;
                }
                if (this._watcher != null)
                    this._watcher.Stop();
                // Set before navigating, so the search screen opens on this entry's states; for
                // the OrdersThoseDone entry that is Received alone.
                StaticHelper.SearchParameters = item.Parameters;
                _navigationService.Navigate<SearchInvoiceViewModel>();

            }


            RaiseCloseMenu();
        }

        private void RaiseCloseMenu()
        {
            CloseMenu?.Invoke(this, EventArgs.Empty);
        }

        #region navigation
        /// <summary>
        /// Re-reads the buyer by the id already held in StaticHelper.SelectedBuyer and replaces the
        /// object; a buyer must already be set there.
        /// </summary>
        public async Task GetBuyer()
        {
            StaticHelper.SelectedBuyer = await _buyerDataService.GetBuyerByIdAsync(StaticHelper.SelectedBuyer.BuyerId);
        }

        /// <summary>
        /// Does the same refresh for StaticHelper.SelectedSeller, through the seller service.
        /// </summary>
        public async Task GetSeller()
        {
            StaticHelper.SelectedSeller = await _SellerDataService.GetSellerById(StaticHelper.SelectedSeller.SellerId);
        }
        #endregion
    }
}
