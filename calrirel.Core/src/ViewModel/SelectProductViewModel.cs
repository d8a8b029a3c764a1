/*
 * Keeps the shopping list for the shared invoice (StaticHelper.SelectedInvoice). The user sets a
 * product name, brand, count and unit, and the one main button adds the item, saves an edit, or
 * closes the list and opens the invoice details. Each add, edit or remove changes
 * SelectedProducts, rebuilds the newest-first wrapper list that the view shows, and copies the
 * list into the invoice. Items get their image and price from the first result of a product
 * search, or an image from the loaded catalogue. Each wrapper holds this view model, so its edit
 * and delete commands call back into it.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using calrirel.Core.Contracts.Services;
using calrirel.Core.Contracts.ViewModel;
using calrirel.Core.Extensions;
using calrirel.Core.Model;
using FFImageLoading;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

#endregion

namespace calrirel.Core.ViewModel
{
    /// <summary>
    /// Three views of one list must stay in step: SelectedProducts, _SelectedProductsWrap and
    /// StaticHelper.SelectedInvoice.Products. The code that changes the list rebuilds the wrappers
    /// afterwards. The add, edit and remove paths also store a fresh ToList copy in the invoice.
    /// </summary>
    public class SelectProductViewModel : BaseViewModel, ISelectProductViewModel
    {
        private readonly IMvxNavigationService _navigationService;
        private readonly IProductDataService _ProductDataService;
        private readonly ISellerDataService _SellerDataService;
        private readonly IConnectionService _connectionService;
        /// <summary>
        /// Static, so every instance shares one dialog service, and each new instance's constructor
        /// replaces it.
        /// </summary>
        private static IDialogService _dialogService;
        private ObservableCollection<Product> _AllProcucts = new ObservableCollection<Product>();
        private ObservableCollection<Product> _SelectedProducts = new ObservableCollection<Product>();
        private ObservableCollection<string> _possibleTimes = new ObservableCollection<string>();
        private DateTime _selectedDate;
        /// <summary>
        /// The values start at 1, so the default value 0 is none of the three states. Until
        /// InitializeAsync sets a state, SetMainButtonStat matches no branch and does nothing.
        /// </summary>
        public enum MainButtonStates
        {
            RegisterOrder = 1, AddProduct, EditProduct
        }

        /// <summary>
        /// Holds a reference to an item inside SelectedProducts, so assigning its properties during
        /// an edit changes that list item in place.
        /// </summary>
        private Product SelectedProductForEdit = new Product();

        /// <summary>
        /// These are public fields, not properties, so when InitializeAsync replaces them no change
        /// notification is raised.
        /// </summary>
        public ObservableCollection<string> ProductNameAutoCompleteOptions = new ObservableCollection<string>();
        public ObservableCollection<string> BrandAutoCompleteOptions = new ObservableCollection<string>();

        private string _SearchTerm;
        /// <summary>
        /// Static, so it is shared by all instances. InitializeAsync flips it on each call and
        /// loads only when it becomes false: the first call sets it true and skips, the second sets
        /// it false and loads, the third skips, and so on.
        /// </summary>
        private static bool isFirstOfTwoStarts = false;
        private ObservableCollection<string> _ProductNameTags = new ObservableCollection<string>();
        private ObservableCollection<string> _BrandTags = new ObservableCollection<string>();
        private ObservableCollection<string> _PosibleUnits = new ObservableCollection<string>();
        private ObservableCollection<string> _PosibleCounts = new ObservableCollection<string>();
        private string _SelectedProductName = "";
        private string _SelectedBrandName = "";
        private string _SelectedUnit;
        private string _SelectedCount;
        private int _tagFlag;
        private MainButtonStates _MainButtonState;
        private string _MainButtonText;
        private MvxCommand _refreshCommand;

        /// <summary>
        /// Holds the products in reverse order, so index 0 is the newest product.
        /// </summary>
        private ObservableCollection<ProductWrapForSearchProductView> _SelectedProductsWrap =
            new ObservableCollection<ProductWrapForSearchProductView>();

        /// <summary>
        /// Each of the three states sets its own label. Any other value leaves the previous
        /// MainButtonText in place.
        /// </summary>
        public MainButtonStates MainButtonState
        {
            get => _MainButtonState;
            set
            {
                _MainButtonState = value;
                RaisePropertyChanged(() => MainButtonState);

                if (_MainButtonState == MainButtonStates.RegisterOrder)
                    MainButtonText = "بستن لیست خرید و ادامه";
                else if (_MainButtonState == MainButtonStates.AddProduct)
                    MainButtonText = "افزودن کالا به لیست خرید";
                else if (_MainButtonState == MainButtonStates.EditProduct) MainButtonText = "ثبت ویرایش";
            }
        }

        public string MainButtonText
        {
            get => _MainButtonText;
            set
            {
                _MainButtonText = value;
                RaisePropertyChanged(() => MainButtonText);
            }
        }

        public ObservableCollection<Product> SelectedProducts
        {
            get => _SelectedProducts;
            set
            {
                _SelectedProducts = value;
                RaisePropertyChanged(() => SelectedProducts);
            }
        }

        public ObservableCollection<ProductWrapForSearchProductView> SelectedProductsWrap
        {
            get => _SelectedProductsWrap;
            set
            {
                _SelectedProductsWrap = value;
                RaisePropertyChanged(() => SelectedProductsWrap);
            }
        }

        /// <summary>
        /// Clears the wrappers and refills them from the last product to the first. For example,
        /// products [A, B, C] give wrappers [C, B, A]. New wrappers start unselected, so any
        /// selection is lost.
        /// </summary>
        public void RefreshSelectedProducts(int position)
        {
            _SelectedProductsWrap.Clear();

            for (var i = _SelectedProducts.Count - 1; i >= 0; i--)
                _SelectedProductsWrap.Add(new ProductWrapForSearchProductView(_SelectedProducts[i], this));
        }

        public ObservableCollection<Product> AllProducts
        {
            get => _AllProcucts;
            set
            {
                _AllProcucts = value;
                RaisePropertyChanged(() => AllProducts);
            }
        }

        public ObservableCollection<string> PossibleTimes
        {
            get => _possibleTimes;
            set
            {
                _possibleTimes = value;
                RaisePropertyChanged(() => PossibleTimes);
            }
        }

        public DateTime SelectedDate
        {
            get => _selectedDate;
            set
            {
                _selectedDate = value;
                RaisePropertyChanged(() => SelectedDate);
            }
        }

        public string SearchTerm
        {
            get => _SearchTerm;
            set
            {
                _SearchTerm = value;
                RaisePropertyChanged(() => SearchTerm);
            }
        }

        public bool MustGoToTheEndOfText { get; set; }
        public bool IsNeedToShowTapTargetForSearchProduct { get; set; }

        /// <summary>
        /// Each change re-runs SetMainButtonStat, so typing a name can switch the button between
        /// adding and closing the list.
        /// </summary>
        public string SelectedProductName
        {
            get => _SelectedProductName;
            set
            {
                _SelectedProductName = value;
                RaisePropertyChanged(() => SelectedProductName);
                SetMainButtonStat();
            }
        }

        public string SelectedBrandName
        {
            get => _SelectedBrandName;
            set
            {
                _SelectedBrandName = value;
                RaisePropertyChanged(() => SelectedBrandName);
                SetMainButtonStat();
            }
        }

        /// <summary>
        /// Moves only between AddProduct and RegisterOrder, and leaves EditProduct unchanged. For
        /// example, in RegisterOrder, typing a name gives AddProduct; clearing both the name and
        /// the brand returns to RegisterOrder. Because clearing fields during an edit does not
        /// change the state, the edit and cancel paths set the state themselves afterwards.
        /// </summary>
        private void SetMainButtonStat()
        {
            if (MainButtonState == MainButtonStates.AddProduct)
            {
                if (string.IsNullOrWhiteSpace(SelectedProductName) && string.IsNullOrWhiteSpace(SelectedBrandName))
                    MainButtonState = MainButtonStates.RegisterOrder;
            }
            else if (MainButtonState == MainButtonStates.RegisterOrder)
            {
                if (!string.IsNullOrWhiteSpace(SelectedProductName) || !string.IsNullOrWhiteSpace(SelectedBrandName))
                    MainButtonState = MainButtonStates.AddProduct;
            }
        }

        public ObservableCollection<string> PosibleUnits
        {
            get => _PosibleUnits;
            set
            {
                _PosibleUnits = value;
                RaisePropertyChanged(() => PosibleUnits);
            }
        }

        public ObservableCollection<string> PosibleCounts
        {
            get => _PosibleCounts;
            set
            {
                _PosibleCounts = value;
                RaisePropertyChanged(() => PosibleCounts);
            }
        }

        public string SelectedUnit
        {
            get => _SelectedUnit;
            set
            {
                _SelectedUnit = value;
                RaisePropertyChanged(() => SelectedUnit);
            }
        }

        public string SelectedCount
        {
            get => _SelectedCount;
            set
            {
                _SelectedCount = value;
                RaisePropertyChanged(() => SelectedCount);
            }
        }

        public int TagFlag
        {
            get => _tagFlag;
            set
            {
                _tagFlag = value;
                RaisePropertyChanged(() => TagFlag);
            }
        }

        /// <summary>
        /// Rebuilds the backing collection on every read, which raises no property notification. It
        /// collects up to 8 distinct catalogue names in catalogue order. When a brand is chosen, it
        /// keeps only names whose trimmed, lower-cased brand matches. The duplicate check is exact,
        /// so "Milk" and "milk" both count.
        /// </summary>
        public ObservableCollection<string> ProductNameTags
        {
            get
            {
                _ProductNameTags.Clear();
                foreach (var i in _AllProcucts)
                {
                    if (_ProductNameTags.Count == 8) break;

                    if (string.IsNullOrWhiteSpace(_SelectedBrandName) || (!string.IsNullOrWhiteSpace(i.BrandName) &&
                                                                          i.BrandName.Trim().ToLower() ==
                                                                          _SelectedBrandName.Trim().ToLower()))
                        if (_ProductNameTags.IndexOf(i.ProductName) < 0)
                            _ProductNameTags.Add(i.ProductName);
                }

                // The latest added product's name goes last. If it is already a tag it moves to
                // the end. If it is missing and no brand is chosen, it is appended; a full list
                // first drops its 8th tag, so [a..h] plus x gives [a..g, x]. If a brand is chosen
                // and the name is missing, nothing is added.
                if (_SelectedProducts.Count > 0 &&
                    !string.IsNullOrWhiteSpace(_SelectedProducts[_SelectedProducts.Count - 1].ProductName))
                {
                    if (_ProductNameTags.IndexOf(_SelectedProducts[_SelectedProducts.Count - 1].ProductName) >= 0)
                    {
                        _ProductNameTags.Remove(_SelectedProducts[_SelectedProducts.Count - 1].ProductName);
                        _ProductNameTags.Add(_SelectedProducts[_SelectedProducts.Count - 1].ProductName);
                    }
                    else if (string.IsNullOrWhiteSpace(_SelectedBrandName))
                    {
                        if (_ProductNameTags.Count == 8) _ProductNameTags.RemoveAt(7);
                        _ProductNameTags.Add(_SelectedProducts[_SelectedProducts.Count - 1].ProductName);
                    }
                }

                return _ProductNameTags;
            }
            set
            {
                _ProductNameTags = value;
                RaisePropertyChanged(() => ProductNameTags);
            }
        }

        /// <summary>
        /// Mirrors ProductNameTags with the roles swapped. It takes up to 8 distinct brands,
        /// filtered by the chosen product name, and then places the latest product's brand last.
        /// </summary>
        public ObservableCollection<string> BrandTags
        {
            get
            {
                _BrandTags.Clear();
                foreach (var i in _AllProcucts)
                {
                    if (_BrandTags.Count == 8) break;

                    if (string.IsNullOrWhiteSpace(_SelectedProductName) || (!string.IsNullOrWhiteSpace(i.ProductName) &&
                                                                            i.ProductName.Trim().ToLower() ==
                                                                            _SelectedProductName.Trim().ToLower()))
                        if (_BrandTags.IndexOf(i.BrandName) < 0)
                            _BrandTags.Add(i.BrandName);
                }

                if (_SelectedProducts.Count > 0 &&
                    !string.IsNullOrWhiteSpace(_SelectedProducts[_SelectedProducts.Count - 1].BrandName))
                {
                    if (_BrandTags.IndexOf(_SelectedProducts[_SelectedProducts.Count - 1].BrandName) >= 0)
                    {
                        _BrandTags.Remove(_SelectedProducts[_SelectedProducts.Count - 1].BrandName);
                        _BrandTags.Add(_SelectedProducts[_SelectedProducts.Count - 1].BrandName);
                    }
                    else if (string.IsNullOrWhiteSpace(_SelectedProductName))
                    {
                        if (_BrandTags.Count == 8) _BrandTags.RemoveAt(7);
                        _BrandTags.Add(_SelectedProducts[_SelectedProducts.Count - 1].BrandName);
                    }
                }

                return _BrandTags;
            }
            set
            {
                _BrandTags = value;
                RaisePropertyChanged(() => BrandTags);
            }
        }

        /// <summary>
        /// Builds a new command on each read. It branches on MainButtonState, so the same button
        /// closes the list, adds an item or saves an edit.
        /// </summary>
        public MvxCommand RegisterOrderOrAddProductCommand
        {
            get { return new MvxCommand(async () =>
            {
                // A failed add or edit (an unreadable count, a failed search) is shown, not lost.
                try
                {
                    if (MainButtonState == MainButtonStates.RegisterOrder)
                    {
                        if (SelectedProducts.Count() > 0)
                        {
                            // The invoice receives a copy, so later changes to SelectedProducts do
                            // not reach it until the next copy.
                            StaticHelper.SelectedInvoice.Products = SelectedProducts.ToList();
                            // The list goes back to the order now, so Back there must not return to it
                            // again.
                            StaticHelper.BackingViewModel = null;
                            _navigationService.Navigate<InvoiceDetailViewModel>();
                        }
                        else
                        {
                            _dialogService.ShowAlertAsync("لیست خرید نمی تواند خالی باشد!", "خطا", "تایید");
                        }
                    }
                    else if (MainButtonState == MainButtonStates.AddProduct)
                    {
                        await addProductToProductListAsync();
                    }
                    else if (MainButtonState == MainButtonStates.EditProduct)
                    {
                        await EditSelectedProductOfProductList();
                    }
                }
                catch (Exception)
                {
                    await _dialogService.ShowAlertAsync("خطایی رخ داده است. اتصال و ورودی های خود را چک و دوباره امتحان کنید.", "خطا", "تایید");
                }
            }); }
        }


        /// <summary>
        /// Built once and cached. The other commands here are built again on each read.
        /// </summary>
        public ICommand RefreshCommand =>
            _refreshCommand ?? (_refreshCommand = new MvxCommand(DoRefreshCommand));

        private void DoRefreshCommand()
        {
            // Assigns the field directly, so no SelectedProducts change is raised. The view is
            // updated through the wrapper list, which is rebuilt in place.
            _SelectedProducts = StaticHelper.SelectedInvoice.Products.ToObservableCollection();
            RefreshSelectedProducts(0);
        }

        public MvxCommand<ProductWrapForSearchProductView> ProductClickedCommand
        {
            get { return new MvxCommand<ProductWrapForSearchProductView>(OnProductClicked); }
        }

        /// <summary>
        /// Wrappers are compared by reference. The clicked one toggles and every other one is
        /// cleared, so at most one is selected; clicking the selected one again leaves none
        /// selected.
        /// </summary>
        void OnProductClicked(ProductWrapForSearchProductView ClickedProduct)
        {
            for (var i = 0; i < SelectedProductsWrap.Count; i++)
                if (SelectedProductsWrap[i] != ClickedProduct)
                    SelectedProductsWrap[i].IsSelected = false;
                else
                    SelectedProductsWrap[i].IsSelected = !SelectedProductsWrap[i].IsSelected;
        }

        public SelectProductViewModel(IMvxNavigationService navigationService, IMvxMessenger messenger,
            IProductDataService ProductDataService,
             ISellerDataService SellerDataService, IConnectionService connectionService, IDialogService dialogService) : base(messenger)
        {
            _navigationService = navigationService;
            _ProductDataService = ProductDataService;
            _SellerDataService = SellerDataService;
            _connectionService = connectionService;
            _dialogService = dialogService;

            SelectedDate = DateTime.Today;
        }

        /// <summary>
        /// Start is async void, so it returns to its caller before ReloadDataAsync finishes.
        /// </summary>
        public override async void Start()
        {
            base.Start();

            await ReloadDataAsync();
        }

        protected override async Task InitializeAsync()
        {
            await base.InitializeAsync();

            isFirstOfTwoStarts = !isFirstOfTwoStarts;
            if (!isFirstOfTwoStarts)
            {
                // When offline, the user is asked for a connection and nothing below runs, so the
                // lists and states stay as they were.
                if (_connectionService.CheckOnline())
                {
                    // Loads first, because the autocomplete options, the tags and the image
                    // preload below all read AllProducts.
                    await LoadProducts();

                    TagFlag = 1;

                    PossibleTimes = new ObservableCollection<string>();
                    PosibleCounts = new ObservableCollection<string>();
                    PosibleUnits = new ObservableCollection<string>();
                    ProductNameAutoCompleteOptions = new ObservableCollection<string>();
                    BrandAutoCompleteOptions = new ObservableCollection<string>();
                    // Assigning through the tag properties raises their change. The bound view
                    // then reads the getters, which rebuild the tags from the loaded catalogue.
                    ProductNameTags = new ObservableCollection<string>();
                    BrandTags = new ObservableCollection<string>();
                    SelectedProducts = new ObservableCollection<Product>();

                    // Fills the strings "1" to "99", 99 entries in all, so the default count below
                    // is "1".
                    for (var i = 1; i < 100; i++) PosibleCounts.Add(i.ToString());

                    SelectedCount = PosibleCounts[0];

                    PosibleUnits.Add("عدد");
                    PosibleUnits.Add("کیلو");
                    PosibleUnits.Add("بسته");
                    PosibleUnits.Add("گرم");

                    // The first of the four units is the default, here and after each add, edit or
                    // cancel.
                    SelectedUnit = PosibleUnits[0];

                    // The options are de-duplicated by exact string match, so the same name in
                    // different case appears twice.
                    foreach (var i in AllProducts)
                    {
                        if (ProductNameAutoCompleteOptions.IndexOf(i.ProductName) < 0)
                            ProductNameAutoCompleteOptions.Add(i.ProductName);

                        if (BrandAutoCompleteOptions.IndexOf(i.BrandName) < 0)
                            BrandAutoCompleteOptions.Add(i.BrandName);
                    }

                    // An invoice that already has items starts in RegisterOrder, so the list can
                    // be closed at once. An empty invoice starts in AddProduct.
                    if (StaticHelper.SelectedInvoice.Products.Count > 0)
                        MainButtonState = MainButtonStates.RegisterOrder;
                    else
                        MainButtonState = MainButtonStates.AddProduct;

                    // Replaces the field without notification, after the SelectedProducts property
                    // above announced an empty collection. The list the view shows comes from the
                    // wrappers rebuilt next.
                    _SelectedProducts = StaticHelper.SelectedInvoice.Products.ToObservableCollection();
                    _SelectedProductsWrap.Clear();

                    for (var i = _SelectedProducts.Count - 1; i >= 0; i--)
                        _SelectedProductsWrap.Add(new ProductWrapForSearchProductView(_SelectedProducts[i], this));

                    // Preload puts each catalogue image into FFImageLoading's cache ahead of
                    // display.
                    foreach (var i in AllProducts)
                        ImageService.Instance.LoadUrl(i.Image).Preload();

                    if (StaticHelper.IsFirstTimeRunOfApplication) IsNeedToShowTapTargetForSearchProduct = true;
                }
                else
                {
                    _dialogService.AskForInternet();
                }
            }
        }

        /// <summary>
        /// Replaces AllProducts with a new collection and raises its change. The tag getters read
        /// the new catalogue on their next read.
        /// </summary>
        internal async Task LoadProducts()
        {
            AllProducts = (await _ProductDataService.GetAllProducts()).ToObservableCollection();
        }

        private async Task addProductToProductListAsync()
        {
            // Only one of the two fields needs text. A brand alone or a name alone is accepted.
            if (string.IsNullOrWhiteSpace(SelectedProductName) && string.IsNullOrWhiteSpace(SelectedBrandName))
            {
                _dialogService.ShowAlertAsync("نام محصول و نام برند نمی تواند خالی باشد!", "خطا", "تایید");
                return;
            }

            // Duplicates are matched on trimmed, lower-cased name and brand together. For example,
            // " milk " with "ACME" matches an existing "Milk" with "Acme". The same name with
            // another brand is allowed.
            if (SelectedProducts.Where(pr =>
                    pr.ProductName.Trim().ToLower() == SelectedProductName.Trim().ToLower() &&
                    pr.BrandName.Trim().ToLower() == SelectedBrandName.Trim().ToLower()).Count() > 0)
            {
                _dialogService.ShowAlertAsync("محصولی با این مشخصات قبلا وارد شده است!", "خطا", "تایید");
                return;
            }

            // The count is parsed with en-US rules first and fa-IR rules second. If both fail,
            // count stays 0 and the product is still added.
            double count = 0;

            try
            {
                var culture = CultureInfo.CreateSpecificCulture("en-US");
                count = double.Parse(SelectedCount, culture);
            }
            catch (Exception e)
            {
                var culture = CultureInfo.CreateSpecificCulture("fa-IR");

                try
                {
                    count = double.Parse(SelectedCount, culture);
                }
                catch (Exception exp)
                {
                }
            }

            // Price starts at -1 and keeps that value when the search finds nothing. The fallback
            // below changes only the image.
            var newProduct = new Product
            {
                ProductName = SelectedProductName,
                BrandName = SelectedBrandName,
                Unit = SelectedUnit,
                Count = count,
                Price = -1,
                Image = "res:product"
            };

            // Searches with the trimmed, lower-cased fields, and takes the image and price from
            // the first result only.
            var products = (await _ProductDataService.SearchProduct(SelectedProductName.Trim().ToLower(),
                SelectedBrandName.Trim().ToLower())).ToList();

            if (products.Count > 0)
            {
                newProduct.Image = products[0].Image;
                newProduct.Price = products[0].Price;
            }
            else
            {
                // Padding both names with spaces means a catalogue name matches only whole words
                // inside the typed name. " fresh milk bottle " contains " milk " but not " mil ".
                // The loop does not stop at a match, so the last match in the catalogue sets the
                // image.
                foreach (var i in AllProducts)
                {
                    var paddedName = " " + newProduct.ProductName + " ";
                    var paddedCatalogueName = " " + i.ProductName + " ";
                    if (paddedName.Contains(paddedCatalogueName)) newProduct.Image = i.Image;
                }
            }

            SelectedProducts.Add(newProduct);
            _SelectedProductsWrap.Clear();

            for (var i = _SelectedProducts.Count - 1; i >= 0; i--)
                _SelectedProductsWrap.Add(new ProductWrapForSearchProductView(_SelectedProducts[i], this));

            // Clearing the name while in AddProduct may leave that state if the brand is still
            // set. The explicit RegisterOrder below fixes the final state either way.
            SelectedProductName = "";
            SelectedBrandName = "";
            SelectedCount = PosibleCounts[0];
            SelectedUnit = PosibleUnits[0];

            _dialogService.ShowDisappearingMessageAsync("محصول به لیست خرید افزوده شد", "ثبت", 600);

            MainButtonState = MainButtonStates.RegisterOrder;

            // The invoice copy is taken after the add, so the new item is included.
            StaticHelper.SelectedInvoice.Products = SelectedProducts.ToList();

        }

        /// <summary>
        /// The fields are cleared while the state is still EditProduct, so SetMainButtonStat makes
        /// no change. The state is then set to AddProduct, even though both fields are empty.
        /// </summary>
        public void CancelEditingProduct()
        {
            SelectedProductForEdit = null;
            SelectedProductName = "";
            SelectedBrandName = "";
            SelectedCount = "1";
            SelectedUnit = PosibleUnits[0];
            MustGoToTheEndOfText = false;
            MainButtonState = MainButtonStates.AddProduct;
        }

        private async Task EditSelectedProductOfProductList()
        {
            // Finds the edited item by exact, case-sensitive name and brand; if none matches, a
            // blank product is appended and becomes the one that takes the edited values.
            if (SelectedProducts.Where(pr => pr.ProductName == SelectedProductForEdit.ProductName
                                             && pr.BrandName == SelectedProductForEdit.BrandName).Count() == 0)
            {
                SelectedProducts.Add(new Product());
                SelectedProductForEdit = SelectedProducts[SelectedProducts.Count - 1];
            }

            // When a match exists, the reference already held in SelectedProductForEdit is the one
            // edited, not the matched item.
            SelectedProductForEdit.ProductName = SelectedProductName;
            SelectedProductForEdit.BrandName = SelectedBrandName;
            // Parsed with the current culture only, unlike the two-culture parse in the add path.
            // Text that will not parse throws, and the command's catch shows the error.
            SelectedProductForEdit.Count = double.Parse(SelectedCount);
            SelectedProductForEdit.Unit = SelectedUnit;
            // The image and price are reset first, so values from before the edit never remain.
            // The search or the fallback then fill them again.
            SelectedProductForEdit.Image = "http://images.example/ProductPictures/HaveNoPicture.jpg";
            SelectedProductForEdit.Price = -1;

            var products = (await _ProductDataService.SearchProduct(SelectedProductName.Trim().ToLower(),
                SelectedBrandName.Trim().ToLower())).ToList();

            if (products.Count > 0)
            {
                SelectedProductForEdit.Image = products[0].Image;
                SelectedProductForEdit.Price = products[0].Price;
            }
            else
            {
                // Unlike the add path, this is a plain substring test without padding, so a
                // catalogue "mil" matches "milk". The last match sets the image.
                foreach (var i in AllProducts)
                    if (SelectedProductForEdit.ProductName.Contains(i.ProductName))
                        SelectedProductForEdit.Image = i.Image;
            }

            SelectedProductsWrap.Clear();

            for (var i = _SelectedProducts.Count - 1; i >= 0; i--)
                _SelectedProductsWrap.Add(new ProductWrapForSearchProductView(_SelectedProducts[i], this));

            SelectedProductName = "";
            SelectedBrandName = "";
            SelectedCount = PosibleCounts[0];
            SelectedUnit = PosibleUnits[0];

            _dialogService.ShowDisappearingMessageAsync("محصول ویراش شد", "ویرایش", 600);

            // Needed because the fields were cleared while in EditProduct, which SetMainButtonStat
            // leaves unchanged.
            MainButtonState = MainButtonStates.RegisterOrder;

            StaticHelper.SelectedInvoice.Products=SelectedProducts.ToList();
        }

        public MvxCommand<ProductWrapForSearchProductView> EditProductCommand
        {
            get
            {
                // Loads the wrapped product into the edit fields through
                // EditProductFromSelectedProducts.
                return new MvxCommand<ProductWrapForSearchProductView>(selectedProduct =>
                {
                    EditProductFromSelectedProducts(selectedProduct);
                });
            }
        }

        public MvxCommand<Product> RemoveProductCommand
        {
            get
            {
                return new MvxCommand<Product>(selectedProduct =>
                {
                    // Removes the item, then rebuilds the wrapper list and copies the list into the
                    // shared invoice, as the other remove path does.
                    _SelectedProducts.Remove(selectedProduct);
                    // RefreshSelectedProducts rebuilds the wrappers newest first. If the product
                    // was not in the list, nothing is removed but the rebuild and copy still
                    // happen.
                    RefreshSelectedProducts(0);
                    StaticHelper.SelectedInvoice.Products = SelectedProducts.ToList();
                });
            }
        }

        /// <summary>
        /// Setting the name and brand can first move the state between AddProduct and
        /// RegisterOrder. The last line leaves it in EditProduct. Count.ToString uses the current
        /// culture, so a value such as 2.5 may not be one of the PosibleCounts strings.
        /// </summary>
        private void EditProductFromSelectedProducts(ProductWrapForSearchProductView selectedProduct)
        {
            SelectedProductForEdit = selectedProduct.Item;
            SelectedProductName = SelectedProductForEdit.ProductName;
            SelectedBrandName = SelectedProductForEdit.BrandName;
            SelectedCount = SelectedProductForEdit.Count.ToString();
            SelectedUnit = SelectedProductForEdit.Unit;
            MustGoToTheEndOfText = true;

            MainButtonState = MainButtonStates.EditProduct;
        }

        /// <summary>
        /// The position is an index into _SelectedProducts, oldest first, not into the reversed
        /// wrapper list. RemoveAt throws for a position outside the list, such as -1.
        /// </summary>
        public void removeProductFromSelectedProductsByPositionAsync(int selectedProductPosition)
        {
            _SelectedProducts.RemoveAt(selectedProductPosition);
            _SelectedProductsWrap.Clear();

            for (var i = _SelectedProducts.Count - 1; i >= 0; i--)
                _SelectedProductsWrap.Add(new ProductWrapForSearchProductView(_SelectedProducts[i], this));

            StaticHelper.SelectedInvoice.Products = SelectedProducts.ToList();
        }

        internal void deleteBtnClick(Product product)
        {
            // IndexOf finds the product's position in list order, or gives -1 when it is absent.
            // Both the position and this view model go to the dialog service.
            var position = _SelectedProducts.IndexOf(product);
            _dialogService.ShowYesNoMessageForRemoveProductFromInvoiceAsync(this, position);
        }

        /// <summary>
        /// Does the same as EditProductFromSelectedProducts, but takes the product itself instead
        /// of its wrapper.
        /// </summary>
        internal void editBtnClick(Product product)
        {
            SelectedProductForEdit = product;
            SelectedProductName = SelectedProductForEdit.ProductName;
            SelectedBrandName = SelectedProductForEdit.BrandName;
            SelectedCount = SelectedProductForEdit.Count.ToString();
            SelectedUnit = SelectedProductForEdit.Unit;
            MustGoToTheEndOfText = true;

            MainButtonState = MainButtonStates.EditProduct;
        }

    }

    /// <summary>
    /// Wraps one listed product for display, along with the view model that owns it. IsSelected is
    /// toggled by OnProductClicked. Each rebuild creates new wrappers, which start unselected.
    /// </summary>
    public class ProductWrapForSearchProductView : MvxNotifyPropertyChanged
    {
        Product _product;
        private SelectProductViewModel _parent;

        /// <summary>
        /// Public field: assigning it directly skips the IsSelected change notification.
        /// </summary>
        public bool _IsSelected;

        public bool IsSelected
        {
            get => _IsSelected;
            set
            {
                _IsSelected = value;
                RaisePropertyChanged(() => IsSelected);
            }
        }

        public ProductWrapForSearchProductView(Product item, SelectProductViewModel parent)
        {
            _product = item;
            _parent = parent;
        }

        /// <summary>
        /// Each read builds a new command. It hands the wrapped product to the parent, which looks
        /// up its position and asks for confirmation before removal.
        /// </summary>
        public IMvxCommand deleteClickedCommand => new MvxCommand(() => { _parent.deleteBtnClick(_product); });

        /// <summary>
        /// Loads the wrapped product into the parent's edit fields and switches the main button to
        /// EditProduct.
        /// </summary>
        public IMvxCommand editClickedCommand => new MvxCommand(() => { _parent.editBtnClick(_product); });

        public Product Item => _product;
    }
}
