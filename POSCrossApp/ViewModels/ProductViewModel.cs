/*
 * Drives product browsing and sale entry on the point-of-sale screen. It pages products from
 * IProductService for the current location into Products and copies server data onto matching
 * Realm Product records and function buttons. A chosen item becomes both an InvoiceItem on the
 * current invoice and a CartItem in CartViewModel. Every search resets currentIndex and records
 * CurrentList, so LoadMoreProducts keeps asking the same source in batchSize steps until an empty
 * page sets IsEndedPagination. SearchProducts and AddToCart share the IsBusy flag, and any
 * UnAuthorized response opens the logout flow. Views reach most operations through ActionCommand
 * properties or PerformAction.
 */
using POSCrossApp.CustomControls;
using POSCrossApp.Enums;
using POSCrossApp.Extensions;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models;
using POSCrossApp.Services;
using POSCrossApp.Utilities;
using POSCrossApp.Views.PopUps;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using POSCrossApp.Behaviors;
using POSCrossApp.Models.ResponseModels;
using CommonModel.Enums;
using CommonModel.Entities.SaleProcessing;
using Newtonsoft.Json;

namespace POSCrossApp.ViewModels
{
    public class ProductViewModel : CrudVMBase
    {
        #region Private members
        private bool _isShowKeyboard;
        /// <summary>
        /// Text of the quantity field. ShowProductPopUp sets it back to "1" each time it opens the
        /// product pop-up.
        /// </summary>
        private string _quantityEntry = "1";
        private int _selectedTab;
        /// <summary>
        /// Page size sent with every paged product request. With 20, page index 2 asks for the
        /// third block of 20 items.
        /// </summary>
        private int batchSize = 20;
        /// <summary>
        /// Records which request produced the current list, so LoadMoreProducts repeats the same
        /// request. ByBarCode turns paging off.
        /// </summary>
        private ProductList _currentList;
        /// <summary>
        /// Set when a page comes back with no items, which stops LoadMoreProducts. Every fresh
        /// search clears it.
        /// </summary>
        private bool _isEndedPagination;
        /// <summary>
        /// Page index sent as text with paged requests. Each new list sets it to 0, and each
        /// LoadMoreProducts call moves it forward by one.
        /// </summary>
        private int currentIndex;
        /// <summary>
        /// Entry that FocusEntry focuses on Android.
        /// </summary>
        private BorderlessEntry1 _borderlessEntry2;
        /// <summary>
        /// Entry that FocusEntry focuses on platforms other than Android.
        /// </summary>
        private BorderlessEntry _borderlessEntry1;
        private ObservableCollection<ProductItem> _products = new ObservableCollection<ProductItem>();
        /// <summary>
        /// Holds one of two icon strings. The first makes a filled result show with IsProductList
        /// true, and the second with IsProductList false. ListToggle swaps between them.
        /// </summary>
        private string _listToggleIcon = "\uDB80\uDC3B";
        /// <summary>
        /// Starts true, so the function-button panel is what shows first.
        /// </summary>
        private bool _isFunctionCategoryList = true;
        /// <summary>
        /// Search modes offered to the view. The constructor selects the first entry.
        /// </summary>
        private readonly string[] _searchBys = new string[] { "By Name", "By Barcode" };
        private ProductItem _selectedProduct;
        private ObservableCollection<FunctionButton> _functionButtons;
        private Command<ProductActions> _actionCommand;
        private ProductItem _selectedItem;
        private ProductPopUp _productPopUp;
        private int _quantity;
        private bool _isProductList;
        private int _selectedCategory;
        private string _searchString;
        private string _selectedSearchBy;
        /// <summary>
        /// Calculator state: set once the decimal point key is pressed. dotCount then counts the
        /// digits already entered after the point, at most two.
        /// </summary>
        private bool isDot;
        private int dotCount;
        #endregion

        #region Public properties
        /// <summary>
        /// Price built by Calculator and cleared by ResetPrice. The setter raises no change notice,
        /// so those methods raise ItemPrice themselves.
        /// </summary>
        public decimal ItemPrice { get; set; }
        public int SelectedTab { get => _selectedTab; set { _selectedTab = value; OnPropertyChanged(nameof(SelectedTab)); } }
        public BorderlessEntry BorderlessEntry1 { get => _borderlessEntry1; set { _borderlessEntry1 = value; OnPropertyChanged(nameof(BorderlessEntry1)); } }
        public BorderlessEntry1 BorderlessEntry2 { get => _borderlessEntry2; set { _borderlessEntry2 = value; OnPropertyChanged(nameof(BorderlessEntry2)); } }
        public string QuantityEntry { get => _quantityEntry; set { _quantityEntry = value; OnPropertyChanged(nameof(QuantityEntry)); } }
        public ProductList CurrentList { get => _currentList; set { _currentList = value; OnPropertyChanged(nameof(CurrentList)); } }
        public bool IsEndedPagination { get => _isEndedPagination; set { _isEndedPagination = value; OnPropertyChanged(nameof(IsEndedPagination)); } }
        public bool IsShowKeyboard { get => _isShowKeyboard; set { _isShowKeyboard = value; OnPropertyChanged(nameof(IsShowKeyboard)); } }
        /// <summary>
        /// Department used for later pages of a ByDepartment list. SearchProducts takes the first
        /// page's id as an argument and does not write this property, so callers keep the two in
        /// step.
        /// </summary>
        public string DepartmentId { get; set; } = "";
        /// <summary>
        /// Manufacturer id for later pages of a ByManufacturer list. SearchProducts fills the first
        /// page from its own argument.
        /// </summary>
        public string ManufacturerId { get; set; } = "";
        /// <summary>
        /// Vendor id for later pages of a ByVendor list. SearchProducts fills the first page from
        /// its own argument.
        /// </summary>
        public string VendorId { get; set; } = "";
        public string SearchString { get => _searchString; set { _searchString = value; OnPropertyChanged(nameof(SearchString)); } }
        /// <summary>
        /// Like the other command properties, each read builds a new ActionCommand.
        /// </summary>
        public ICommand SelectProductCommand => new ActionCommand(p => SelectProduct(p, true));
        public ICommand AddProductCommand => new ActionCommand(p => AddProduct(p));
        public ProductItem SelectedProduct { get => _selectedProduct; set { _selectedProduct = value; OnPropertyChanged(nameof(SelectedProduct)); } }
        public string[] SearchBys { get => _searchBys; }
        public string SelectedSearchBy { get => _selectedSearchBy; set { _selectedSearchBy = value; OnPropertyChanged(nameof(SelectedSearchBy)); } }
        public bool IsFunctionCategoryList { get => _isFunctionCategoryList; set { _isFunctionCategoryList = value; OnPropertyChanged(nameof(IsFunctionCategoryList)); } }
        public ObservableCollection<ProductItem> Products { get => _products; set { _products = value; OnPropertyChanged(nameof(Products)); } }
        public string ListToggleIcon { get => _listToggleIcon; set { _listToggleIcon = value; OnPropertyChanged(nameof(ListToggleIcon)); } }
        public bool IsProductList { get => _isProductList; set { _isProductList = value; OnPropertyChanged(nameof(IsProductList)); } }
        /// <summary>
        /// -1 means no stock limit is known. ShowProductPopUp sets it from the server stock status,
        /// and AddToCart puts it back to -1 after a successful add.
        /// </summary>
        public decimal MaxQuantity { get; set; } = -1;
        public int SelectedCategory { get => _selectedCategory; set { _selectedCategory = value; OnPropertyChanged(nameof(SelectedCategory)); } }
        public Command<ProductActions> ActionCommand { get => _actionCommand; }
        public int Quantity { get => _quantity; set { _quantity = value; OnPropertyChanged(nameof(Quantity)); } }
        public ProductPopUp ProductPopUp { get => _productPopUp; set { _productPopUp = value; OnPropertyChanged(nameof(ProductPopUp)); } }
        public ProductItem SelectedItem { get => _selectedItem; set { _selectedItem = value; OnPropertyChanged(nameof(SelectedItem)); } }
        public ObservableCollection<FunctionButton> FunctionButtons { get => _functionButtons; set { _functionButtons = value; OnPropertyChanged(nameof(FunctionButtons)); } }

