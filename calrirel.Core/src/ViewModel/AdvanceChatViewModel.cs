/*
 * The view model runs a buyer's invoice chat screen. It loads the invoice held in StaticHelper and
 * decides whether the form is new, view-only or editable. It also renders the invoice's JSON
 * comment history as an HTML transcript in Description. Each product row is wrapped in a
 * ProductWrap that toggles a deletion flag and calls back into cancelCheckbtnClick. That method,
 * like the AddingDescription setter, recomputes IsInvoiceChanged. AddOrEditInvoicesCommand appends
 * a buyer comment with the pending removal and addition requests, sets state and price, and sends
 * the invoice. On success it closes the screen and opens the invoice search with a fixed state
 * filter. Much state passes through StaticHelper, and InitializeAsync dereferences
 * StaticHelper.SelectedInvoice, so that must be set before the screen initializes.
 */
using calrirel.Core.Contracts.Services;
using calrirel.Core.Messages;
using calrirel.Core.Model;
using calrirel.Core.Model.App;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using MvvmValidation;
using calrirel.Core.Contracts.ViewModel;
using calrirel.Core.Contracts.Helper;
using MvvmCross.Plugin.Location;
using Plugin.Connectivity;
using System.Linq;
using System.Collections.ObjectModel;
using System.Net;
using calrirel.Core.Extensions;

namespace calrirel.Core.ViewModel
{
    /// <summary>
    /// Screen logic for one invoice. Most visible state is set in InitializeAsync, and the commands
    /// read it back when the buyer sends, rejects or leaves.
    /// </summary>
    public class AdvanceChatViewModel : BaseViewModel, IAdvanceChatViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IInvoiceDataService _InvoiceDataService;
        private readonly ISellerDataService _sellerDataService;
        private readonly IDialogService _dialogService;
        private readonly IBuyerDataService _buyerDataService;
        private readonly IPersianHelper _persianHelper;
        /// <summary>
        /// Backing field for SelectedInvoice, the same object taken from
        /// StaticHelper.SelectedInvoice during initialization and mutated in place by the send and
        /// reject paths.
        /// </summary>
        private Invoice _selectedInvoice;

        public AdvanceChatViewModel(IMvxNavigationService navigationService, IMvxMessenger messenger,
            IInvoiceDataService InvoiceDataService, ISellerDataService sellerDataService, IDialogService dialogService,
            IPersianHelper persianHelper, IBuyerDataService buyerDataService) : base(messenger)
        {
            _navigationService = navigationService;
            _InvoiceDataService = InvoiceDataService;
            _dialogService = dialogService;
            _buyerDataService = buyerDataService;
            _sellerDataService = sellerDataService;
            _persianHelper = persianHelper;
        }

        private ObservableCollection<string> _RecentAddresses;
        public ObservableCollection<string> RecentAddresses
        {
            get { return _RecentAddresses; }
            set
            {
                _RecentAddresses = value;
                RaisePropertyChanged(() => RecentAddresses);
            }
        }
        private string _SelectedAddress;
        public string SelectedAddress
        {
            get { return _SelectedAddress; }
            set
            {
                _SelectedAddress = value;
                RaisePropertyChanged(() => SelectedAddress);
                // The chosen address is also copied into StaticHelper. On initialization the
                // screen reads the address from the invoice's BuyerArrivalAddress, not from this
                // copy.
                StaticHelper.SelectedAddress = SelectedAddress;
            }
        }

        private bool _IsPriceRequestChecked;
        public bool IsPriceRequestChecked
        {
            get { return _IsPriceRequestChecked; }
            set { _IsPriceRequestChecked = value; RaisePropertyChanged(() => IsPriceRequestChecked); }
        }

        private double? _TotalPrice;
        public double? TotalPrice
        {
            get { return _TotalPrice; }
            set
            {
                _TotalPrice = value;
                // Zero, negative and null values all end up as null. For example, setting 0 or -5
                // leaves TotalPrice null, and only a positive value turns IsInvoiceChanged on.
                // This setter never turns the flag off.
                if (value > 0)
                    IsInvoiceChanged = true;
                else
                    _TotalPrice = null;
                RaisePropertyChanged(() => TotalPrice);
            }
        }
        /// <summary>
        /// A plain field, so bindings get no change notice. It is set once in InitializeAsync and
        /// read by the change checks and the send command.
        /// </summary>
        public FormMode FormMode;

