/*
 * Runs the buyer's invoice screen. It loads the invoice shared in StaticHelper.SelectedInvoice,
 * chooses New, View or Edit mode from its state, and renders the JSON comment history as HTML.
 * InitializeAsync compares the current products with a server baseline (InitialInvoice copied into
 * OldProducts) to find added and removed items, flags rows the seller asked to remove, and sets
 * the main button text; after that, the IsInvoiceChanged setter keeps the text in step.
 * AddOrEditInvoicesCommand validates the invoice and, in most cases, asks for confirmation, then
 * AddOrEditInvoice appends a buyer comment and adds the invoice, updates it, or sends it again to
 * another seller through IInvoiceDataService. State passes between screens through StaticHelper
 * fields, and every navigation away closes this view model first.
 */
using System;
using System.Threading.Tasks;
using System.Linq;
using System.Net;
using System.Windows.Input;
using System.Collections.Generic;
using calrirel.Core.Model;
using MvvmCross.Commands;
using System.Collections.ObjectModel;
using calrirel.Core.Extensions;
using Newtonsoft.Json;
using calrirel.Core.Contracts.ViewModel;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Contracts.Helper;
using MvvmCross.ViewModels;
using calrirel.Core.Model.App;

namespace calrirel.Core.ViewModel
{
    public class InvoiceDetailViewModel : BaseViewModel, IInvoiceDetailViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IInvoiceDataService _InvoiceDataService;
        private readonly ISellerDataService _sellerDataService;
        private readonly IDialogService _dialogService;
        private readonly IBuyerDataService _buyerDataService;
        private readonly IPersianHelper _persianHelper;
        /// <summary>
        /// Shared by every instance of this view model; InitializeAsync toggles it each time, so
        /// its value alternates between the two starts of each opening of the screen.
        /// </summary>
        private static bool isInitialized = false;
        public InvoiceDetailViewModel(IMvxNavigationService navigationService,
                                      IMvxMessenger messenger,
                                      IInvoiceDataService InvoiceDataService,
                                      ISellerDataService sellerDataService,
                                      IDialogService dialogService,
                                      IPersianHelper persianHelper,
                                      IBuyerDataService buyerDataService) : base(messenger)
        {
            _navigationService = navigationService;
            _InvoiceDataService = InvoiceDataService;
            _dialogService = dialogService;
            _buyerDataService = buyerDataService;
            _persianHelper = persianHelper;
            _sellerDataService = sellerDataService;
        }

        public void Init()
        {
        }

        public override async void Start()
        {
            base.Start();
            await ReloadDataAsync();
        }

        #region Properties
        /// <summary>
        /// After InitializeAsync this is the very object held in StaticHelper.SelectedInvoice, so
        /// edits made on this screen are also seen by any other screen that reads that helper
        /// field.
        /// </summary>
        private Invoice _selectedInvoice;
        /// <summary>
        /// For any invoice past New this is the server copy from GetInvoiceDetails; for a New
        /// invoice it is the same object as SelectedInvoice. Its products seed OldProducts, and its
        /// SellerId is what ChangeSellerOfInvoiceCommand records as the seller being replaced.
        /// </summary>
        private Invoice InitialInvoice { get; set; }
        private Guid _InvoiceId;
        private string _Description;
        /// <summary>
        /// The history parsed from InvoiceDescription in InitializeAsync, which later reads it
        /// again for the seller's latest removal request. AddOrEditInvoice works on a local list of
        /// the same name instead.
        /// </summary>
        private List<Comment> comments;
        private ObservableCollection<string> _RecentAddresses;
        public ObservableCollection<string> RecentAddresses { get => _RecentAddresses;
            set { _RecentAddresses = value; RaisePropertyChanged(() => RecentAddresses); }
        }
        private string _SelectedAddress;
        public string SelectedAddress
        {
            get => _SelectedAddress;
            set
            {
                _SelectedAddress = value;
                RaisePropertyChanged(() => SelectedAddress);
                // Mirrored into StaticHelper so the chosen address survives closing this screen
                // for product or seller selection; InitializeAsync prefers that stored value over
                // the first recent address.
                StaticHelper.SelectedAddress = SelectedAddress;
            }
        }

        private bool _IsPriceRequestChecked;
        public bool IsPriceRequestChecked
        {
            get => _IsPriceRequestChecked;
            set
            {
                _IsPriceRequestChecked = value;
                // Any assignment marks the invoice changed, including the one InitializeAsync
                // makes from the stored flag; InitializeAsync recomputes the change flag
                // afterwards when it resets IsDeletedFlagedItemExists.
                IsInvoiceChanged = true;
                RaisePropertyChanged(() => IsPriceRequestChecked);
            }
        }
        private string _MainButtonText;
        public string MainButtonText
        {
            get => _MainButtonText;
            set
            {
                _MainButtonText = value;
                RaisePropertyChanged(() => MainButtonText);
            }

        }
        public bool _IsInvoiceChanged;
        public bool IsInvoiceChanged
        {
            get => _IsInvoiceChanged;
            set
            {
                _IsInvoiceChanged = value;
                RaisePropertyChanged(() => IsInvoiceChanged);

                #region برای تغییر متن دکمه اصلی صفحه
                // The button text changes here only for invoices past New; a New invoice keeps the
                // text InitializeAsync gave it. Because this reads SelectedInvoice,
                // SelectedInvoice must be set before any setter that writes IsInvoiceChanged runs.
                if (SelectedInvoice.InvoiceState != InvoiceState.New) //مشتری در فاکتور آخرش یک تغییراتی داده
                {
                    // When the seller rejected the order or let it expire, the only next step
                    // offered is choosing another seller, whatever the change flag says.
                    if (SelectedInvoice.InvoiceState == InvoiceState.RejectedBySeller ||
                        SelectedInvoice.InvoiceState == InvoiceState.ExpiredBySeller)
                    {
                        MainButtonText = "انتخاب فروشنده‌ای دیگر";
                    }
                    else
                    {
                        // Otherwise a change by the buyer gives the resend wording, and no change
                        // gives the confirm-requested-changes wording. Example: the seller asked
                        // for edits, the buyer types a note, the flag turns true, and the text
                        // switches to resend.
                        if (IsInvoiceChanged)
                        {
                            MainButtonText = "ارسال مجدد برای فروشنده";
                        }
                        else
                        {
                            MainButtonText = "تایید تغییرات درخواستی";
                        }
                    }


                    // A seller replacement in progress overrides the text chosen above.
                    // ReplacingSeller holds the seller being replaced, so a different SellerId on
                    // a non-New invoice means the old order is cancelled and the invoice goes to
                    // the new seller. InitializeAsync and AddOrEditInvoice use the same test.
                    if (StaticHelper.ReplacingSeller != null &&
                        StaticHelper.ReplacingSeller.SellerId != SelectedInvoice.SellerId &&
                        SelectedInvoice.InvoiceState != InvoiceState.New)
                    {
                        MainButtonText = "کنسل نمودن سفارش قبل و ارسال برای فروشنده‌ی جدید";
                    }
                }
                #endregion برای تغییر متن دکمه اصلی صفحه

            }
        }
        private bool _IsDeletedFlagedItemExists;
        public bool IsDeletedFlagedItemExists
        {
            get => _IsDeletedFlagedItemExists;
            set
            {
                _IsDeletedFlagedItemExists = value;
                RaisePropertyChanged(() => IsDeletedFlagedItemExists);

                #region تغییر صفحه
                // Setting this flag recomputes IsInvoiceChanged from scratch: true when a note is
                // typed or, in Edit mode, when some current product is not found in OldProducts by
                // Product's Equals. Example: no note and one newly added product gives true. The
                // flag's own value is not part of this test.
                if (string.IsNullOrWhiteSpace(AddingDescription))
                {
                    IsInvoiceChanged = false;
                }
                else
                {
                    IsInvoiceChanged = true;
                }
                if (FormMode == FormMode.Edit)
                {
                    foreach (var item in SelectedInvoice.Products)
                    {
                        if (OldProducts.Contains(item) == false)
                        {
                            IsInvoiceChanged = true;
                        }
                    }
                }
                #endregion تغییر صفحه

            }
        }
        /// <summary>
        /// Set only in InitializeAsync: New for a New invoice, View for the listed read-only
        /// states, and Edit for every other state. It decides whether added and removed products
        /// are computed.
        /// </summary>
        public FormMode FormMode { get; set; }