        public ICommand ShowProductPopUpCommand => new ActionCommand(p => ShowProductPopUp(p));
        public ICommand ShowProductInfoPopUpCommand => new ActionCommand(p => ShowProductInfoPopUp(p));
        /// <summary>
        /// The parameter is a quantity, which AddToCart converts to decimal and applies to the
        /// already selected item.
        /// </summary>
        public ICommand AddToCartCommand => new ActionCommand(p => AddToCart(p));
        /// <summary>
        /// The command awaits SearchProducts with its defaults: a name or full-list search that
        /// adds a single exact barcode match to the cart.
        /// </summary>
        public ICommand SearchProductsCommand => new ActionCommand(async p => await SearchProducts());
        public ICommand CalculatorCommand => new ActionCommand(p => Calculator(p));
        /// <summary>
        /// isItem is true here, so the parameter is an ItemId looked up in Products rather than a
        /// quantity. The quantity stays 1.
        /// </summary>
        public ICommand AddToCartItemCommand => new ActionCommand((p) => AddToCart(p, true));
        public ICommand ListToggleCommand => new ActionCommand(p => ListToggle());
        #endregion

        #region public methods
        /// <summary>
        /// Selects the first search mode and wires ActionCommand to PerformAction. All later
        /// loading is triggered from outside.
        /// </summary>
        public ProductViewModel()
        {

            SelectedSearchBy = _searchBys[0];
            _actionCommand = new Command<ProductActions>(PerformAction);
        }
        /// <summary>
        /// The spinner shows only when isSpinner is true. The finally always reports loading as
        /// completed and republishes the bound members, even when the body throws.
        /// </summary>
        public async Task GetDataFromLocal(bool isSpinner = true, bool isError = true)
        {
            if (isSpinner)
            {
                IsSpinnerLoading = true;
            }
            try
            {

            }
            finally
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = false;
                }
                OnLoadingCompleted(true);
                RaiseAllMembers();
            }
        }
        /// <summary>
        /// Reloads the first page of the unfiltered list. It resets paging, shows the new items,
        /// and copies the server data onto stored Realm products. An UnAuthorized response logs
        /// out. Other failures are sent to the error service only when isError is true. The spinner
        /// is cleared in the finally on every path.
        /// </summary>
        public async Task GetDataFromServer(bool isSpinner = true, bool isError = true)
        {
            if (isSpinner)
            {
                IsSpinnerLoading = true;
            }
            try
            {
                // The paging state is reset before the request, so a later LoadMoreProducts
                // continues the All list from page 1.
                currentIndex = 0;
                IsEndedPagination = false;
                CurrentList = ProductList.All;
                List<ProductItem> products = new List<ProductItem>();
                // The location id, page index and batch size are all sent as strings, here page 0
                // with 20 items.
                var productsResult = await DependencyService.Get<IProductService>().GetProducts(GlobalVariables.Instance.Business.Location.LocationId.ToString(), currentIndex.ToString(), batchSize.ToString(), _cancellationTokenSource.Token);
                if (productsResult.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                if (productsResult.Item2.ResponseCode == ResponseCode.Success)
                {
                    products = new List<ProductItem>(productsResult.Item1);
                    // Items with a null or empty image get the default product image before they
                    // are bound.
                    products.Where(x => x.Image == null || x.Image == "").ForEach(x => x.Image = "https://www.store.example/images/default_product.png");
                    // Posted to the main thread, so the Realm writes run after this method has
                    // moved on. Products may be replaced before the stored records change.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        // Only stored products whose ItemSKUId appears in this page are touched.
                        // Each one is overwritten field by field inside a single write
                        // transaction. Server items with no stored record are not added here.
                        _realmDb.All<Product>().ToList().ForEach(async p =>
                        {
                            var newp = products.Where(x => x.ItemSKUId == p.ItemSKUId).FirstOrDefault();
                            if (newp != null)
                            {
                                _realmDb.Write(() =>
                                {
                                    p.ItemSKUId = newp.ItemSKUId;
                                    p.AddedBy = newp.AddedBy;
                                    p.AgeRestriction = newp.AgeRestriction;
                                    p.AllowDiscount = newp.AllowDiscount;
                                    p.AllowNegativeStock = newp.AllowNegativeStock;
                                    p.Barcode = newp.Barcode;
                                    p.CaseQty = newp.CaseQty;
                                    p.CategoryName = newp.CategoryName;
                                    p.CostPrice = newp.CostPrice;
                                    p.DefaultPrice = newp.DefaultPrice;
                                    p.DepartmentName = newp.DepartmentName;
                                    p.Description = newp.Description;
                                    p.DescriptionURL = newp.DescriptionURL;
                                    p.Gender = newp.Gender;
                                    p.Grouping = newp.Grouping;
                                    // The stored image uses IsNullOrWhiteSpace, so whitespace-only
                                    // values also get the default image, not only null or empty
                                    // ones.
                                    p.Image = string.IsNullOrWhiteSpace(newp.Image) ? "https://www.store.example/images/default_product.png" : newp.Image;
                                    p.IsActive = newp.IsActive;
                                    p.IsDefault = newp.IsDefault;
                                    p.IsInclusiveTax = newp.IsInclusiveTax;
                                    p.IsOpnDept = newp.IsOpnDept;
                                    p.IsTaxable = newp.IsTaxable;
                                    p.IsVisible = newp.IsVisible;
                                    p.ItemId = newp.ItemId;
                                    p.DepartmentId = newp.DepartmentId;
                                    p.CategoryId = newp.CategoryId;
                                    p.ItemLocalName = newp.ItemLocalName;
                                    p.ItemName = newp.ItemName;
                                    p.ItemType = newp.ItemType;
                                    // LastEdited is stamped with the local time of this sync, not
                                    // a value from the server.
                                    p.LastEdited = DateTimeOffset.Now;
                                    p.ManufacturerBarcode = newp.ManufacturerBarcode;
                                    p.ManufacturerName = newp.ManufacturerName;
                                    p.Model = newp.Model;
                                    p.Notes = newp.Notes;
                                    p.PartitionKey = newp.PartitionKey;
                                    p.PrintAsQRCodeOnReceipt = newp.PrintAsQRCodeOnReceipt;
                                    p.PrintAsQRCodeOnReciept = newp.PrintAsQRCodeOnReciept;
                                    p.PrintOnInvoice = newp.PrintOnInvoice;
                                    p.ProductCode = newp.ProductCode;
                                    p.Quantity = newp.Quantity;
                                    p.SalePriceA = newp.SalePriceA;
                                    p.SalePriceB = newp.SalePriceB;
                                    p.SalePriceC = newp.SalePriceC;
                                    p.SellQuantity = newp.SellQuantity;
                                    p.ShowNotesWhen = newp.ShowNotesWhen;
                                    p.SkuCode = newp.SkuCode;
                                    p.SkuType = newp.SkuType;
                                    p.SoldAs = newp.SoldAs;
                                    p.Texable = newp.Texable;
                                    p.TrackStock = newp.TrackStock;
                                    p.Unit = newp.Unit;
                                    p.UnitId = newp.UnitId;
                                    p.UOMDescription = newp.UOMDescription;
                                    p.UOMId = newp.UOMId;
                                    p.VendorName = newp.VendorName;
                                    p.VendorPart = newp.VendorPart;
                                    p.WareHouseId = newp.WareHouseId;
                                });
                                // The "default" mode passes the server quantity itself.
                                // RefreshProductCollection passes a change amount with "minus" or
                                // "plus" instead.
                                DependencyService.Get<FunctionViewModel>().RefreshFunctionButton(newp.ItemSKUId, newp.Quantity, "default");
                            }
                        });
                    });

                    // An empty page leaves Products as it is. The return below still skips the
                    // error report.
                    if (products.Any())
                    {
                        // The current icon decides list or grid. Any other icon value leaves
                        // IsProductList unchanged.
                        switch (ListToggleIcon)
                        {
                            case "\uDB80\uDC3B":
                                IsProductList = true;
                                break;
                            case "\uDB81\uDD72":
                                IsProductList = false;
                                break;
                        }
                        Products = new ObservableCollection<ProductItem>(products);
                    }

                    return;

                }

                // Reached only for responses that are neither Success nor UnAuthorized.
                if (isError)
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(productsResult.Item2);
                }

            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = false;
                }
            }
        }
        /// <summary>
        /// Clears IsShowKeyboard, then posts work to the main thread that waits 500 ms and focuses
        /// the entry for the platform. The focus therefore happens after this method has returned.
        /// The finally raises IsShowKeyboard again so bindings see the cleared value.
        /// </summary>
        internal void FocusEntry()
        {
            IsShowKeyboard = false;
            try
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Task.Delay(TimeSpan.FromMilliseconds(500));
                    if (Device.RuntimePlatform == Device.Android)
                    {
                        // The null-conditional call skips focusing if the view has not assigned
                        // this entry.
                        BorderlessEntry2?.Focus();
                    }
                    else
                    {
                        BorderlessEntry1?.Focus();
                    }
                });
            }
            catch (Exception ex)
            {
            }
            finally
            {
                OnPropertyChanged(nameof(IsShowKeyboard));
            }
        }
        /// <summary>
        /// Sets the flag and raises IsShowKeyboard a second time on top of the setter's own notice.
        /// </summary>
        internal void ShowKeyboard()
        {
            IsShowKeyboard = true;
            OnPropertyChanged(nameof(IsShowKeyboard));
        }
        private void SelectProduct(object p, bool v)
        {
        }
        /// <summary>
        /// Puts the category selection back to 0 and switches the panel to the function buttons.
        /// </summary>
        public void FunctionButtonDefault()
        {
            SelectedCategory = 0;

            PerformAction(ProductActions.ShowFunctionButtons);
        }
        /// <summary>
        /// Matches the parameter's text against ItemId and opens the first match through
        /// FunctionViewModel. If no product matches, nothing happens.
        /// </summary>
        private void AddProduct(object p)
        {
            var item = Products.Where(x => x.ItemId == p.ToString()).FirstOrDefault();
            if (item != null)
            {
                DependencyService.Get<FunctionViewModel>().OpenAddProductCommand(item);
                return;
            }
        }
        /// <summary>
        /// Keypad editor for ItemPrice. Each key press starts from ItemPrice.ToString(), applies
        /// the key and parses the result back. A trailing point cannot survive parsing, so the
        /// point is re-added with the first decimal digit. Example: 125, then ".", gives "125." and
        /// parses to 125. Then "4" gives "125" + "." + "4", which is 125.4 with dotCount 1. Then
        /// "7" gives 125.47 with dotCount 2. A further digit is ignored.
        /// </summary>
        private void Calculator(object p)
        {
            var sc = ItemPrice.ToString();
            try
            {
                var str = p as string;
                // A null key throws here. The finally then re-parses the unchanged text, so
                // ItemPrice keeps its value.
                switch (str.ToLower())
                {
                    case "clear":
                        isDot = false;
                        dotCount = 0;
                        sc = "0";
                        break;
                    // Outside decimal mode the last character is removed: 125 becomes 12. In
                    // decimal mode each press removes one decimal digit: 125.47 becomes 125.4,
                    // then "125." parses to 125. A further press only leaves decimal mode, and the
                    // press after that trims again.
                    case "back":
                        if (!isDot)
                        {
                            sc = sc.TrimLastCharacter();
                            break;
                        }
                        if (dotCount != 0)
                        {
                            dotCount--;
                            sc = sc.TrimLastCharacter();
                        }
                        else
                        {
                            isDot = false;
                        }
                        break;
                    // If the text already holds a point, as in "125.4", only isDot is set and
                    // dotCount keeps its count.
                    case ".":
                        isDot = true;
                        if (sc.Contains(str)) break;
                        dotCount = 0;
                        sc = sc + str;
                        break;
                    default:
                        if (!isDot)
                        {
                            sc = sc + str;
                            break;
                        }
                        if (dotCount == 0)
                        {
                            sc = sc + "." + str;
                            dotCount++;
                            break;
                        }
                        if (dotCount == 1)
                        {
                            sc = sc + str;
                            dotCount++;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Text that does not parse gives 0, so ItemPrice falls to 0 in that case.
                decimal.TryParse(sc, out var value);
                ItemPrice = value;
                OnPropertyChanged(nameof(ItemPrice));
            }

        }
        /// <summary>
        /// Adds SelectedItem to the invoice and the cart. When isItem is true, p is an ItemId. When
        /// fromBarcode is true, p is ignored and the caller has already set SelectedItem. Otherwise
        /// p is the quantity. On the way it checks stock, asks for a missing price and confirms age
        /// limits, then builds the invoice line and cart line with the same id. For sales it also
        /// lowers stock locally and on the server. The IsBusy guard makes overlapping calls return
        /// at once.
        /// </summary>
        public async void AddToCart(object p, bool isItem = false, bool fromBarcode = false)
        {
            if (IsBusy) { return; }
            string loc = "";
            var item = new CartItem();
            try
            {
                // IsBusy is set before the first await. A caller that cleared it just before
                // calling, as SearchProducts does, sees the flag taken again as soon as this call
                // reaches its first await.
                IsBusy = true;
                var quantity = decimal.One;
                decimal price = default;
                var currentInvoice = DependencyService.Get<CartViewModel>().CurrentInvoice;
                if (!fromBarcode)
                {
                    if (!isItem)
                    {
                        // Non-numeric text throws. The catch reports it, and the finally still
                        // runs.
                        quantity = Convert.ToDecimal(p.ToString());
                    }
                    else
                    {
                        // If no product has that ItemId, the previous SelectedItem stays and is
                        // the one added.
                        var it = Products.Where(x => x.ItemId == p.ToString()).FirstOrDefault();
                        if (it != null)
                        {
                            SelectedItem = it;
                        }
                    }
                }
                if (SelectedItem != null)
                {
                    // Asks only when stock is tracked, negative stock is not allowed, the invoice
                    // is a sale, and exactly one unit is requested that exceeds the stock on hand.
                    // For example, stock 0 and quantity 1 asks. Answering No refreshes product
                    // stocks and adds nothing.
                    if (SelectedItem.TrackStock && !SelectedItem.AllowNegativeStock && currentInvoice.InvoiceType == TransactionType.Sale && quantity > SelectedItem.Quantity && quantity == decimal.One)
                    {
                        var ans = await DependencyService.Get<IDialogService>().DisplayConfirm("Alert", SelectedItem.ItemName + " is out of stock. Do you still want to add that product?", "Yes", "No");
                        if (!ans)
                        {
                            DependencyService.Get<FunctionViewModel>().PerformAction(FunctionActions.GetProductStocks);
                            return;
                        }

                    }
                    // A sale price of zero opens a price pop-up. A blank or dismissed answer adds
                    // nothing, and the entered text is converted with Convert.ToDecimal.
                    price = SelectedItem.SalePrice;
                    if (price == 0)
                    {
                        var pop = await Application.Current.MainPage.Navigation.ShowPopupAsync(new AddProductPricePopUp());
                        if (string.IsNullOrWhiteSpace(pop?.ToString()))
                        {
                            return;
                        }
                        price = Convert.ToDecimal(pop);
                    }

                    if (SelectedItem != null)
                    {
                        var cartItems = DependencyService.Get<CartViewModel>().CartItems;

                        // The new line id is the count of existing invoice lines plus one. With
                        // three lines, the invoice item and the cart item both get id 4.
                        int lineCount = 0;
                        if (currentInvoice.InvoiceItems.Any())
                            lineCount = currentInvoice.InvoiceItems.Count();

                        // An 18+ item is accepted without asking if either the over-18 or the
                        // over-21 flag is already set. A Yes answer is stored on the invoice, so
                        // later items in the same sale do not ask again.
                        if (SelectedItem.AgeRestriction == AgeRestriction.MustBe18)
                        {
                            if (!(currentInvoice.IsCustomerOver21 || currentInvoice.IsCustomerOver18))
                            {
                                var over18 = await DependencyService.Get<IDialogService>().DisplayConfirm("Alert", "Is Customer over 18?", "Yes", "No");
                                if (!over18)
                                {
                                    return;
                                }
                                else
                                {
                                    currentInvoice.IsCustomerOver18 = true;
                                }

                            }
                        }
                        else if (SelectedItem.AgeRestriction == AgeRestriction.MustBe21)
                        {
                            // A 21+ item checks only the over-21 flag, so an earlier over-18
                            // answer still leads to the over-21 question.
                            if (!currentInvoice.IsCustomerOver21)
                            {
                                var over21 = await DependencyService.Get<IDialogService>().DisplayConfirm("Alert", "Is Customer over 21?", "Yes", "No");
                                if (!over21)
                                {
                                    return;
                                }
                                else
                                {
                                    currentInvoice.IsCustomerOver21 = true;
                                }
                            }

                        }

                        // The note shows only when no earlier non-NoSale line with this SKU is on
                        // the invoice, so it appears for the first line of that SKU. The new line
                        // is added only afterwards, so it is not counted here.
                        if (SelectedItem.ShowNotesWhen && currentInvoice.InvoiceItems.Where(x => x.SKUCode == SelectedItem.SkuCode && x.Type != TransactionType.NoSale).ToList().Count <= 0 && !string.IsNullOrWhiteSpace(SelectedItem.Notes))
                        {
                            await DependencyService.Get<IDialogService>().DisplayAlert("Product Note", SelectedItem.Notes, "Ok");
                        }

                        // Tax is per unit while LinePrice is price times quantity. Example: price
                        // 10, Tax1 8 and quantity 3 give Tax 0.8 and LinePrice 30. Non-taxable
                        // items get 0 for both tax fields.
                        var invoiceItem = new InvoiceItem()
                        {
                            SoldAs = SelectedItem.SoldAs,
                            IsTaxable = SelectedItem.IsTaxable,
                            SellQuantity = SelectedItem.SellQuantity,
                            CaseQty = SelectedItem.CaseQty,
                            ItemName = SelectedItem.ItemName,
                            Image = SelectedItem.Image,
                            TaxRate = SelectedItem.IsTaxable ? Convert.ToDecimal(GlobalVariables.Instance.Business.Location.TaxConfig.Tax1) : 0,
                            LinePrice = price * quantity,
                            SKUCode = SelectedItem.SkuCode,
                            InvoiceNumber = currentInvoice.InvoiceNumber,
                            InvoiceItemId = lineCount + 1,
                            Cost = SelectedItem.CostPrice,
                            Price = price,
                            Qty = quantity,
                            Tax = SelectedItem.IsTaxable ? price * Convert.ToDecimal(GlobalVariables.Instance.Business.Location.TaxConfig.Tax1) / 100 : 0,
                            ItemId = SelectedItem.ItemId,
                            DepartmentId = SelectedItem.DepartmentId,
                            CategoryId = SelectedItem.CategoryId,
                            Type = TransactionType.Sale,
                        };
                        // A printable product note is added once per SKU per invoice, and only
                        // when the note text is not blank.
                        if (SelectedItem.PrintOnInvoice)
                        {
                            if (currentInvoice.ProductNotes.Where(x => x.SKUCode == SelectedItem.SkuCode).FirstOrDefault() == null)
                            {
                                if (!string.IsNullOrWhiteSpace(SelectedItem.Notes))
                                {
                                    currentInvoice.ProductNotes.Add(new ProductNote()
                                    {
                                        ItemName = SelectedItem.ItemName,
                                        Note = SelectedItem.Notes,
                                        SKUCode = SelectedItem.SkuCode
                                    });
                                }
                            }
                        }


                        // The finally turns this spinner off after a 200 ms delay.
                        DependencyService.Get<DashboardViewModel>().IsSpinner = true;

                        // The invoice line is added before the cart item. Both use the same lineCount +
                        // 1 id.
                        currentInvoice.InvoiceItems.Add(invoiceItem);
                        // ItemQuantity copies the stock on hand at the moment of adding, not the
                        // quantity sold.
                        item = new CartItem()
                        {
                            SoldAs = SelectedItem.SoldAs,
                            ItemQuantity = SelectedItem.Quantity,
                            AllowNegativeStock = SelectedItem.AllowNegativeStock,
                            TrackStock = SelectedItem.TrackStock,
                            Cost = SelectedItem.CostPrice,
                            DepartmentId = SelectedItem.DepartmentId,
                            CategoryId = SelectedItem.CategoryId,
                            Image = SelectedItem.Image,
                            ItemId = SelectedItem.ItemId,
                            SKUCode = SelectedItem.SkuCode,
                            CaseQty = SelectedItem.CaseQty,
                            SellQuantity = SelectedItem.SellQuantity,
                            Id = lineCount + 1,
                            IsTaxable = SelectedItem.IsTaxable,
                            ItemImage = SelectedItem.Image,
                            ItemName = SelectedItem.ItemName,
                            Price = price,
                            ItemBarcode = SelectedItem.Barcode,
                            Tax = SelectedItem.IsTaxable ? price * Convert.ToDecimal(GlobalVariables.Instance.Business.Location.TaxConfig.Tax1) / 100 : 0,
                            TaxRate = SelectedItem.IsTaxable ? Convert.ToDecimal(GlobalVariables.Instance.Business.Location.TaxConfig.Tax1) : 0,
                            ItemSKU = SelectedItem.SkuCode,
                            Qty = quantity,
                        };
                        // Order matters: the item is added first, then its line total is computed,
                        // then the whole cart is recalculated.
                        DependencyService.Get<CartViewModel>().AddToCart(item);
                        DependencyService.Get<CartViewModel>().CalculateLineTotal(item);
                        DependencyService.Get<CartViewModel>().PerformAction(CartActions.Calculate);
                        // An empty draft setting means this is the first item of a new draft. The
                        // invoice number is saved and Started is stamped. Later items find the
                        // setting already filled and leave Started alone.
                        var res = await DependencyService.Get<ISettingService>().GetSetting<string>(SettingKey.DraftInvoice);
                        if (string.IsNullOrWhiteSpace(res))
                        {
                            await DependencyService.Get<ISettingService>().SaveSetting(SettingKey.DraftInvoice, currentInvoice.InvoiceNumber);
                            currentInvoice.Started = DateTime.Now;
                        }
                        loc = GlobalVariables.Instance.Business.Location.LocationId.ToString();
                        // Two messages go to the serial port. The second reads name, QTY, units,
                        // then price in currency format. For a case of 12 sold with quantity 2,
                        // the units shown are 24.
                        VTIClient.SendDataOnComPort("Product Added", "");
                        VTIClient.SendDataOnComPort(string.Format("{2} QTY {1}  {0}  ", price.ToString("C"), item.SellQuantity == SellQuantity.Case ? item.CaseQty * quantity : quantity, SelectedItem.ItemName ?? ""), "");
                        // Stock is changed only for sales. The local copy drops at once by the
                        // unit count. The server call and the invoice save run in a task that is
                        // started and not awaited, so AddToCart continues without waiting for
                        // them.
                        if (currentInvoice.InvoiceType == TransactionType.Sale)
                        {
                            RefreshProductCollection(SelectedItem.ItemSKUId, item.SellQuantity == SellQuantity.Case ? item.CaseQty * quantity : quantity, "minus");
                            var obj = Task.Factory.StartNew(async () =>
                            {
                                // The unit count uses the same CaseQty rule as the local
                                // decrement, so the local and server changes match.
                                var stockResult = await DependencyService.Get<IInvoiceService>().MinusQuantity(item.ItemId, item.ItemName, item.Id.ToString(), SelectedItem.SkuCode, loc, item.SellQuantity == SellQuantity.Case ? item.CaseQty * quantity : quantity, currentInvoice.InvoiceNumber, currentInvoice.InvoiceType, _cancellationTokenSource.Token);
                                if (stockResult.Item2.ResponseCode == ResponseCode.UnAuthorized)
                                {
                                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                    return;
                                }
                                // The invoice is saved only after the server has taken the stock
                                // change. A failed stock change shows a toast naming the ItemId,
                                // and the invoice is not saved.
                                if (stockResult.Item2.ResponseCode == ResponseCode.Success)
                                {
                                    var saveResult = await DependencyService.Get<IInvoiceService>().SaveInvoice(currentInvoice, _cancellationTokenSource.Token);
                                    if (saveResult.Item2.ResponseCode == ResponseCode.UnAuthorized)
                                    {
                                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                        return;
                                    }
                                }
                                else
                                {
                                    DependencyService.Get<IToastService>().Show(item.ItemId + " not added. Please try again!");
                                }

                            });
                        }
                        DependencyService.Get<CartViewModel>().PerformAction(CartActions.RaiseAllMembers);
                        // Clears the stock limit from the pop-up and tells the view to close the
                        // product pop-up.
                        MaxQuantity = -1;
                        MessagingCenter.Send<ProductViewModel>(this, "CloseProductPopUp");
                    }
                }

                // Runs after every path that is not a return, including when SelectedItem was null
                // and nothing was added. If the cart has no selection, its first item becomes
                // selected.
                if (DependencyService.Get<CartViewModel>().SelectedItem == null)
                {
                    DependencyService.Get<CartViewModel>().SelectedItem = DependencyService.Get<CartViewModel>().CartItems[0];
                }
            }
            catch (Exception ex)
            {
                // The report joins the exception message, the stored employee id, the serialized
                // cart item, the location and the stack trace. loc is still empty when the failure
                // came before it was set.
                var id = Xamarin.Essentials.Preferences.Get("EmpId", "");
                await DependencyService.Get<IErrorReportingService>().GetError(new Exception((ex.Message ?? "No Message") + "POST TRANS ERROR" + " EMPLOYEEID " + id + " ITEM " + JsonConvert.SerializeObject(item) + " LOC " + loc + JsonConvert.SerializeObject(ex.StackTrace)));

            }
            finally
            {
                // Runs even after the early returns. It refocuses the entry, recalculates the cart
                // and frees IsBusy, then hides the dashboard spinner after 200 ms.
                FocusEntry();
                DependencyService.Get<CartViewModel>().PerformAction(CartActions.Calculate);
                IsBusy = false;
                await Task.Delay(TimeSpan.FromMilliseconds(200));
                DependencyService.Get<DashboardViewModel>().IsSpinner = false;
            }
        }
        /// <summary>
        /// Applies a stock change to both the stored Realm product and the listed ProductItem with
        /// the same ItemSKUId, skipping whichever is missing, and passes the change to the function
        /// buttons. Example: stock 10 with "minus" and 3 gives 7 in both places. Any type other
        /// than "minus" or "plus" changes nothing but still raises Products.
        /// </summary>
        public void RefreshProductCollection(string id, decimal quantity, string type)
        {
            var listedProduct = Products.Where(x => x.ItemSKUId == id).FirstOrDefault();
            var storedProduct = _realmDb.All<Product>().Where(x => x.ItemSKUId == id).FirstOrDefault();
            switch (type)
            {
                case "minus":
                    if (storedProduct != null)
                    {
                        _realmDb.Write(() =>
                        {
                            storedProduct.Quantity = storedProduct.Quantity - quantity;
                        });
                    }
                    if (listedProduct != null)
                    {
                        listedProduct.Quantity -= quantity;
                    }
                    DependencyService.Get<FunctionViewModel>().RefreshFunctionButton(id, quantity, type);
                    break;
                case "plus":
                    if (storedProduct != null)
                    {
                        _realmDb.Write(() =>
                        {
                            storedProduct.Quantity = storedProduct.Quantity + quantity;
                        });
                    }
                    if (listedProduct != null)
                    {
                        listedProduct.Quantity += quantity;
                    }
                    DependencyService.Get<FunctionViewModel>().RefreshFunctionButton(id, quantity, type);
                    break;
            }
            OnPropertyChanged(nameof(Products));
        }
        /// <summary>
        /// Prepares and opens the product pop-up. For stock-limited products it first reads the
        /// stock status, and MaxQuantity becomes the first row's quantity. An empty status sets
        /// MaxQuantity to 0 and does not open the pop-up, and a failed status is reported without
        /// opening it. Products that are not stock-limited keep the current MaxQuantity. A
        /// parameter that is not a ProductItem throws in the cast and is caught. The finally always
        /// hides the dashboard spinner.
        /// </summary>
        private async void ShowProductPopUp(object p)
        {
            try
            {
                var product = (ProductItem)p;
                if (product != null)
                {
                    if (product.TrackStock && !product.AllowNegativeStock)
                    {
                        DependencyService.Get<DashboardViewModel>().IsSpinner = true;
                        var res = await DependencyService.Get<IProductService>().GetStockStatus(product.ItemId, GlobalVariables.Instance.Business.Location.LocationId.ToString(), product.SkuCode, _cancellationTokenSource.Token);
                        if (res.Item2.ResponseCode == ResponseCode.UnAuthorized)
                        {
                            DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                            return;
                        }

                        if (res.Item2.ResponseCode == ResponseCode.Success)
                        {
                            if (res.Item1.Count == 0)
                            {
                                MaxQuantity = 0;
                                return;
                            }
                            else
                            {
                                MaxQuantity = res.Item1.FirstOrDefault().Quantity;
                            }

                        }
                        else
                        {
                            await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                            return;
                        }
                    }
                    // The selection and the quantity text are set before the pop-up is shown.
                    SelectedItem = product;
                    QuantityEntry = "1";
                    DependencyService.Get<IDialogService>().ShowPopUp(ProductPopUp);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                DependencyService.Get<DashboardViewModel>().IsSpinner = false;
            }
        }
        /// <summary>
        /// Sets SelectedItem to the product before asking InventoryViewModel to show product info.
        /// A null parameter does nothing.
        /// </summary>
        private void ShowProductInfoPopUp(object p)
        {

            var product = (ProductItem)p;
            if (product != null)
            {
                SelectedItem = product;
                DependencyService.Get<InventoryViewModel>().PerformAction(InventoryActions.ShowProductInfo);
            }
        }
        /// <summary>
        /// Dispatches view actions. GetDataFromLocal and GetDataFromServer are started without
        /// awaiting, so this method returns before they finish. The search and paging actions are
        /// awaited.
        /// </summary>
        public async void PerformAction(ProductActions obj)
        {
            switch (obj)
            {
                case ProductActions.GetDataFromLocal:
                    GetDataFromLocal();
                    break;
                case ProductActions.SearchFromDashboard:
                    // A name or full-list search that also sends the dashboard message.
                    await SearchProducts(true, isFromDashboard: true);
                    break;
                case ProductActions.GetDataFromServer:
                    GetDataFromServer();
                    break;
                case ProductActions.FocusEntry:
                    FocusEntry();
                    break;
                case ProductActions.SearchProducts:
                    await SearchProducts();
                    break;
                case ProductActions.SearchProductsOnly:
                    // A name or full-list search with adding to the cart turned off, so a single
                    // exact barcode match is only selected.
                    await SearchProducts(false);
                    break;
                case ProductActions.SearchProductByBarcode:
                    // Barcode mode: the search text is looked up as a barcode, and the item found
                    // goes straight to the cart.
                    await SearchProducts(true, true, false);
                    break;
                case ProductActions.ListToggle:
                    ListToggle();
                    break;
                case ProductActions.ShowFunctionButtons:
                    // Shows the function-button panel instead of the product list.
                    // IsFunctionCategoryList is raised again after its setter has already raised
                    // it.
                    IsProductList = false;
                    IsFunctionCategoryList = true;
                    OnPropertyChanged(nameof(IsFunctionCategoryList));
                    break;
                case ProductActions.NotShowFunctionButtons:
                    // Shows the product list instead of the function-button panel.
                    IsProductList = true;
                    IsFunctionCategoryList = false;
                    OnPropertyChanged(nameof(IsFunctionCategoryList));
                    break;
                case ProductActions.LoadMoreProducts:
                    await LoadMoreProducts();
                    break;
            }
        }
        /// <summary>
        /// Appends the next page of whatever list is current. It does nothing once pagination has
        /// ended or for a barcode result. On failure or exception the page index steps back, so the
        /// next call asks for the same page again. The finally clears IsLoading and republishes the
        /// bound members.
        /// </summary>
        private async Task LoadMoreProducts()
        {
            if (IsEndedPagination)
            {
                return;
            }
            if (CurrentList == ProductList.ByBarCode)
            {
                return;
            }
            try
            {

                IsLoading = true;
                // The index moves forward before the request and moves back if the request fails.
                currentIndex += 1;
                Tuple<List<ProductItem>, CustomResponse> res;
                switch (CurrentList)
                {
                    case ProductList.ByDepartment:
                        // Later department pages use the DepartmentId property, not the id the
                        // first search was given.
                        res = await DependencyService.Get<IProductService>().GetProductsByDepartment(DepartmentId, GlobalVariables.Instance.Business.Location.LocationId.ToString(), currentIndex.ToString(), batchSize.ToString(), _cancellationTokenSource.Token);
                        break;
                    case ProductList.ByFilteredVale:
                        // Uses the same lowercased SearchString as the first filtered page. The
                        // filtered-list success path does not clear the search text, so paging can
                        // repeat the request.
                        res = await DependencyService.Get<IProductService>().GetFilteredProducts(SearchString.ToLower(), GlobalVariables.Instance.Business.Location.LocationId.ToString(), currentIndex.ToString(), batchSize.ToString(), _cancellationTokenSource.Token);
                        break;
                    case ProductList.ByManufacturer:
                        res = await DependencyService.Get<IProductService>().GetProductsByManufacturer(ManufacturerId, GlobalVariables.Instance.Business.Location.LocationId.ToString(), currentIndex.ToString(), batchSize.ToString(), _cancellationTokenSource.Token);
                        break;
                    case ProductList.ByVendor:
                        res = await DependencyService.Get<IProductService>().GetProductsByVendor(VendorId, GlobalVariables.Instance.Business.Location.LocationId.ToString(), currentIndex.ToString(), batchSize.ToString(), _cancellationTokenSource.Token);
                        break;
                    case ProductList.All:
                    default:
                        res = await DependencyService.Get<IProductService>().GetProducts(GlobalVariables.Instance.Business.Location.LocationId.ToString(), currentIndex.ToString(), batchSize.ToString(), _cancellationTokenSource.Token);

                        break;
                }
                if (res.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                // Example: index 2 moves to 3, the request fails, and the index goes back to 2.
                if (res.Item2.ResponseCode != ResponseCode.Success)
                {
                    currentIndex -= 1;
                    await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                    return;
                }
                if (res.Item2.ResponseCode == ResponseCode.Success)
                {
                    // An empty page stops paging. The index stays moved forward, but any new
                    // search resets it.
                    if (res.Item1.Count == 0)
                    {
                        IsEndedPagination = true;
                        return;
                    }
                    else
                    {
                        // New items are appended to the existing collection, not replacing it.
                        Products.AddRange(res.Item1);
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            // Unlike GetDataFromServer, only Quantity is copied onto matching
                            // stored products here.
                            _realmDb.All<Product>().ToList().ForEach(async p =>
                            {
                                var newp = res.Item1.Where(x => x.ItemSKUId == p.ItemSKUId).FirstOrDefault();
                                if (newp != null)
                                {
                                    _realmDb.Write(() =>
                                    {
                                        p.Quantity = newp.Quantity;
                                    });
                                    DependencyService.Get<FunctionViewModel>().RefreshFunctionButton(newp.ItemSKUId, newp.Quantity, "default");
                                }
                            });
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception also undoes the forward step of the index.
                currentIndex -= 1;
            }
            finally
            {
                IsLoading = false;
                RaiseAllMembers();
            }
        }
        /// <summary>
        /// Runs one search and fills Products. The arguments pick the branch in this order:
        /// manufacturer, vendor, department, then search text. Text is treated as a name or as a
        /// barcode, and blank text without barcode mode reloads the full list. Each branch resets
        /// paging and records CurrentList for LoadMoreProducts. Products is emptied first, so a
        /// failed search leaves an empty list.
        /// </summary>
        public async Task SearchProducts(bool isAddToCart = true, bool isBarcode = false, bool isDeptSearch = false, string deptId = "", string manId = "", string vendtId = "", bool isInit = false, bool isManSearch = false, bool isVendSearch = false, bool isFromDashboard = false)
        {
            if (IsBusy) { return; }
            bool addingToCart = false;

            try
            {
                Products = new ObservableCollection<ProductItem>();

                // isInit keeps the function buttons showing. Every other search switches to the
                // product list.
                if (isInit)
                {
                    PerformAction(ProductActions.ShowFunctionButtons);
                }
                else
                {
                    PerformAction(ProductActions.NotShowFunctionButtons);
                }

                IsSpinnerLoading = true;
                DependencyService.Get<DashboardViewModel>().IsSpinnerLoading = true;
                IsBusy = true;
                if (isManSearch)
                {
                    currentIndex = 0;
                    IsEndedPagination = false;
                    CurrentList = ProductList.ByManufacturer;

                    // The first page uses the manId argument.
                    var res = await DependencyService.Get<IProductService>().GetProductsByManufacturer(manId, GlobalVariables.Instance.Business.Location.LocationId.ToString(), currentIndex.ToString(), batchSize.ToString(), _cancellationTokenSource.Token);
                    if (res.Item2.ResponseCode == ResponseCode.UnAuthorized)
                    {
                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                        return;
                    }
                    if (res.Item2.ResponseCode == ResponseCode.Success)
                    {
                        switch (ListToggleIcon)
                        {
                            case "\uDB80\uDC3B":
                                IsProductList = true;
                                break;
                            case "\uDB81\uDD72":
                                IsProductList = false;
                                break;
                        }
                        Products = new ObservableCollection<ProductItem>(res.Item1);
                        // Blank images are replaced after the new collection is bound.
                        Products.Where(x => x.Image == null || x.Image == "").ForEach(x => x.Image = "https://www.store.example/images/default_product.png");
                        // As in the other branches, only the stock quantity is copied onto
                        // matching stored products, in work posted to the main thread.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            _realmDb.All<Product>().ToList().ForEach(async p =>
                            {
                                var newp = Products.Where(x => x.ItemSKUId == p.ItemSKUId).FirstOrDefault();
                                if (newp != null)
                                {
                                    _realmDb.Write(() =>
                                    {
                                        p.Quantity = newp.Quantity;
                                    });
                                    DependencyService.Get<FunctionViewModel>().RefreshFunctionButton(newp.ItemSKUId, newp.Quantity, "default");
                                }
                            });
                        });
                        return;

                    }
                    // Any result other than Success or UnAuthorized is reported, and Products
                    // stays empty.
                    await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                }
                else if (isVendSearch)
                {
                    currentIndex = 0;
                    IsEndedPagination = false;
                    CurrentList = ProductList.ByVendor;

                    var res = await DependencyService.Get<IProductService>().GetProductsByVendor(vendtId, GlobalVariables.Instance.Business.Location.LocationId.ToString(), currentIndex.ToString(), batchSize.ToString(), _cancellationTokenSource.Token);
                    if (res.Item2.ResponseCode == ResponseCode.UnAuthorized)
                    {
                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                        return;
                    }
                    if (res.Item2.ResponseCode == ResponseCode.Success)
                    {
                        switch (ListToggleIcon)
                        {
                            case "\uDB80\uDC3B":
                                IsProductList = true;
                                break;
                            case "\uDB81\uDD72":
                                IsProductList = false;
                                break;
                        }
                        Products = new ObservableCollection<ProductItem>(res.Item1);
                        Products.Where(x => x.Image == null || x.Image == "").ForEach(x => x.Image = "https://www.store.example/images/default_product.png");
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            _realmDb.All<Product>().ToList().ForEach(async p =>
                            {
                                var newp = Products.Where(x => x.ItemSKUId == p.ItemSKUId).FirstOrDefault();
                                if (newp != null)
                                {
                                    _realmDb.Write(() =>
                                    {
                                        p.Quantity = newp.Quantity;
                                    });
                                    DependencyService.Get<FunctionViewModel>().RefreshFunctionButton(newp.ItemSKUId, newp.Quantity, "default");
                                }
                            });
                        });
                        return;

                    }
                    await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                }
                else if (isDeptSearch)
                {
                    // Tells the dashboard view about the search before the request is sent.
                    if (isFromDashboard)
                        MessagingCenter.Send<ProductViewModel>(this, "DashLazyView1");
                    currentIndex = 0;
                    IsEndedPagination = false;
                    CurrentList = ProductList.ByDepartment;

                    // The first page uses the deptId argument.
                    var res = await DependencyService.Get<IProductService>().GetProductsByDepartment(deptId, GlobalVariables.Instance.Business.Location.LocationId.ToString(), currentIndex.ToString(), batchSize.ToString(), _cancellationTokenSource.Token);
                    if (res.Item2.ResponseCode == ResponseCode.UnAuthorized)
                    {
                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                        return;
                    }
                    if (res.Item2.ResponseCode == ResponseCode.Success)
                    {
                        switch (ListToggleIcon)
                        {
                            case "\uDB80\uDC3B":
                                IsProductList = true;
                                break;
                            case "\uDB81\uDD72":
                                IsProductList = false;
                                break;
                        }
                        Products = new ObservableCollection<ProductItem>(res.Item1);
                        Products.Where(x => x.Image == null || x.Image == "").ForEach(x => x.Image = "https://www.store.example/images/default_product.png");
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            _realmDb.All<Product>().ToList().ForEach(async p =>
                            {
                                var newp = Products.Where(x => x.ItemSKUId == p.ItemSKUId).FirstOrDefault();
                                if (newp != null)
                                {
                                    _realmDb.Write(() =>
                                    {
                                        p.Quantity = newp.Quantity;
                                    });
                                    DependencyService.Get<FunctionViewModel>().RefreshFunctionButton(newp.ItemSKUId, newp.Quantity, "default");
                                }
                            });
                        });
                        return;

                    }
                    await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                }
                else
                {
                    if (isFromDashboard)
                        MessagingCenter.Send<ProductViewModel>(this, "DashLazyView1");
                    // Blank search text falls through to the else at the end.
                    if (!string.IsNullOrWhiteSpace(SearchString))
                    {
                        if (!isBarcode)
                        {
                            currentIndex = 0;
                            IsEndedPagination = false;
                            CurrentList = ProductList.ByFilteredVale;
                            var res = await DependencyService.Get<IProductService>().GetFilteredProducts(SearchString.ToLower(), GlobalVariables.Instance.Business.Location.LocationId.ToString(), currentIndex.ToString(), batchSize.ToString(), _cancellationTokenSource.Token);
                            if (res.Item2.ResponseCode == ResponseCode.UnAuthorized)
                            {
                                DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                return;
                            }
                            if (res.Item2.ResponseCode == ResponseCode.Success)
                            {
                                // A single result whose Barcode equals the search text is treated
                                // like a scan. It is selected, added to the cart if requested, the
                                // function buttons come back, and the search text is cleared.
                                if (res.Item1.Count == 1 && res.Item1.FirstOrDefault().Barcode == SearchString)
                                {
                                    // IsBusy is cleared first because AddToCart returns at once
                                    // while it is set. addingToCart then keeps the finally from
                                    // clearing the flag that AddToCart has taken.
                                    IsBusy = false;
                                    SelectedItem = res.Item1.FirstOrDefault();
                                    if (string.IsNullOrWhiteSpace(SelectedItem.Image))
                                    {
                                        SelectedItem.Image = "https://www.store.example/images/default_product.png";
                                    }
                                    if (isAddToCart)
                                    {
                                        // fromBarcode makes AddToCart ignore the product passed in
                                        // and use SelectedItem, which was just set.
                                        AddToCart(res.Item1.FirstOrDefault(), fromBarcode: true);
                                        addingToCart = true;
                                    }
                                    PerformAction(ProductActions.ShowFunctionButtons);
                                    SearchString = "";
                                    return;
                                }

                                // No match shows the not-found alert and clears the search text,
                                // leaving Products empty.
                                if (res.Item1.Count == 0)
                                {
                                    await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.INFOALERT, ResourceKey.NOPRODUCTFOUNDALERT, ResourceKey.OKALERT);
                                    SearchString = "";
                                    return;
                                }
                                else
                                {
                                    switch (ListToggleIcon)
                                    {
                                        case "\uDB80\uDC3B":
                                            IsProductList = true;
                                            break;
                                        case "\uDB81\uDD72":
                                            IsProductList = false;
                                            break;
                                    }
                                    Products = new ObservableCollection<ProductItem>(res.Item1);
                                    Products.Where(x => x.Image == null || x.Image == "").ForEach(x => x.Image = "https://www.store.example/images/default_product.png");
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        _realmDb.All<Product>().ToList().ForEach(async p =>
                                        {
                                            var newp = Products.Where(x => x.ItemSKUId == p.ItemSKUId).FirstOrDefault();
                                            if (newp != null)
                                            {
                                                _realmDb.Write(() =>
                                                {
                                                    p.Quantity = newp.Quantity;
                                                });
                                                DependencyService.Get<FunctionViewModel>().RefreshFunctionButton(newp.ItemSKUId, newp.Quantity, "default");
                                            }
                                        });
                                    });
                                    return;
                                }

                            }
                            // A failed filtered search is reported and the search text cleared.
                            await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                            SearchString = "";
                        }
                        else
                        {
                            // A barcode lookup returns one item, not a page, and ByBarCode stops
                            // LoadMoreProducts.
                            currentIndex = 0;
                            IsEndedPagination = false;
                            CurrentList = ProductList.ByBarCode;
                            var res = await DependencyService.Get<IProductService>().GetProductByBarCode(GlobalVariables.Instance.Business.Location.LocationId.ToString(), SearchString, _cancellationTokenSource.Token);
                            if (res.Item2.ResponseCode == ResponseCode.UnAuthorized)
                            {
                                DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                return;
                            }


                            if (res.Item2.ResponseCode == ResponseCode.Success)
                            {
                                IsBusy = false;
                                // The found item is selected but not added to Products, so the
                                // list stays empty in this branch.
                                SelectedItem = res.Item1;
                                if (string.IsNullOrWhiteSpace(SelectedItem.Image))
                                {
                                    SelectedItem.Image = "https://www.store.example/images/default_product.png";
                                }
                                if (isAddToCart)
                                {
                                    AddToCart(res.Item1, fromBarcode: true);
                                    addingToCart = true;
                                }
                                SearchString = "";
                                return;

                            }
                            await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                        }
                    }
                    else
                    {
                        // With blank text and no barcode mode, the full list is reloaded through
                        // GetDataFromServer. Otherwise the user is asked for valid search text.
                        if (!isBarcode && !isManSearch)
                            await GetDataFromServer();
                        else
                            await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.INFOALERT, ResourceKey.ENTERVALIDSEARCHALERT, ResourceKey.OKALERT);
                    }

                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Clears both spinners, republishes the search text and bound members, then
                // releases IsBusy unless a started AddToCart now holds it.
                IsSpinnerLoading = false;
                DependencyService.Get<DashboardViewModel>().IsSpinnerLoading = false;
                OnPropertyChanged(nameof(SearchString));
                RaiseAllMembers();
                if (!addingToCart)
                {
                    IsBusy = false;
                }
            }

        }
        /// <summary>
        /// Sets the calculator price back to zero and raises the change, because the ItemPrice
        /// setter does not.
        /// </summary>
        public void ResetPrice()
        {
            ItemPrice = 0;
            OnPropertyChanged(nameof(ItemPrice));
        }
        /// <summary>
        /// Swaps between the two icon strings and the matching IsProductList value. An icon holding
        /// any other value is left as it is. The finally republishes the bound members either way.
        /// </summary>
        private void ListToggle()
        {
            try
            {
                switch (ListToggleIcon)
                {
                    case "\uDB80\uDC3B":
                        ListToggleIcon = "\uDB81\uDD72";
                        IsProductList = false;
                        break;
                    case "\uDB81\uDD72":
                        ListToggleIcon = "\uDB80\uDC3B";
                        IsProductList = true;
                        break;
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                RaiseAllMembers();

            }
        }
        /// <summary>
        /// Raises the list, selection, layout and category properties together. Callers use it
        /// after bulk changes, where setters alone would not have covered every binding.
        /// </summary>
        private void RaiseAllMembers()
        {
            OnPropertyChanged(nameof(IsFunctionCategoryList));
            OnPropertyChanged(nameof(Products));
            OnPropertyChanged(nameof(SelectedItem));
            OnPropertyChanged(nameof(ListToggleIcon));
            OnPropertyChanged(nameof(IsProductList));
            OnPropertyChanged(nameof(FunctionButtons));
            OnPropertyChanged(nameof(SelectedCategory));
        }
        #endregion
    }
}