        /// <summary>
        /// Snapshot of the invoice's products taken at load. In edit mode, any product in
        /// SelectedProducts that this snapshot does not Contain counts as an addition. Contains
        /// uses whatever equality Product defines.
        /// </summary>
        private ObservableCollection<Product> _OldProducts = new ObservableCollection<Product>();
        public ObservableCollection<Product> OldProducts
        {
            get { return _OldProducts; }
            set
            {
                _OldProducts = value;
                RaisePropertyChanged(() => OldProducts);
            }
        }
        /// <summary>
        /// Working product list. It starts with the same Product instances as OldProducts, so
        /// nothing counts as added until the list gains a product the snapshot lacks.
        /// </summary>
        private ObservableCollection<Product> _SelectedProducts = new ObservableCollection<Product>();
        public ObservableCollection<Product> SelectedProducts
        {
            get { return _SelectedProducts; }
            set
            {
                _SelectedProducts = value;
                RaisePropertyChanged(() => SelectedProducts);
            }
        }

        /// <summary>
        /// One row wrapper per invoice product. A wrapper's deletion flag marks that product for a
        /// removal request.
        /// </summary>
        private ObservableCollection<ProductWrap> _SelectedProductsWrap = new ObservableCollection<ProductWrap>();
        public ObservableCollection<ProductWrap> SelectedProductsWrap
        {
            get { return _SelectedProductsWrap; }
            set
            {
                _SelectedProductsWrap = value;
                RaisePropertyChanged(() => SelectedProductsWrap);
            }
        }