        /// <summary>
        /// One wrap per entry of SelectedInvoice.Products, in the same order, each with a 1-based
        /// RowNumber. Each wrap holds that row's removal flag and is given this view model.
        /// </summary>
        private ObservableCollection<ProductWrap> _SelectedProductsWrap = new ObservableCollection<ProductWrap>();
        public ObservableCollection<ProductWrap> SelectedProductsWrap
        {
            get => _SelectedProductsWrap;
            set
            {
                _SelectedProductsWrap = value;
                RaisePropertyChanged(() => SelectedProductsWrap);
            }
        }

        /// <summary>
        /// The baseline product list. A product in SelectedInvoice.Products but not here counts as
        /// added; a product here but missing from the invoice counts as removed.
        /// </summary>
        private ObservableCollection<Product> _OldProducts = new ObservableCollection<Product>();
        public ObservableCollection<Product> OldProducts
        {
            get => _OldProducts;
            set
            {
                _OldProducts = value;
                RaisePropertyChanged(() => OldProducts);
            }
        }
        /// <summary>
        /// HTML built from the comment history in InitializeAsync. The buyer's new text goes into
        /// AddingDescription instead.
        /// </summary>
        public string Description
        {
            get => _Description;
            set
            {
                _Description = value;
                RaisePropertyChanged(() => Description);
            }
        }
        public string _AddingDescription;
        public string AddingDescription
        {
            get => _AddingDescription;
            set
            {
                _AddingDescription = value;
                RaisePropertyChanged(() => AddingDescription);
                // Kept in StaticHelper so a half-written note survives leaving the screen for
                // product selection; InitializeAsync restores it only when it is not blank.
                StaticHelper.AddingDescription = AddingDescription;

                #region تغییر صفحه
                // This is the same recompute as in the IsDeletedFlagedItemExists setter, so typing
                // or clearing a note resets the change flag from scratch. Example: after the price
                // check box set it to true, clearing the note sets it back to false when no
                // product was added.
                if (string.IsNullOrWhiteSpace(AddingDescription))
                {
                    IsInvoiceChanged = false;
                }
                else
                {
                    IsInvoiceChanged = true;
                }
                if (FormMode == FormMode.Edit)
                {
                    foreach (var item in SelectedInvoice.Products)
                    {
                        if (OldProducts.Contains(item) == false)
                        {
                            IsInvoiceChanged = true;
                        }
                    }
                }
                #endregion تغییر صفحه

            }
        }
        private string _ReferenceId;
        public string ReferenceId
        {
            get => _ReferenceId;
            set
            {
                _ReferenceId = value;
                RaisePropertyChanged(() => ReferenceId);
            }
        }

        #endregion

        #region MvxCommand

        private MvxCommand _refreshCommand;
        public ICommand RefreshCommand => _refreshCommand ?? (_refreshCommand = new MvxCommand(DoRefreshCommand));

        /// <summary>
        /// Opens a fresh instance, which runs InitializeAsync again from
        /// StaticHelper.SelectedInvoice. Unsaved edits on that shared object carry over, while a
        /// non-New invoice's baseline is read from the server again.
        /// </summary>
        private void DoRefreshCommand()
        {
            _navigationService.Close(this);
            _navigationService.Navigate<InvoiceDetailViewModel>();
        }

        public MvxCommand RemoveRequestedProductsFromInvoiceCommand
        {
            get
            {
                // Each get builds a new command object around the same lambda, so repeated gets
                // behave the same.
                return new MvxCommand(async () =>
                {
                    // Every flagged product is removed from the invoice, then all wraps are
                    // rebuilt so the row numbers close the gaps. Example: removing row 2 of 3
                    // leaves rows numbered 1 and 2.
                    foreach (var item in SelectedProductsWrap)
                    {
                        if (item.isDeletedFlaged)
                        {
                            SelectedInvoice.Products.Remove(item.Item);
                        }
                    }
                    SelectedProductsWrap.Clear();
                    for (int i = 0; i < SelectedInvoice.Products.Count; i++)
                    {
                        SelectedProductsWrap.Add(new ProductWrap(SelectedInvoice.Products[i], this) { RowNumber = "‏" + (i + 1).ToString() });
                    }
                    await _dialogService.ShowAlertAsync("اقلام تایید نشده سوپرمارکت با موفقیت حذف شد<br>\r\n" +
                        "برای ادامه دکمه ارسال مجدد سفارش را بزنید.", "اقلام حذف شد", "ادامه");

                    // Resetting the flag reruns the change recompute from the note and the added
                    // products against OldProducts.
                    IsDeletedFlagedItemExists = false;
                });
            }
        }