        private string _Description;
        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
                RaisePropertyChanged(() => Description);
            }
        }

        /// <summary>
        /// Pending note the buyer is typing. It becomes the text of the comment appended on send.
        /// </summary>
        public string _AddingDescription = "";
        public string AddingDescription
        {
            get { return _AddingDescription; }
            set
            {
                _AddingDescription = value;
                RaisePropertyChanged(() => AddingDescription);
                // The note is mirrored into StaticHelper, and InitializeAsync restores it when
                // non-blank, so a note typed before leaving for another screen comes back when
                // this screen initializes again. The checks below run in a fixed order: the blank
                // test sets the flag either way, and the loops can only switch it on. So a blank
                // note with one flagged row gives false, then true.
                StaticHelper.AddingDescription = AddingDescription;
                // check for change
                if (string.IsNullOrWhiteSpace(AddingDescription))
                    IsInvoiceChanged = false;
                else
                    IsInvoiceChanged = true;
                // removing product changed
                foreach (var p in SelectedProductsWrap)
                    if (p.isDeletedFlaged)
                        IsInvoiceChanged = true;
                // adding product changed
                if (FormMode == FormMode.Edit)
                    foreach (var p in SelectedProducts)
                        if (!OldProducts.Contains(p))
                            IsInvoiceChanged = true;
            }
        }

        /// <summary>
        /// Tells the send command whether an edit-mode invoice goes out as edited or as accepted by
        /// the buyer.
        /// </summary>
        public bool _IsInvoiceChanged = false;
        public bool IsInvoiceChanged
        {
            get { return _IsInvoiceChanged; }
            set
            {
                _IsInvoiceChanged = value;
                RaisePropertyChanged(() => IsInvoiceChanged);
                // Every assignment to the flag also reassigns MainButtonText and raises its change
                // notice.
                if (IsInvoiceChanged)
                    MainButtonText = "ارسال مجدد برای فروشنده";
                else
                    MainButtonText = "ارسال مجدد برای فروشنده";
            }
        }

        public string _MainButtonText = "";
        public string MainButtonText
        {
            get { return _MainButtonText; }
            set
            {
                _MainButtonText = value;
                RaisePropertyChanged(() => MainButtonText);
            }
        }

        /// <summary>
        /// The getter builds a new command on each read. Each run gathers the pending changes,
        /// appends them as one comment and sends the invoice through the data service.
        /// </summary>
        public MvxCommand AddOrEditInvoicesCommand
        {
            get
            {
                return new MvxCommand(async () =>
                {
                    // Each row whose deletion flag is set becomes a removal request for its
                    // wrapped product.
                    var removingProductsRequests = new List<Product>();
                    foreach (var p in SelectedProductsWrap)
                        if (p.isDeletedFlaged)
                            removingProductsRequests.Add(p.Item);
                    // Additions exist only in edit mode: products present now but absent from the
                    // load-time snapshot.
                    var addingProductsRequests = new List<Product>();
                    if (FormMode == FormMode.Edit)
                        foreach (var p in SelectedProducts)
                            if (!OldProducts.Contains(p))
                                addingProductsRequests.Add(p);
                    // The history is kept as a JSON list of comments. A blank history starts an
                    // empty list, the new comment is appended, and the whole list is serialized
                    // back.
                    var newInvoiceDescription = new List<Comment>();
                    if (!string.IsNullOrWhiteSpace(SelectedInvoice.InvoiceDescription))
                        newInvoiceDescription = JsonConvert.DeserializeObject<List<Comment>>(SelectedInvoice.InvoiceDescription);
                    // A comment is appended on every send, even with a blank note and no requests,
                    // and it is always attributed to the invoice's buyer.
                    newInvoiceDescription.Add(new Comment()
                    {
                        CommentText = AddingDescription,
                        CommentDateTime = DateTime.UtcNow,
                        CommentId = Guid.NewGuid(),
                        RemovingProductsRequests = removingProductsRequests,
                        AddingProductsRequests = addingProductsRequests,
                        SenderId = SelectedInvoice.BuyerId,
                        SenderType = SenderType.Buyer
                    });
                    SelectedInvoice.InvoiceDescription = JsonConvert.SerializeObject(newInvoiceDescription);
                    // A missing price is stored as -1. InitializeAsync restores only positive
                    // prices, so -1 comes back as a null TotalPrice.
                    if (TotalPrice == null)
                        SelectedInvoice.TotalPrice = -1;
                    else
                        SelectedInvoice.TotalPrice = TotalPrice.Value;

                    // A new invoice is added rather than updated. In view mode neither branch
                    // runs, so the appended comment and the price stay only on the local invoice
                    // object.
                    if (FormMode == FormMode.New)
                    {
                        SelectedInvoice.InvoiceState = calrirel.Core.Model.InvoiceState.New;
                        await _dialogService.ShowDisappearingMessageAsync("درحال ارسال اطلاعات به سرور", "ارسال اطلاعات", 300);
                        // The waiting flag is raised just before the server call and cleared on
                        // both outcomes, so it ends false whether the call succeeds or fails.
                        StaticHelper.ShowWaitingDialog = true;
                        if (await _InvoiceDataService.AddInvoice(SelectedInvoice))
                        {
                            StaticHelper.ShowWaitingDialog = false;
                            await _dialogService.ShowAlertAsync("سفارش شما با موفقیت برای فروشنده ارسال گردید.<br>\r\n" +
                                "فروشنده سفارش شما را تایید و یا درخواست ویرایش آن را برایتان ارسال می کند.<br>\r\n" +
                                "<br>\r\nشماره پیگیری سفارش: " + SelectedInvoice.InvoiceReferenceId, "ثبت", "ادامه");
                            StaticHelper.NotificationCount_NeedUpdate = true;
                            // The screen is closed before navigating away. StaticHelper's invoice
                            // is then replaced with a blank one whose InvoiceId is Guid.Empty, so
                            // the next opening of this screen starts in New mode.
                            _navigationService.Close(this);
                            StaticHelper.SelectedInvoice = new Invoice();
                            // The search filter is placed in StaticHelper ahead of navigation. It
                            // covers New, EditedByBuyer and AcceptedByBuyer.
                            StaticHelper.SearchParameters = new SearchParameters()
                            {
                                InvoiceStates = new List<calrirel.Core.Model.InvoiceState>() { calrirel.Core.Model.InvoiceState.New, calrirel.Core.Model.InvoiceState.EditedByBuyer, calrirel.Core.Model.InvoiceState.AcceptedByBuyer }
                            };
                            await _navigationService.Navigate<SearchInvoiceViewModel>();
                        }
                        else
                        {
                            StaticHelper.ShowWaitingDialog = false;
                            await _dialogService.ShowAlertAsync("خطایی رخ داده است. اتصال و ورودی های خود را چک و دوباره امتحان کنید.",
                            "خطا", "ادامه");
                        }
                    }
                    else if (FormMode == FormMode.Edit)
                    {
                        // Any pending change sends the invoice back as EditedByBuyer. With none,
                        // the buyer's send counts as acceptance.
                        if (IsInvoiceChanged)
                            SelectedInvoice.InvoiceState = calrirel.Core.Model.InvoiceState.EditedByBuyer;
                        else
                            SelectedInvoice.InvoiceState = calrirel.Core.Model.InvoiceState.AcceptedByBuyer;
                        await _dialogService.ShowDisappearingMessageAsync("درحال ارسال اطلاعات به سرور", "ارسال اطلاعات", 300);
                        StaticHelper.ShowWaitingDialog = true;
                        if (await _InvoiceDataService.UpdateInvoice(SelectedInvoice))
                        {
                            StaticHelper.ShowWaitingDialog = false;
                            await _dialogService.ShowAlertAsync("سفارش شما با موفقیت ویرایش و برای فروشنده ارسال گردید.<br>\r\n" +
                                "فروشنده سفارش شما را تایید و یا درخواست ویرایش آن را برایتان ارسال می کند.<br>\r\n" +
                                "<br>\r\nشماره پیگیری سفارش: " + SelectedInvoice.InvoiceReferenceId, "ثبت", "ادامه");
                            StaticHelper.NotificationCount_NeedUpdate = true;
                            // The edit path also flags a server refresh of invoices. Unlike the
                            // new path, it leaves StaticHelper.SelectedInvoice in place.
                            StaticHelper.NeedGetInvoicesUpdateFromServer = true;
                            _navigationService.Close(this);
                            StaticHelper.SearchParameters = new SearchParameters()
                            {
                                InvoiceStates = new List<calrirel.Core.Model.InvoiceState>() { calrirel.Core.Model.InvoiceState.New, calrirel.Core.Model.InvoiceState.EditedByBuyer, calrirel.Core.Model.InvoiceState.AcceptedByBuyer }
                            };
                            await _navigationService.Navigate<SearchInvoiceViewModel>();
                        }
                        else
                        {
                            StaticHelper.ShowWaitingDialog = false;
                            await _dialogService.ShowAlertAsync("خطایی رخ داده است. اتصال و ورودی های خود را چک و دوباره امتحان کنید.",
                            "خطا", "ادامه");
                        }
                    }
                });
            }
        }

        public MvxCommand ChangeSellerOfInvoiceCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Only the current seller's id is kept as the seller to replace before the
                    // screen closes and seller selection opens.
                    StaticHelper.ReplacingSeller = new Seller() { SellerId = SelectedInvoice.SellerId };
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
                    // Closes this screen before opening product selection. Any pending note
                    // survives through its StaticHelper copy.
                    _navigationService.Close(this);
                    _navigationService.Navigate<SelectProductViewModel>();
                });
            }
        }

        public MvxCommand RejectInvoiceCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Hands this view model to the dialog service's reject confirmation. The
                    // rejection itself is done by RejectInovoice.
                    _dialogService.ShowYesNoMessageForRejectInvoiceAsync(this);
                });
            }
        }
        /// <summary>
        /// An async void method, so callers cannot await it or observe its exceptions. The state is
        /// set to RejectedByBuyer before the update, and it stays set on the local invoice if the
        /// update fails.
        /// </summary>
        public async void RejectInovoice()
        {
            SelectedInvoice.InvoiceState = calrirel.Core.Model.InvoiceState.RejectedByBuyer;
            await _dialogService.ShowDisappearingMessageAsync("درحال ارسال اطلاعات به سرور", "ارسال اطلاعات", 300);
            StaticHelper.ShowWaitingDialog = true;
            if (await _InvoiceDataService.UpdateInvoice(SelectedInvoice))
            {
                StaticHelper.ShowWaitingDialog = false;
                await _dialogService.ShowAlertAsync("سفارش با موفقیت توسط شما رد شد.", "ثبت", "ادامه");
                StaticHelper.NotificationCount_NeedUpdate = true;
                StaticHelper.NeedGetInvoicesUpdateFromServer = true;
                _navigationService.Close(this);
                // After a successful rejection the shared invoice is cleared, and the same
                // three-state search filter is set before navigating.
                StaticHelper.ClearSelectedInvoice();
                StaticHelper.SearchParameters = new SearchParameters()
                {
                    InvoiceStates = new List<calrirel.Core.Model.InvoiceState>() { calrirel.Core.Model.InvoiceState.New, calrirel.Core.Model.InvoiceState.EditedByBuyer, calrirel.Core.Model.InvoiceState.AcceptedByBuyer }
                };
                await _navigationService.Navigate<SearchInvoiceViewModel>();
            }
            else
            {
                StaticHelper.ShowWaitingDialog = false;
                await _dialogService.ShowAlertAsync("خطایی رخ داده است. اتصال و ورودی های خود را چک و دوباره امتحان کنید.",
                "خطا", "ادامه");
            }
        }

        public MvxCommand CloseCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Closes without saving. Unsent changes stay only in this view model and the
                    // StaticHelper copies of the note and address.
                    _navigationService.Close(this);
                });
            }
        }

        public Invoice SelectedInvoice
        {
            get => _selectedInvoice;
            set { _selectedInvoice = value; RaisePropertyChanged(() => SelectedInvoice); }
        }
        private string _ReferenceId;
        public string ReferenceId
        {
            get => _ReferenceId;
            set { _ReferenceId = value; RaisePropertyChanged(() => ReferenceId); }
        }
        /// <summary>
        /// Written during initialization from the loaded invoice's id.
        /// </summary>
        private Guid _InvoiceId;

        public override async void Start()
        {
            base.Start();
            // Start is async void and awaits the base class's reload after base startup, so
            // failures there do not reach the caller.
            await ReloadDataAsync();
        }
        protected override async System.Threading.Tasks.Task InitializeAsync()
        {
            // Works directly on the shared invoice object, so later changes to SelectedInvoice are
            // visible through StaticHelper as well.
            SelectedInvoice = StaticHelper.SelectedInvoice;
            IsPriceRequestChecked = SelectedInvoice.RequestGettingTotalPriceBeforeAcceptance;
            // Only positive stored prices are shown. The -1 stored for "no price" leaves
            // TotalPrice null.
            if (SelectedInvoice.TotalPrice > 0)
                TotalPrice = SelectedInvoice.TotalPrice;
            // The change flag is reset after the stored price is shown, as showing it is no change;
            // restoring a pending note below can switch it back on.
            IsInvoiceChanged = false;
            // Determine Form Mode
            if (SelectedInvoice.InvoiceId == Guid.Empty)
            {
                // An empty InvoiceId marks a new invoice. It gets an id from the data service, a
                // UTC timestamp, and the seller and buyer chosen earlier through StaticHelper.
                FormMode = FormMode.New;
                SelectedInvoice.InvoiceId = await _InvoiceDataService.GetNewId();
                SelectedInvoice.InvoiceDateTime = DateTime.UtcNow;
                SelectedInvoice.Seller = StaticHelper.SelectedSeller;
                SelectedInvoice.Buyer = StaticHelper.SelectedBuyer;
            }
            else if (SelectedInvoice.InvoiceState.IsIn(calrirel.Core.Model.InvoiceState.New,
                calrirel.Core.Model.InvoiceState.AcceptedByBuyer, calrirel.Core.Model.InvoiceState.AcceptedBySeller,
                calrirel.Core.Model.InvoiceState.Received, calrirel.Core.Model.InvoiceState.EditedByBuyer))
                FormMode = FormMode.View;
            else
                FormMode = FormMode.Edit;

            // Written after the mode branch, so a new invoice stores the freshly issued id.
            _InvoiceId = SelectedInvoice.InvoiceId;
            // The transcript is rebuilt from empty on each initialization.
            Description = "";
            var _comments = new List<Comment>();
            if (!string.IsNullOrWhiteSpace(SelectedInvoice.InvoiceDescription))
                _comments = JsonConvert.DeserializeObject<List<Comment>>(SelectedInvoice.InvoiceDescription);
            // Each comment can add up to three blocks, in this order: removal requests, addition
            // requests, then its text. Each block starts with a gray timestamp.
            for (int i = 0; i < _comments.Count; i++)
            {
                if (_comments[i].RemovingProductsRequests.Count > 0)
                {
                    // The comment time is converted to a Persian calendar string, and its digits
                    // are then turned into Persian numerals.
                    Description += "<font color='gray'>(" + StaticHelper.GetPersianNumber(_persianHelper.
                        DateTimeToPersianDateTime(_comments[i].CommentDateTime)) + ")</font> پیغام سیستم: <br>";
                    foreach (var rp in _comments[i].RemovingProductsRequests)
                    {
                        Description += _comments[i].SenderType == SenderType.Seller ? "فروشنده " : "شما ";
                        // Product and brand names are HTML-encoded, so characters in them are
                        // shown as text instead of being read as markup in the transcript.
                        Description += "درخواست حذف " + WebUtility.HtmlEncode(rp.ProductName) + " " + WebUtility.HtmlEncode(rp.BrandName);
                        Description += _comments[i].SenderType == SenderType.Seller ? " را از لیست خرید ارسال کرده است." : " را از لیست خرید ارسال کرده‌اید.";
                        Description += "<br>";
                    }
                }
                if (_comments[i].AddingProductsRequests.Count > 0)
                {
                    Description += "<font color='gray'>(" + StaticHelper.GetPersianNumber(_persianHelper.
                        DateTimeToPersianDateTime(_comments[i].CommentDateTime)) + ")</font> پیغام سیستم: <br>";
                    foreach (var rp in _comments[i].AddingProductsRequests)
                    {
                        Description += _comments[i].SenderType == SenderType.Seller ? "فروشنده " : "شما ";
                        Description += "درخواست افزودن " + WebUtility.HtmlEncode(rp.ProductName) + " " + WebUtility.HtmlEncode(rp.BrandName);
                        Description += _comments[i].SenderType == SenderType.Seller ? " را به لیست خرید ارسال کرده است." : " را به لیست خرید ارسال کرده‌اید.";
                        Description += "<br>";
                    }
                }
                if (!string.IsNullOrWhiteSpace(_comments[i].CommentText))
                {
                    Description += "<font color='gray'>(" + StaticHelper.GetPersianNumber(_persianHelper.
                        DateTimeToPersianDateTime(_comments[i].CommentDateTime)) + ")</font> ";
                    // Seller text opens a dark-green font tag and buyer text a blue one, each
                    // after its speaker label.
                    if (_comments[i].SenderType == SenderType.Seller)
                    {
                        Description += "فروشنده: ";
                        Description += "<font color='#006400'>";
                    }
                    else
                    {
                        Description += "شما: ";
                        Description += "<font color='blue'>";
                    }
                    Description += WebUtility.HtmlEncode(_comments[i].CommentText);
                    // Every text comment except the last in the list gets a closing font tag and a
                    // line break. With three comments, indices 0 and 1 get them and index 2 does
                    // not.
                    if (i != _comments.Count - 1)
                        Description += "</font><br>";
                }
                // Trimming runs after every comment and strips whitespace at both ends of the
                // transcript so far.
                Description = Description.Trim();
            }

            SelectedAddress = StaticHelper.SelectedInvoice.BuyerArrivalAddress;
            // Restoring the note runs its setter while the three product lists still hold their
            // old contents, which are empty on a fresh instance. So there, only the note decides
            // IsInvoiceChanged.
            if (!string.IsNullOrWhiteSpace(StaticHelper.AddingDescription))
                AddingDescription = StaticHelper.AddingDescription;
            // All three lists are filled from the same product instances: rows for display,
            // SelectedProducts as the working list, and OldProducts as the snapshot. The wrapper
            // list is cleared in place, while the other two are replaced, which raises their
            // change notices.
            SelectedProductsWrap.Clear();
            foreach (var product in SelectedInvoice.Products)
            {
                SelectedProductsWrap.Add(new ProductWrap(product, this));
            }
            SelectedProducts = new ObservableCollection<Product>();
            foreach (var product in SelectedInvoice.Products)
                SelectedProducts.Add(product);
            OldProducts = new ObservableCollection<Product>();
            foreach (var product in SelectedInvoice.Products)
                OldProducts.Add(product);
        }

        public void Init()
        {
        }
        /// <summary>
        /// Unlike the other commands, this one is created once and cached.
        /// </summary>
        private IMvxCommand _cancelCheckClickedCommand;
        public IMvxCommand cancelCheckClickedCommand
        {
            get
            {
                if (_cancelCheckClickedCommand == null)
                    _cancelCheckClickedCommand = new MvxCommand<Product>(cancelCheckbtnClick);
                return _cancelCheckClickedCommand;
            }
        }

        /// <summary>
        /// The product argument is not read. The flag is recomputed with the same three checks as
        /// the AddingDescription setter, and the two must stay in step for the flag to agree.
        /// </summary>
        public void cancelCheckbtnClick(Product item)
        {
            // check for change
            if (string.IsNullOrWhiteSpace(AddingDescription))
                IsInvoiceChanged = false;
            else
                IsInvoiceChanged = true;
            // removing product changed
            foreach (var p in SelectedProductsWrap)
                if (p.isDeletedFlaged)
                    IsInvoiceChanged = true;
            // adding product changed
            if (FormMode == FormMode.Edit)
                foreach (var p in SelectedProducts)
                    if (!OldProducts.Contains(p))
                        IsInvoiceChanged = true;
        }
        internal void editbtnClick(Product product)
        {
        }
    }
    /// <summary>
    /// Row wrapper that holds a product and forwards row actions to its parent view model.
    /// </summary>
    public class ProductWrap : MvxNotifyPropertyChanged
    {
        private Product _product;
        /// <summary>
        /// Held as dynamic so either parent type fits. The calls below bind at run time, so each
        /// parent needs callable cancelCheckbtnClick and editbtnClick methods that take a Product.
        /// </summary>
        private dynamic _parent;


        private string _RowNumber;
        /// <summary>
        /// The raw value is stored and converted to Persian digits on each read.
        /// </summary>
        public string RowNumber { get { return StaticHelper.GetPersianNumber(_RowNumber); } set { _RowNumber = value; } }

        public ProductWrap(Product item, AdvanceChatViewModel parent)
        {
            _product = item;
            _parent = parent;
        }
        public ProductWrap(Product item, InvoiceDetailViewModel parent)
        {
            _product = item;
            _parent = parent;
        }
        private bool _isDeletedFlaged;
        public bool isDeletedFlaged
        {
            get { return _isDeletedFlaged; }
            set { _isDeletedFlaged = value; RaisePropertyChanged(() => isDeletedFlaged); }
        }
        private bool _isEditedFlaged;
        public bool isEditedFlaged
        {
            get { return _isEditedFlaged; }
            set { _isEditedFlaged = value; RaisePropertyChanged(() => isEditedFlaged); }
        }

        public IMvxCommand cancelCheckClickedCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // The flag is toggled first, so the parent's recompute already sees the new
                    // value.
                    isDeletedFlaged = !isDeletedFlaged;
                    _parent.cancelCheckbtnClick(_product);
                });
            }
        }

        public IMvxCommand editClickedCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Same order as the deletion toggle: flip the edit flag, then notify the
                    // parent.
                    isEditedFlaged = !isEditedFlaged;
                    _parent.editbtnClick(_product);
                });
            }
        }
        /// <summary>
        /// The wrapped product. The send command reads it to build removal requests from flagged
        /// rows.
        /// </summary>
        public Product Item
        {
            get
            {
                return _product;
            }
        }
    }
}