        public MvxCommand AddOrEditInvoicesCommand
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    // The checks run in order and stop at the first failure: an empty product
                    // list, then a blank address, then unresolved seller removal requests.
                    if (SelectedInvoice.Products.Count == 0)
                    {
                        await _dialogService.ShowAlertAsync("سفارش بایستی حداقل شامل یک کالا باشد.", "خطا", "ادامه");
                        IsBusy = false;
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(SelectedAddress))
                    {
                        await _dialogService.ShowAlertAsync("لطفا آدرس را تکمیل نمایید.", "خطا", "ادامه");
                        IsBusy = false;
                        return;
                    }
                    // Flagged removal requests block sending only when no seller replacement is in
                    // progress and the seller has neither rejected the order nor let it expire. In
                    // those two cases the invoice goes to another seller, so the flags do not
                    // matter.
                    if (StaticHelper.ReplacingSeller == null ||
                           SelectedInvoice.InvoiceState == InvoiceState.New ||
                           StaticHelper.ReplacingSeller.SellerId == SelectedInvoice.SellerId)
                    {
                        if (SelectedInvoice.InvoiceState != InvoiceState.RejectedBySeller &&
                            SelectedInvoice.InvoiceState != InvoiceState.ExpiredBySeller &&
                            IsDeletedFlagedItemExists == true)
                        {
                            await _dialogService.ShowAlertAsync("محصولاتی که فروشنده درخواست حذف آن را داده است هنوز در لیست شما موجود است<br>\r\n" +
                                "یا ابتدا این اقلام را حذف کنید و دوباره امتحان کنید<br>\r\n" +
                                "یا فروشنده دیگری را برای همین سفارش انتخاب کنید.", "خطا", "ادامه");
                            IsBusy = false;
                            return;
                        }
                    }
                    // Rejected, expired and replacement cases call AddOrEditInvoice at once
                    // without awaiting it, and its own catch shows any error. Every other case
                    // first asks a yes/no question warning that the order cannot be cancelled once
                    // sent.
                    if (SelectedInvoice.InvoiceState == InvoiceState.RejectedBySeller ||
                        SelectedInvoice.InvoiceState == InvoiceState.ExpiredBySeller ||
                        (StaticHelper.ReplacingSeller != null &&
                        StaticHelper.ReplacingSeller.SellerId != SelectedInvoice.SellerId &&
                        SelectedInvoice.InvoiceState != InvoiceState.New))
                    {
                        //Just continue
                        AddOrEditInvoice();
                    }
                    else
                    {
                        // The confirmation is not wired to AddOrEditInvoice directly: it receives
                        // this view model and the method's name as a string.
                        await _dialogService.ShowYesNoMessageAsync<InvoiceDetailViewModel>("سفارش شما در حال ارسال برای فروشنده می‌باشد و امکان لغو آن میسر نخواهد بود.<br>\r\nآیا از ارسال آن مطمئنید؟",
                            "ثبت درخواست", "بله", "خیر", this, true,
                            "AddOrEditInvoice");
                    }
                });
            }
        }
        /// <summary>
        /// Builds the lists of removal and addition requests and appends a buyer comment to the
        /// JSON history. It then branches on FormMode and state: add a New invoice, send it again
        /// to a new seller, hand off to seller selection, or update an edited invoice. Each
        /// AddInvoice and UpdateInvoice call is bracketed by StaticHelper.ShowWaitingDialog.
        /// </summary>
        public async Task AddOrEditInvoice()
        {
            try
            {
                // Flagged rows are recorded in the comment as removal requests, but the products
                // stay in SelectedInvoice.Products; RemoveRequestedProductsFromInvoiceCommand is
                // what takes them out.
                var removingProducts = new List<Product>();
                foreach (var item in SelectedProductsWrap)
                {
                    if (item.isDeletedFlaged)
                    {
                        removingProducts.Add(item.Item);
                    }
                }
                // Additions are tracked only in Edit mode, as each wrapped product not found in
                // OldProducts. In New mode the list stays empty, since every product would count
                // as new.
                var addingProducts = new List<Product>();
                if (FormMode == FormMode.Edit)
                {
                    foreach (var item in SelectedProductsWrap)
                    {
                        if (OldProducts.Contains(item.Item) == false)
                        {
                            addingProducts.Add(item.Item);
                        }
                    }
                }
                // A local list, so the comments field parsed in InitializeAsync is left unchanged
                // by a send. A blank description starts an empty history; otherwise the text must
                // parse as a JSON list of Comment.
                var comments = new List<Comment>();
                if (!string.IsNullOrWhiteSpace(SelectedInvoice.InvoiceDescription))
                {
                    comments = JsonConvert.DeserializeObject<List<Comment>>(SelectedInvoice.InvoiceDescription);
                }
                // Appended to the existing JSON history. StaticHelper.SelectedBuyer must be set,
                // or this throws, and the catch below shows the error.
                comments.Add(new Comment() { CommentText = AddingDescription, CommentDateTime = DateTime.UtcNow, CommentId = Guid.NewGuid(), RemovingProductsRequests = removingProducts, AddingProductsRequests = addingProducts, SenderId = StaticHelper.SelectedBuyer.BuyerId, SenderType = SenderType.Buyer });
                // The full history, new entry included, is written back before any branch runs;
                // the seller-replacement branch later replaces it with a history that holds only
                // the new note.
                SelectedInvoice.InvoiceDescription = JsonConvert.SerializeObject(comments);

                //Add
                if (FormMode == FormMode.New)
                {
                    // For a New invoice the state, timestamp, address and price-request flag are
                    // stamped just before sending, and the data service supplies both identifiers.
                    SelectedInvoice.InvoiceState = InvoiceState.New;
                    SelectedInvoice.InvoiceDateTime = DateTime.UtcNow;
                    SelectedInvoice.BuyerArrivalAddress = SelectedAddress;
                    SelectedInvoice.RequestGettingTotalPriceBeforeAcceptance = IsPriceRequestChecked;

                    await _dialogService.ShowDisappearingMessageAsync("درحال ارسال اطلاعات به سرور", "ارسال اطلاعات", 300);
                    StaticHelper.ShowWaitingDialog = true;
                    // _selectedInvoice is the backing field of SelectedInvoice, so these two lines
                    // set the same object. AddInvoice runs only after both identifier calls
                    // return.
                    _selectedInvoice.InvoiceId = await _InvoiceDataService.GetNewId();
                    _selectedInvoice.InvoiceReferenceId = await _InvoiceDataService.GetNewReferenceId();
                    if (await _InvoiceDataService.AddInvoice(SelectedInvoice))
                    {
                        StaticHelper.ShowWaitingDialog = false;
                        await _dialogService.ShowAlertAsync("سفارش شما با موفقیت برای فروشنده ارسال گردید.<br>\r\nفروشنده سفارش شما را تایید و یا درخواست ویرایش آن را برایتان ارسال می کند.<br>\r\n<br>\r\nشماره پیگیری سفارش: " + SelectedInvoice.InvoiceReferenceId, "ثبت", "ادامه");
                        // On success, flags ask other screens to refresh counts and invoices, the
                        // shared selection is replaced with an empty Invoice, and the search
                        // screen opens filtered to New, EditedByBuyer and AcceptedByBuyer.
                        StaticHelper.NotificationCount_NeedUpdate = true;
                        StaticHelper.NeedGetInvoicesUpdateFromServer = true;
                        _navigationService.Close(this);
                        StaticHelper.SelectedInvoice = new Invoice();
                        StaticHelper.SearchParameters = new SearchParameters()
                        {
                            InvoiceStates = new List<InvoiceState> { InvoiceState.New, InvoiceState.EditedByBuyer, InvoiceState.AcceptedByBuyer }
                        };
                        await _navigationService.Navigate<SearchInvoiceViewModel>();
                    }
                    else
                    {
                        // On failure the screen stays open with the invoice already stamped, and a
                        // second try fetches fresh identifiers before sending.
                        StaticHelper.ShowWaitingDialog = false;
                        await _dialogService.ShowAlertAsync("خطایی رخ داده است. اتصال و ورودی های خود را چک و دوباره امتحان کنید.", "خطا", "ادامه");
                    }

                }
                else if (FormMode == FormMode.Edit)
                {
                    // ReplacingSeller was set to the invoice's seller before seller selection
                    // opened, so a different SellerId here means another seller was picked.
                    if (StaticHelper.ReplacingSeller != null &&
                        StaticHelper.ReplacingSeller.SellerId != SelectedInvoice.SellerId &&
                        SelectedInvoice.InvoiceState != InvoiceState.New)
                    {
                        //Replacing invoice with different seller
                        StaticHelper.SelectedSeller.SellerId = SelectedInvoice.SellerId;
                        SelectedInvoice.BuyerId = StaticHelper.SelectedBuyer.BuyerId;
                        SelectedInvoice.Buyer = StaticHelper.SelectedBuyer;
                        SelectedInvoice.SellerId = StaticHelper.ReplacingSeller.SellerId;
                        SelectedInvoice.Seller = await _sellerDataService.GetSellerById(StaticHelper.ReplacingSeller.SellerId);
                        SelectedInvoice.BuyerArrivalAddress = SelectedAddress;
                        SelectedInvoice.RequestGettingTotalPriceBeforeAcceptance = IsPriceRequestChecked;
                        // Closing the old order: an order the seller still holds becomes
                        // RejectedByBuyer, and a failed update stops the whole send. An order the
                        // seller rejected or let expire moves to its closed state, and a failed
                        // update there does not stop the new order.
                        if (SelectedInvoice.InvoiceState != InvoiceState.RejectedBySeller &&
                            SelectedInvoice.InvoiceState != InvoiceState.ExpiredBySeller)
                        {
                            //In order to canceling invoice with old seller

                            SelectedInvoice.InvoiceState = InvoiceState.RejectedByBuyer;

                            await _dialogService.ShowDisappearingMessageAsync("درحال ارسال اطلاعات به سرور", "ارسال اطلاعات", 300);
                            StaticHelper.ShowWaitingDialog = true;
                            if (await _InvoiceDataService.UpdateInvoice(SelectedInvoice))
                            {
                                StaticHelper.ShowWaitingDialog = false;
                                await _dialogService.ShowAlertAsync("سفارش قبلی با موفقیت کنسل شد.", "ثبت", "ادامه");
                                StaticHelper.NotificationCount_NeedUpdate = true;
                            }
                            else
                            {
                                StaticHelper.ShowWaitingDialog = false;
                                await _dialogService.ShowAlertAsync("خطایی رخ داده است. اتصال و ورودی های خود را چک و دوباره امتحان کنید.", "خطا", "ادامه");
                                IsBusy = false;
                                return;
                            }
                        }
                        else if (SelectedInvoice.InvoiceState == InvoiceState.RejectedBySeller)
                        {
                            SelectedInvoice.InvoiceState = InvoiceState.RejectedBySellerAndClosed;
                            await _dialogService.ShowDisappearingMessageAsync("درحال ارسال اطلاعات به سرور", "ارسال اطلاعات", 300);
                            StaticHelper.ShowWaitingDialog = true;
                            if (await _InvoiceDataService.UpdateInvoice(SelectedInvoice))
                            {
                                StaticHelper.ShowWaitingDialog = false;
                                StaticHelper.NotificationCount_NeedUpdate = true;
                            }
                            else
                            {
                                StaticHelper.ShowWaitingDialog = false;
                            }
                        }
                        else if (SelectedInvoice.InvoiceState == InvoiceState.ExpiredBySeller)
                        {
                            SelectedInvoice.InvoiceState = InvoiceState.ExpiredBySellerAndClosed;
                            await _dialogService.ShowDisappearingMessageAsync("درحال ارسال اطلاعات به سرور", "ارسال اطلاعات", 300);
                            StaticHelper.ShowWaitingDialog = true;
                            if (await _InvoiceDataService.UpdateInvoice(SelectedInvoice))
                            {
                                StaticHelper.ShowWaitingDialog = false;
                                StaticHelper.NotificationCount_NeedUpdate = true;
                            }
                            else
                            {
                                StaticHelper.ShowWaitingDialog = false;
                            }
                        }

                        // The same object then becomes a brand-new invoice for the kept seller,
                        // with new identifiers, the New state and TotalPrice set to -1, the value
                        // this view model also sets whenever the product list differs from the
                        // baseline.
                        SelectedInvoice.InvoiceState = InvoiceState.New;
                        SelectedInvoice.InvoiceId = await _InvoiceDataService.GetNewId(); ;//new Invoice ID
                        SelectedInvoice.InvoiceReferenceId = await _InvoiceDataService.GetNewReferenceId(); ;//new Invoice Reference ID
                        SelectedInvoice.InvoiceDateTime = DateTime.UtcNow;
                        SelectedInvoice.SellerId = StaticHelper.SelectedSeller.SellerId;
                        SelectedInvoice.Seller = await _sellerDataService.GetSellerById(StaticHelper.SelectedSeller.SellerId);
                        SelectedInvoice.RequestGettingTotalPriceBeforeAcceptance = IsPriceRequestChecked;
                        SelectedInvoice.TotalPrice = -1;

                        // The new invoice's history starts over with only the buyer's note;
                        // removal and addition requests from the old order are not carried into
                        // it.
                        comments = new List<Comment>();
                        comments.Add(new Comment() { CommentText = AddingDescription, CommentDateTime = DateTime.UtcNow, CommentId = Guid.NewGuid(), SenderId = StaticHelper.SelectedBuyer.BuyerId, SenderType = SenderType.Buyer });
                        SelectedInvoice.InvoiceDescription = JsonConvert.SerializeObject(comments);


                        await _dialogService.ShowDisappearingMessageAsync("درحال ارسال اطلاعات به سرور", "ارسال اطلاعات", 300);
                        StaticHelper.ShowWaitingDialog = true;
                        if (await _InvoiceDataService.AddInvoice(SelectedInvoice))
                        {
                            StaticHelper.ShowWaitingDialog = false;
                            await _dialogService.ShowAlertAsync("سفارش شما با موفقیت برای فروشنده‌ی جدید ارسال گردید.<br>\r\nفروشنده سفارش شما را تایید و یا درخواست ویرایش آن را برایتان ارسال می کند.<br>\r\n<br>\r\nشماره پیگیری سفارش: " + SelectedInvoice.InvoiceReferenceId, "ثبت", "ادامه");
                            StaticHelper.NotificationCount_NeedUpdate = true;
                            StaticHelper.NeedGetInvoicesUpdateFromServer = true;
                            StaticHelper.ClearSelectedInvoice();
                            _navigationService.Close(this);
                            StaticHelper.SearchParameters = new SearchParameters()
                            {
                                InvoiceStates = new List<InvoiceState> { InvoiceState.New, InvoiceState.EditedByBuyer, InvoiceState.AcceptedByBuyer }
                            };
                            await _navigationService.Navigate<SearchInvoiceViewModel>();
                        }
                        else
                        {
                            StaticHelper.ShowWaitingDialog = false;
                            await _dialogService.ShowAlertAsync("خطایی رخ داده است. اتصال و ورودی های خود را چک و دوباره امتحان کنید.", "خطا", "ادامه");
                        }

                    }
                    else if (SelectedInvoice.InvoiceState == InvoiceState.RejectedBySeller)
                    {
                        // In Edit mode without a replacement, a rejected or expired invoice is not
                        // sent. The current seller is recorded as the one to replace, and seller
                        // selection opens; the send happens when this screen opens again with the
                        // new seller.
                        StaticHelper.ReplacingSeller = new Seller() { SellerId = SelectedInvoice.SellerId };
                        _navigationService.Close(this);
                        _navigationService.Navigate<SelectLocationAndSellerViewModel>();
                    }
                    else if (SelectedInvoice.InvoiceState == InvoiceState.ExpiredBySeller)
                    {
                        StaticHelper.ReplacingSeller = new Seller() { SellerId = SelectedInvoice.SellerId };
                        _navigationService.Close(this);
                        _navigationService.Navigate<SelectLocationAndSellerViewModel>();
                    }
                    else//Just editing
                    {
                        // Plain edit: any change to the note or products sends EditedByBuyer, and
                        // no change is taken as the buyer accepting the seller's requested edits
                        // (AcceptedByBuyer).
                        if (IsInvoiceChanged)
                        {
                            SelectedInvoice.InvoiceState = InvoiceState.EditedByBuyer;
                        }
                        else
                        {
                            SelectedInvoice.InvoiceState = InvoiceState.AcceptedByBuyer;
                        }

                        SelectedInvoice.BuyerId = StaticHelper.SelectedBuyer.BuyerId;
                        SelectedInvoice.Buyer = StaticHelper.SelectedBuyer;
                        SelectedInvoice.Seller = await _sellerDataService.GetSellerById(SelectedInvoice.SellerId);
                        SelectedInvoice.BuyerArrivalAddress = SelectedAddress;
                        SelectedInvoice.RequestGettingTotalPriceBeforeAcceptance = IsPriceRequestChecked;
                        // Only additions reset TotalPrice here; InitializeAsync already reset it
                        // if products had been added or removed when the screen opened.
                        if (addingProducts.Count > 0)
                        {
                            SelectedInvoice.TotalPrice = -1;
                        }


                        if (string.IsNullOrWhiteSpace(SelectedAddress))
                        {
                            await _dialogService.ShowAlertAsync("لطفا آدرس را تکمیل نمایید.", "خطا", "ادامه");
                            IsBusy = false;
                            return;
                        }

                        await _dialogService.ShowDisappearingMessageAsync("درحال ارسال اطلاعات به سرور", "ارسال اطلاعات", 300);
                        StaticHelper.ShowWaitingDialog = true;
                        if (await _InvoiceDataService.UpdateInvoice(SelectedInvoice))
                        {
                            StaticHelper.ShowWaitingDialog = false;
                            await _dialogService.ShowAlertAsync("سفارش شما با موفقیت ویرایش و برای فروشنده ارسال گردید.<br>\r\nفروشنده سفارش شما را تایید و یا درخواست ویرایش آن را برایتان ارسال می کند.<br>\r\n<br>\r\nشماره پیگیری سفارش: " + SelectedInvoice.InvoiceReferenceId, "ثبت", "ادامه");
                            StaticHelper.NotificationCount_NeedUpdate = true;
                            StaticHelper.NeedGetInvoicesUpdateFromServer = true;
                            _navigationService.Close(this);
                            StaticHelper.ClearSelectedInvoice();
                            StaticHelper.SearchParameters = new SearchParameters()
                            {
                                InvoiceStates = new List<InvoiceState> { InvoiceState.New, InvoiceState.EditedByBuyer, InvoiceState.AcceptedByBuyer }
                            };
                            await _navigationService.Navigate<SearchInvoiceViewModel>();
                        }
                        else
                        {
                            StaticHelper.ShowWaitingDialog = false;
                            await _dialogService.ShowAlertAsync("خطایی رخ داده است. اتصال و ورودی های خود را چک و دوباره امتحان کنید.", "خطا", "ادامه");
                        }
                    }
                }
                // Runs only if the method does not return early. An exception clears the waiting
                // flag and IsBusy in the catch and is shown as an error.
                IsBusy = false;
            }
            catch (Exception)
            {
                // Any exception ends up here, such as a history that does not parse as JSON or a
                // null StaticHelper.SelectedBuyer, and it is shown as the generic error.
                StaticHelper.ShowWaitingDialog = false;
                IsBusy = false;
                await _dialogService.ShowAlertAsync("خطایی رخ داده است. اتصال و ورودی های خود را چک و دوباره امتحان کنید.", "خطا", "ادامه");
            }
        }

        public MvxCommand ChangeSellerOfInvoiceCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    StaticHelper.BackingViewModel = typeof(InvoiceDetailViewModel);
                    // Taken from InitialInvoice, the server copy, so the recorded seller is the
                    // one the order was sent to. When the screen opens again with a different
                    // SellerId, InitializeAsync and AddOrEditInvoice treat it as a replacement.
                    StaticHelper.ReplacingSeller = new Seller() { SellerId = InitialInvoice.SellerId };
                    _navigationService.Close(this);
                    _navigationService.Navigate<SelectLocationAndSellerViewModel>();

                });
            }
        }

        public MvxCommand EditProductOfInvoiceCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    StaticHelper.BackingViewModel = typeof(InvoiceDetailViewModel);
                    // The note and address already live in StaticHelper; when this screen opens
                    // again, InitializeAsync compares the returned product list with the server
                    // baseline.
                    _navigationService.Close(this);
                    _navigationService.Navigate<SelectProductViewModel>();

                });
            }
        }

        public MvxCommand CloseCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    _navigationService.Close(this);
                });
            }
        }

        #endregion

        #region Properties

        public Invoice SelectedInvoice
        {
            get => _selectedInvoice;
            set
            {
                _selectedInvoice = value;
                RaisePropertyChanged(() => SelectedInvoice);
            }
        }

        /// <summary>
        /// Set only alongside the seller's removal alert in InitializeAsync, on the first start of
        /// an opening.
        /// </summary>
        public bool TapTargetRemoveRequestedProducts { get; private set; }

        #endregion

        protected override async Task InitializeAsync()
        {
            // The steps run in order: load the invoice and baseline, choose FormMode and button
            // text, render the history, restore the note, build the rows and baseline, reset
            // TotalPrice on differences, recompute the change flag, load addresses, then show the
            // first-start alerts.
            IsBusy = true;
            await base.InitializeAsync();

            // The helper's object is shared rather than copied, so changes made on this screen
            // reach the helper too.
            SelectedInvoice = StaticHelper.SelectedInvoice;
            if (SelectedInvoice.InvoiceState != InvoiceState.New)
            {
                // A non-New invoice's baseline is read from the server rather than taken from the
                // shared object, which may carry edits made during product selection.
                InitialInvoice = await _InvoiceDataService.GetInvoiceDetails(SelectedInvoice.InvoiceId);
            }
            else
            {
                InitialInvoice = StaticHelper.SelectedInvoice;
            }
            // This setter marks the invoice changed and, for non-New states, sets the button text;
            // InitializeAsync overwrites both further down.
            IsPriceRequestChecked = SelectedInvoice.RequestGettingTotalPriceBeforeAcceptance;

            if (SelectedInvoice.InvoiceState == InvoiceState.New)
            {
                FormMode = FormMode.New;
                MainButtonText = "ارسال سفارش برای فروشنده";
                // New mode stamps the current time and attaches the seller and buyer held in
                // StaticHelper; SellerId itself is not set here.
                SelectedInvoice.InvoiceDateTime = DateTime.UtcNow;
                SelectedInvoice.Seller = StaticHelper.SelectedSeller;
                SelectedInvoice.Buyer = StaticHelper.SelectedBuyer;
            }
            else
            {
                if (string.IsNullOrWhiteSpace(StaticHelper.SelectedAddress))// زمانی که از روی پلاس محصول اضافه کرده
                {
                    // An address picked earlier wins; otherwise the invoice's stored address is
                    // used.
                    StaticHelper.SelectedAddress = StaticHelper.SelectedInvoice.BuyerArrivalAddress;
                }

                // These states are read-only. Any state not listed, including RejectedBySeller and
                // ExpiredBySeller, opens in Edit mode.
                if (SelectedInvoice.InvoiceState.IsIn(new[] { InvoiceState.New, InvoiceState.AcceptedByBuyer, InvoiceState.AcceptedBySeller, InvoiceState.Received, InvoiceState.EditedByBuyer, InvoiceState.RejectedBySellerAndClosed, InvoiceState.ExpiredBySellerAndClosed, InvoiceState.ExpiredByBuyer }))
                {
                    FormMode = FormMode.View;
                }
                else
                {
                    FormMode = FormMode.Edit;
                    if (SelectedInvoice.InvoiceState == InvoiceState.RejectedBySeller ||
                        SelectedInvoice.InvoiceState == InvoiceState.ExpiredBySeller)
                    {
                        MainButtonText = "انتخاب فروشنده‌ای دیگر";
                    }
                    else
                    {
                        MainButtonText = "تایید تغییرات درخواستی";
                    }

                }
            }

            // Overrides the text for a seller replacement in progress, in any non-New mode, View
            // included.
            if (StaticHelper.ReplacingSeller != null &&
                StaticHelper.ReplacingSeller.SellerId != SelectedInvoice.SellerId &&
                SelectedInvoice.InvoiceState != InvoiceState.New)
            {
                MainButtonText = "کنسل نمودن سفارش قبل و ارسال برای فروشنده‌ی جدید";
            }

            _InvoiceId = SelectedInvoice.InvoiceId;
            Description = "";
            comments = new List<Comment>();
            // A blank InvoiceDescription gives an empty history; otherwise it must be a JSON list
            // of Comment.
            if (!string.IsNullOrWhiteSpace(SelectedInvoice.InvoiceDescription))
            {
                comments = JsonConvert.DeserializeObject<List<Comment>>(SelectedInvoice.InvoiceDescription);
            }

            // Each comment renders up to three parts in order: a dated system message listing
            // removal requests, then one listing addition requests, then the note coloured by
            // sender. Both request lists must be non-null, because Count is read on each. Example:
            // a seller comment with one removal request and a note yields the dated system line
            // and then a dated green seller line.
            for (int i = 0; i < comments.Count; i++)
            {
                if (comments[i].RemovingProductsRequests.Count > 0)
                {
                    Description += "<font color='gray'>(" + StaticHelper.GetPersianNumber(_persianHelper.DateTimeToPersianDateTime(comments[i].CommentDateTime)) + ")</font> ";
                    Description = Description + "پیغام سیستم: <br>";
                    for (int j = 0; j < comments[i].RemovingProductsRequests.Count; j++)
                    {
                        Description += comments[i].SenderType == SenderType.Buyer ? "شما " : "فروشنده ";
                        // Product and brand names and the notes are HTML-encoded because the
                        // result is shown as markup.
                        Description = Description + "درخواست حذف " + WebUtility.HtmlEncode(comments[i].RemovingProductsRequests[j].ProductName) + " " + WebUtility.HtmlEncode(comments[i].RemovingProductsRequests[j].BrandName);
                        Description += (comments[i].SenderType == SenderType.Seller ? " را از لیست خرید ارسال کرده است." : " را از لیست خرید ارسال کرده‌اید.");
                        Description += "<br>";
                    }
                }
                if (comments[i].AddingProductsRequests.Count > 0)
                {
                    Description += "<font color='gray'>(" + StaticHelper.GetPersianNumber(_persianHelper.DateTimeToPersianDateTime(comments[i].CommentDateTime)) + ")</font> ";
                    Description = Description + "پیغام سیستم: <br>";
                    for (int j = 0; j < comments[i].AddingProductsRequests.Count; j++)
                    {
                        Description += comments[i].SenderType == SenderType.Buyer ? "شما " : "فروشنده ";
                        Description = Description + "درخواست افزودن " + WebUtility.HtmlEncode(comments[i].AddingProductsRequests[j].ProductName) + " " + WebUtility.HtmlEncode(comments[i].AddingProductsRequests[j].BrandName);
                        Description += (comments[i].SenderType == SenderType.Seller ? " را به لیست خرید ارسال کرده است." : " را به لیست خرید ارسال کرده‌اید.");
                        Description += "<br>";
                    }
                }
                if (!string.IsNullOrWhiteSpace(comments[i].CommentText))
                {
                    Description += "<font color='gray'>(" + StaticHelper.GetPersianNumber(_persianHelper.DateTimeToPersianDateTime(comments[i].CommentDateTime)) + ")</font> ";
                    if (comments[i].SenderType == SenderType.Seller)
                    {
                        Description += "فروشنده: ";
                        Description += "<font color='#006400'>";
                    }
                    else
                    {
                        Description += "شما: ";
                        Description += "<font color='blue'>";
                    }
                    Description += WebUtility.HtmlEncode(comments[i].CommentText);
                    // Between comments the note's font tag is closed and a line break added; after
                    // the last note nothing more is appended.
                    if (i != comments.Count - 1)
                    {
                        Description += "</font>" + "<br>";
                    }
                }
                // The whole text is trimmed after each comment, so whitespace at its ends is
                // dropped before the next comment is appended.
                Description = Description.Trim();
            }

            // A blank stored note leaves AddingDescription unset, so its setter and its recompute
            // do not run here.
            if (!string.IsNullOrWhiteSpace(StaticHelper.AddingDescription))
            {
                AddingDescription = StaticHelper.AddingDescription;
            }

            // The rows are rebuilt from scratch with 1-based numbers, each after a fixed prefix
            // string, and OldProducts is replaced with a fresh collection.
            SelectedProductsWrap.Clear();
            for (int i = 0; i < SelectedInvoice.Products.Count; i++)
            {
                SelectedProductsWrap.Add(new ProductWrap(SelectedInvoice.Products[i], this) { RowNumber = "‏" + (i + 1).ToString() });
            }
            OldProducts = new ObservableCollection<Product>();
            for (int i = 0; i < InitialInvoice.Products.Count; i++)
            {
                OldProducts.Add(InitialInvoice.Products[i]);
            }
            // Added products (current but not in the baseline) and removed ones (in the baseline
            // but not current) are computed only in Edit mode, and either kind resets TotalPrice.
            // Example: baseline {A, B} and current {A, C} give C as added and B as removed.
            var addingProducts = new List<Product>();
            if (FormMode == FormMode.Edit)
            {
                foreach (var item in SelectedProductsWrap)
                {
                    if (OldProducts.Contains(item.Item) == false)
                    {
                        addingProducts.Add(item.Item);
                    }
                }
            }
            if (addingProducts.Count > 0)
            {
                SelectedInvoice.TotalPrice = -1;
            }
            var removingProducts = new List<Product>();
            if (FormMode == FormMode.Edit)
            {
                foreach (var item in OldProducts)
                {
                    if (SelectedInvoice.Products.Contains(item) == false)
                    {
                        removingProducts.Add(item);
                    }
                }
            }
            if (removingProducts.Count > 0)
            {
                SelectedInvoice.TotalPrice = -1;
            }
            // Setting this runs the change recompute and, for non-New states, the button-text
            // rules, which replace the text chosen above. Example: an editable invoice with no
            // note and no additions ends with the confirm-changes text; with one added product it
            // ends with the resend text.
            IsDeletedFlagedItemExists = false;

            #region Recent Addresses
            RecentAddresses = new ObservableCollection<string>();
            // The fetch runs on a pool thread and is awaited, so the list is filled before an
            // address is chosen below.
            await Task.Run(async () =>
            {
                RecentAddresses = (await _buyerDataService.GetRecentAddresses()).ToObservableCollection();
            });
            // The order of preference is the address kept in StaticHelper, then the first recent
            // address. With neither, SelectedAddress stays unset, and AddOrEditInvoicesCommand
            // blocks sending until an address is given.
            if (!string.IsNullOrWhiteSpace(StaticHelper.SelectedAddress))
            {
                SelectedAddress = StaticHelper.SelectedAddress;
            }
            else if (RecentAddresses.Count > 0)
            {
                SelectedAddress = RecentAddresses[0];
            }
            #endregion  Recent Addresses
            var removingProductsRequests = new List<Product>();
            // Read before isInitialized flips at the end of this method.
            var firstTimeInitializing = isInitialized == false;
            if (StaticHelper.ReplacingSeller == null ||
                    SelectedInvoice.InvoiceState == InvoiceState.New ||
                    StaticHelper.ReplacingSeller.SellerId == SelectedInvoice.SellerId)
            {
                // The removal alert needs no replacement in progress, Edit mode, and a latest
                // comment that the seller sent with removal requests; requests in older comments
                // are ignored.
                if (comments.Count > 0 && comments[comments.Count - 1].RemovingProductsRequests.Count > 0 &&
                    comments[comments.Count - 1].SenderType == SenderType.Seller &&
                    FormMode == FormMode.Edit)
                {
                    removingProductsRequests = comments[comments.Count - 1].RemovingProductsRequests;
                    string alertMessageText = "فروشنده درخواست حذف اقلام زیر را داده است: " + "<br><font color='#645394'>";
                    for (int i = 0; i < removingProductsRequests.Count; i++)
                    {
                        alertMessageText = alertMessageText + "<br><tt align=”right”>‏" + StaticHelper.GetPersianNumber((i + 1).ToString()) + "- " +
                                        WebUtility.HtmlEncode(removingProductsRequests[i].ProductName) + " " + WebUtility.HtmlEncode(removingProductsRequests[i].BrandName) + "</tt>";
                        foreach (var item in SelectedProductsWrap)
                        {
                            // Rows are matched by ProductName and BrandName rather than by object,
                            // so every row with the same pair is flagged. Each match sets
                            // IsDeletedFlagedItemExists, which reruns the change recompute.
                            if (item.Item.ProductName == removingProductsRequests[i].ProductName &&
                                item.Item.BrandName == removingProductsRequests[i].BrandName)
                            {
                                item.isDeletedFlaged = true;
                                IsDeletedFlagedItemExists = true;
                            }
                        }

                    }
                    alertMessageText = alertMessageText + "<br><br></font>توضیحات را بررسی کنید" + "<br>\r\nمی توانید <font color='red'>قبول</font> کنید" + "<br>\r\nیا سفارش را <font color='red'>ویرایش</font> کنید" + "<br>\r\nو یا <font color='red'>فروشنده دیگری</font> را برای همین سفارش انتخاب کنید";
                    if (firstTimeInitializing && IsDeletedFlagedItemExists)
                    {
                        // Shown without awaiting, and only on the first start when at least one
                        // row matched.
                        _dialogService.ShowAlertAsync(alertMessageText, "بررسی کنید", "بررسی می کنم");
                        TapTargetRemoveRequestedProducts = true;
                    }
                }
            }
            if (SelectedInvoice.InvoiceState == InvoiceState.AcceptedBySeller)
            {
                // Asks about delivery once the last update, converted to UTC, is more than 15
                // minutes old. Example: last update at 10:00 UTC and the screen opened at 10:16
                // UTC shows the question; opened at 10:10 UTC it does not.
                if (SelectedInvoice.InvoiceLastUpdateDateTime.ToUniversalTime().AddMinutes(15) < DateTime.UtcNow && firstTimeInitializing)
                {
                    // Not awaited; the two method names follow the yes and no labels in the same
                    // order.
                    _dialogService.ShowYesNoMessageAsync<InvoiceDetailViewModel>("آیا سفارش به دستتان رسید؟", "تایید دریافت", "بله", "خیر",
                                    this, true, nameof(UpdateOrderToDone), "TakeActionForNotReceivedOrderIfNeeded");
                }
            }

            #region ReferenceId
            ReferenceId = SelectedInvoice.InvoiceReferenceId;
            #endregion ReferenceId

            // isInitialized is static and flips on every initialization rather than being set
            // once. Navigation and the view each start the screen, so the first-time alerts (seller
            // removal requests, delivery confirmation) fire once per opening, on its first start.
            // firstTimeInitializing is read before the flip.
            isInitialized = !isInitialized;

            IsBusy = false;
        }

        /// <summary>
        /// Called by ProductWrap after a row's removal check flips. Recounts the changes by the
        /// same rule as the AddingDescription setter, counting rows flagged for removal too.
        /// </summary>
        public void cancelCheckbtnClick(Product item)
        {
            // Example: no note, Edit mode, no added products and one flagged row give true;
            // unflagging that row gives false.
            IsInvoiceChanged = !string.IsNullOrWhiteSpace(AddingDescription)
                || SelectedProductsWrap.Any(p => p.isDeletedFlaged)
                || (FormMode == FormMode.Edit && SelectedInvoice.Products.Any(p => !OldProducts.Contains(p)));
        }

        /// <summary>
        /// Called by ProductWrap after a row's edit flag flips; as in AdvanceChatViewModel, the
        /// flag on the row is the only change.
        /// </summary>
        internal void editbtnClick(Product product)
        {
        }

        /// <summary>
        /// Named as the no-answer handler of the delivery question in InitializeAsync; with its
        /// empty body, a no answer changes nothing here.
        /// </summary>
        public void TakeActionForNotReceivedOrderIfNeeded()
        {
        }

        public async void UpdateOrderToDone()
        {
            #region
            // The state is set before the server call. If the update fails, the invoice goes back
            // to AcceptedBySeller, the only state that offers this question, and an error is shown.
            SelectedInvoice.InvoiceState = InvoiceState.Received;
            await _dialogService.ShowDisappearingMessageAsync("درحال ارسال اطلاعات به سرور", "ارسال اطلاعات", 300);
            StaticHelper.ShowWaitingDialog = true;
            if (await _InvoiceDataService.UpdateInvoice(SelectedInvoice))
            {
                // On success only the shared refresh flags are raised, and the screen stays open
                // with the invoice now in the Received state.
                StaticHelper.ShowWaitingDialog = false;
                await _dialogService.ShowAlertAsync("به امید دیدار در خریدهای آتی.\r\nدر صورت تمایل نظرات خود را با ما در میان قرار دهید", "تشکر", "ادامه");
                StaticHelper.NotificationCount_NeedUpdate = true;
                StaticHelper.NeedGetInvoicesUpdateFromServer = true;
            }
            else
            {
                SelectedInvoice.InvoiceState = InvoiceState.AcceptedBySeller;
                StaticHelper.ShowWaitingDialog = false;
                await _dialogService.ShowAlertAsync("خطایی رخ داده است. اتصال و ورودی های خود را چک و دوباره امتحان کنید.", "خطا", "ادامه");
            }
            #endregion
        }

    }
}
