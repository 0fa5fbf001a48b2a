/*
 * Builds the function-button screen from the local Realm database and keeps stored products and
 * product buttons in step with the product service. LoadFunctionButtons reads every
 * FunctionCategory in Order and copies each category and its buttons into FunctionCat and
 * FunctionBut objects for TabVms and Content. It then calls GetProductStocks, which sends the SKUs
 * of AddProduct buttons to IProductService, inserts or overwrites the matching Product records,
 * and refreshes button images and captions. LoadProductsToFunction does the same for one product,
 * and DropFunctionButton copies the dragged button before handing it to SwitchFuncButton. ApplyTax
 * and RemoveTaxCalculateLinePrice strip a cart line's Tax entries before CartViewModel recomputes
 * the line total.
 */
using MethodTimer;
using Newtonsoft.Json;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Services;
using POSCrossApp.Interfaces;
using POSCrossApp.Utilities;
using Realms;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using POSCrossApp.Enums;
using CommonModel.Entities.SaleProcessing;
using POSCrossApp.Extensions;
using System.Collections.Generic;
using CommonModel.Enums;

namespace POSCrossApp.ViewModels
{
    public partial class FunctionViewModel : CrudVMBase
    {
        /// <summary>
        /// Handles a drop onto item, using the DraggedButton property as the source of the drag.
        /// The source is copied into a new FunctionBut and passed with the target to
        /// SwitchFuncButton. No await occurs, so the method completes synchronously. Any exception
        /// from the copy or the swap is caught here and is not passed to the caller.
        /// </summary>
        public async Task DropFunctionButton(FunctionBut item)
        {
            try
            {
                // Stays null when no drag is in progress, which makes the guard below return
                // without swapping.
                FunctionBut draggedButton = null;
                var targetButton = item;
                if (DraggedButton != null)
                {
                    // Copies the dragged button property by property, 16 properties in all, so
                    // SwitchFuncButton receives a separate object carrying the same values. A
                    // property added to FunctionBut later is not copied unless it is also added to
                    // this initializer.
                    draggedButton = new FunctionBut
                    {
                        PartitionKey = DraggedButton.PartitionKey,
                        ActionType = DraggedButton.ActionType,
                        SecondaryText = DraggedButton.SecondaryText,
                        PrimaryText = DraggedButton.PrimaryText,
                        Parameter = DraggedButton.Parameter,
                        ActionTypeKey = DraggedButton.ActionTypeKey,
                        BackgroundColor = DraggedButton.BackgroundColor,
                        BadgeText = DraggedButton.BadgeText,
                        FunctionCategoryId = DraggedButton.FunctionCategoryId,
                        Icon = DraggedButton.Icon,
                        IconColor = DraggedButton.IconColor,
                        Id = DraggedButton.Id,
                        Image = DraggedButton.Image,
                        IsEnabled = DraggedButton.IsEnabled,
                        IsVisible = DraggedButton.IsVisible,
                        Order = DraggedButton.Order
                    };
                }

                // Nothing is swapped when no button is being dragged, when the drop has no target,
                // or when the two references are equal.
                if (draggedButton == null || targetButton == null || draggedButton == targetButton)
                    return;

                // The target is the live item passed in by the caller, while the dragged side is
                // the fresh copy made above.
                SwitchFuncButton(draggedButton, targetButton);
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Rebuilds the tabs from Realm and then refreshes product data. When isSpinner is true,
        /// IsSpinnerLoading is set for the duration of the load. isError is only forwarded to
        /// GetProductStocks, where it chooses between the inline path and the background path.
        /// Exceptions from the load are caught, and the finally block still resets the spinner and
        /// selects a tab.
        /// </summary>
        public async Task LoadFunctionButtons(bool isSpinner = false, bool isError = false)
        {
            try
            {
                // The spinner flag is only raised when requested, and the finally block clears it
                // under the same condition so the two stay paired.
                if (isSpinner)
                    IsSpinnerLoading = true;
                // Both collections are replaced by new empty instances, so each call starts from
                // no tabs. FunctionCategoryMenu is created here but is not filled by this method.
                TabVms = new ObservableCollection<TabViewModel>();
                FunctionCategoryMenu = new ObservableCollection<FunctionCat>();
                // ToList materialises the Realm query before the loop. Categories come out in
                // ascending Order, so the first tab built is the one with the lowest Order.
                foreach (var cat in _realmDb.All<FunctionCategory>().OrderBy(x => x.Order).ToList())
                {
                    var items = new ObservableCollection<FunctionBut>();
                    // cat.Items are Realm objects, and each one is copied into a new FunctionBut.
                    // The view model can then change these copies, as LoadProductsToFunction does
                    // with Image and PrimaryText, without opening a Realm write transaction.
                    foreach (var a in cat.Items)
                    {
                        items.Add(new FunctionBut
                        {
                            PartitionKey = a.PartitionKey,
                            ActionType = a.ActionType,
                            ActionTypeKey = a.ActionTypeKey,
                            BackgroundColor = a.BackgroundColor,
                            BadgeText = a.BadgeText,
                            FunctionCategoryId = a.FunctionCategoryId,
                            Icon = a.Icon,
                            IconColor = a.IconColor,
                            Id = a.Id,
                            Image = a.Image,
                            IsEnabled = a.IsEnabled,
                            IsVisible = a.IsVisible,
                            Order = a.Order,
                            Parameter = a.Parameter,
                            PrimaryText = a.PrimaryText,
                            SecondaryText = a.SecondaryText

                        });
                    }

                    // Each category becomes one TabViewModel that holds its buttons sorted by
                    // Order. IsLoading is true only for the category whose Order equals 1. With
                    // categories ordered 1, 2 and 3, only the first tab starts loading; if no
                    // category has Order 1, no tab does.
                    TabVms.Add(new TabViewModel(new FunctionCat
                    {
                        IsLoading = cat.Order == 1,
                        Icon = cat.Icon,
                        Id = cat.Id,
                        IsEnabled = cat.IsEnabled,
                        IsVisible = cat.IsVisible,
                        Key = cat.Key,
                        Order = cat.Order,
                        Text = cat.Text,
                        TextResourceKey = cat.TextResourceKey

                    }, new ObservableCollection<FunctionBut>(items.OrderBy(x => x.Order))));
                    // Content collects the buttons of every category, each block sorted by Order
                    // and the blocks appended in category order. For example, category A (Order 1)
                    // with buttons ordered 2 and 1, then category B with one button ordered 1,
                    // gives A1, A2, B1. This method does not clear Content before appending.
                    Content.AddRange(items.OrderBy(x => x.Order));
                }

                // Must run after the loop, because GetProductStocks reads TabVms to find the
                // AddProduct buttons whose SKUs it requests.
                await GetProductStocks(isError);
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Runs whether or not loading threw, so the spinner set above is always cleared.
                if (isSpinner)
                    IsSpinnerLoading = false;


                // The completion callback and the property notifications are raised even after a
                // failed load, so bound views refresh with whatever was built.
                OnLoadingCompleted(true);
                RaiseAllMembers();
                // Selects the lowest-Order tab, or null when Realm holds no categories.
                CurrentTabVm = TabVms.FirstOrDefault();
                // Content is raised explicitly because it was filled with AddRange rather than by
                // assigning the property.
                OnPropertyChanged(nameof(Content));
            }
        }

        /// <summary>
        /// Writes one product into Realm, keyed by ItemSKUId, then points every button whose
        /// Parameter equals that SKU at the product's image and name. Both the tab copies and the
        /// Realm button records are updated. There is no await, so all the work runs synchronously
        /// on the calling thread.
        /// </summary>
        public async Task LoadProductsToFunction(POSCrossApp.Models.ProductItem item)
        {
            // Looks up the stored product by SKU. A null result selects the insert branch below,
            // and a match selects the overwrite branch.
            var checkIsExist = _realmDb.All<Product>().FirstOrDefault(x => x.ItemSKUId == item.ItemSKUId);
            // Gathers the button copies shown in the tabs whose Parameter is this SKU. The inner
            // lambda's x is the button, not the tab.
            var tabVmsFunctionButtons = TabVms
                .SelectMany(x => x.Content.Where(x => x.Parameter == item.ItemSKUId).ToList())
                .ToList();

            // Gathers the matching button records stored in Realm. The categories are materialised
            // first, and then their Items are filtered by the same SKU.
            var functionButtons = _realmDb.All<FunctionCategory>().ToList()
                .SelectMany(x => x.Items.Where(x => x.Parameter == item.ItemSKUId).ToList())
                .ToList();

            // The insert path copies every field from the ProductItem. LastEdited is stamped with
            // the current time instead of being copied.
            if (checkIsExist == null)
            {
                // The Add runs inside a Write because Realm only accepts changes inside a write
                // transaction.
                _realmDb.Write(() =>
                {
                    _realmDb.Add(new Product
                    {
                        ItemSKUId = item.ItemSKUId,
                        AddedBy = item.AddedBy,
                        AgeRestriction = item.AgeRestriction,
                        AllowDiscount = item.AllowDiscount,
                        AllowNegativeStock = item.AllowNegativeStock,
                        Barcode = item.Barcode,
                        CaseQty = item.CaseQty,
                        CategoryName = item.CategoryName,
                        CostPrice = item.CostPrice,
                        DefaultPrice = item.DefaultPrice,
                        DepartmentName = item.DepartmentName,
                        Description = item.Description,
                        DescriptionURL = item.DescriptionURL,
                        Gender = item.Gender,
                        Grouping = item.Grouping,
                        Image = string.IsNullOrWhiteSpace(item.Image) ? "https://www.product-images.example/images/default_product.png" : item.Image,
                        IsActive = item.IsActive,
                        IsDefault = item.IsDefault,
                        IsInclusiveTax = item.IsInclusiveTax,
                        IsOpnDept = item.IsOpnDept,
                        IsTaxable = item.IsTaxable,
                        IsVisible = item.IsVisible,
                        ItemId = item.ItemId,
                        DepartmentId = item.DepartmentId,
                        CategoryId = item.CategoryId,
                        ItemLocalName = item.ItemLocalName,
                        ItemName = item.ItemName,
                        ItemType = item.ItemType,
                        LastEdited = DateTimeOffset.Now,
                        ManufacturerBarcode = item.ManufacturerBarcode,
                        ManufacturerName = item.ManufacturerName,
                        Model = item.Model,
                        Notes = item.Notes,
                        PartitionKey = item.PartitionKey,
                        PrintAsQRCodeOnReceipt = item.PrintAsQRCodeOnReceipt,
                        PrintAsQRCodeOnReciept = item.PrintAsQRCodeOnReciept,
                        PrintOnInvoice = item.PrintOnInvoice,
                        ProductCode = item.ProductCode,
                        Quantity = item.Quantity,
                        SalePriceA = item.SalePriceA,
                        SalePriceB = item.SalePriceB,
                        SalePriceC = item.SalePriceC,
                        SellQuantity = item.SellQuantity,
                        ShowNotesWhen = item.ShowNotesWhen,
                        SkuCode = item.SkuCode,
                        SkuType = item.SkuType,
                        SoldAs = item.SoldAs,
                        Texable = item.Texable,
                        TrackStock = item.TrackStock,
                        Unit = item.Unit,
                        UnitId = item.UnitId,
                        UOMDescription = item.UOMDescription,
                        UOMId = item.UOMId,
                        VendorName = item.VendorName,
                        VendorPart = item.VendorPart,
                        WareHouseId = item.WareHouseId
                    },
                    false);
                });
            }
            else
            {
                // The update path overwrites all fields of the stored record in a single
                // transaction. It mirrors the insert field for field, so both paths leave the same
                // values apart from the LastEdited timestamp.
                _realmDb.Write(() =>
                {
                    checkIsExist.ItemSKUId = item.ItemSKUId;
                    checkIsExist.AddedBy = item.AddedBy;
                    checkIsExist.AgeRestriction = item.AgeRestriction;
                    checkIsExist.AllowDiscount = item.AllowDiscount;
                    checkIsExist.AllowNegativeStock = item.AllowNegativeStock;
                    checkIsExist.Barcode = item.Barcode;
                    checkIsExist.CaseQty = item.CaseQty;
                    checkIsExist.CategoryName = item.CategoryName;
                    checkIsExist.CostPrice = item.CostPrice;
                    checkIsExist.DefaultPrice = item.DefaultPrice;
                    checkIsExist.DepartmentName = item.DepartmentName;
                    checkIsExist.Description = item.Description;
                    checkIsExist.DescriptionURL = item.DescriptionURL;
                    checkIsExist.Gender = item.Gender;
                    checkIsExist.Grouping = item.Grouping;
                    // A blank or whitespace-only Image falls back to the default product image.
                    // The insert path and the button updates below apply the same rule, so a
                    // product and its buttons show the same picture.
                    checkIsExist.Image = string.IsNullOrWhiteSpace(item.Image) ? "https://www.product-images.example/images/default_product.png" : item.Image;
                    checkIsExist.IsActive = item.IsActive;
                    checkIsExist.IsDefault = item.IsDefault;
                    checkIsExist.IsInclusiveTax = item.IsInclusiveTax;
                    checkIsExist.IsOpnDept = item.IsOpnDept;
                    checkIsExist.IsTaxable = item.IsTaxable;
                    checkIsExist.IsVisible = item.IsVisible;
                    checkIsExist.ItemId = item.ItemId;
                    checkIsExist.DepartmentId = item.DepartmentId;
                    checkIsExist.CategoryId = item.CategoryId;
                    checkIsExist.ItemLocalName = item.ItemLocalName;
                    checkIsExist.ItemName = item.ItemName;
                    checkIsExist.ItemType = item.ItemType;
                    // LastEdited records the time of this write, not any value supplied by the
                    // caller.
                    checkIsExist.LastEdited = DateTimeOffset.Now;
                    checkIsExist.ManufacturerBarcode = item.ManufacturerBarcode;
                    checkIsExist.ManufacturerName = item.ManufacturerName;
                    checkIsExist.Model = item.Model;
                    checkIsExist.Notes = item.Notes;
                    checkIsExist.PartitionKey = item.PartitionKey;
                    checkIsExist.PrintAsQRCodeOnReceipt = item.PrintAsQRCodeOnReceipt;
                    checkIsExist.PrintAsQRCodeOnReciept = item.PrintAsQRCodeOnReciept;
                    checkIsExist.PrintOnInvoice = item.PrintOnInvoice;
                    checkIsExist.ProductCode = item.ProductCode;
                    checkIsExist.Quantity = item.Quantity;
                    checkIsExist.SalePriceA = item.SalePriceA;
                    checkIsExist.SalePriceB = item.SalePriceB;
                    checkIsExist.SalePriceC = item.SalePriceC;
                    checkIsExist.SellQuantity = item.SellQuantity;
                    checkIsExist.ShowNotesWhen = item.ShowNotesWhen;
                    checkIsExist.SkuCode = item.SkuCode;
                    checkIsExist.SkuType = item.SkuType;
                    checkIsExist.SoldAs = item.SoldAs;
                    checkIsExist.Texable = item.Texable;
                    checkIsExist.TrackStock = item.TrackStock;
                    checkIsExist.Unit = item.Unit;
                    checkIsExist.UnitId = item.UnitId;
                    checkIsExist.UOMDescription = item.UOMDescription;
                    checkIsExist.UOMId = item.UOMId;
                    checkIsExist.VendorName = item.VendorName;
                    checkIsExist.VendorPart = item.VendorPart;
                    checkIsExist.WareHouseId = item.WareHouseId;
                });
            }

            // The tab buttons are plain FunctionBut copies, so they are changed directly without a
            // Realm transaction.
            foreach (var i in tabVmsFunctionButtons)
            {
                // PrimaryText becomes the product name, and Image uses the same default-image
                // fallback as the stored product.
                i.Image = string.IsNullOrWhiteSpace(item.Image) ? "https://www.product-images.example/images/default_product.png" : item.Image;
                i.PrimaryText = item.ItemName;
            }

            // The stored buttons are Realm objects, so each change is wrapped in a Write. This
            // loop opens one transaction per button.
            foreach (var i in functionButtons)
            {
                _realmDb.Write(() =>
                {
                    i.Image = string.IsNullOrWhiteSpace(item.Image) ? "https://www.product-images.example/images/default_product.png" : item.Image;
                    i.PrimaryText = item.ItemName;
                });
            }
        }

        /// <summary>
        /// Fetches current data for every product that a button adds and stores it in Realm. The
        /// SKU list comes from AddProduct buttons that have a non-blank Parameter. When isError is
        /// true, the service is awaited in the caller's context and the Realm writes run inline.
        /// Otherwise the whole fetch runs inside Task.Run, and the Realm work is posted to the main
        /// thread. Exceptions on either path are caught inside the method.
        /// </summary>
        public async Task GetProductStocks(bool isError)
        {
            // The current business supplies the location whose id is sent along with the SKU list.
            var branch = POSCrossApp.Utilities.GlobalVariables.Instance.Business;
            var productNotExisted = new ObservableCollection<FunctionButton>();
            // Receives every product the service returns.
            var productAdded = new ObservableCollection<POSCrossApp.Models.ProductItem>();

            if (isError)
            {
                try
                {
                    // A lazy query over TabVms. Each button's Parameter holds the product SKU,
                    // which is why it is compared to ItemSKUId later. Only AddProduct buttons with
                    // a non-blank Parameter are included.
                    var tabVms = TabVms.SelectMany(x => x.Content.Where(a => a.ActionType == POSCrossApp.Enums.FunctionButtonActionType.AddProduct && !string.IsNullOrWhiteSpace(a.Parameter)));


                    // These ServicePointManager settings are process-wide. They are set before the
                    // request so the HTTP stack uses TLS 1.2 for it.
                    ServicePointManager.Expect100Continue = true;
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    // Sends the SKU list together with the location id as a string, cancellable
                    // through _cancellationTokenSource. Item1 of the result is the list of
                    // returned products, and that list drives every write below.
                    var result = await DependencyService.Get<IProductService>().GetProductBySKUs(new Services.SKUsLoc { SKUCodes = tabVms.Select(x => x.Parameter).ToList(), LocationId = branch.Location.LocationId.ToString() },
                        _cancellationTokenSource.Token);

                    productAdded.AddRange(result.Item1);

                    // A task that is created and then run with RunSynchronously executes its
                    // delegate on the current thread. The Realm inserts and updates are therefore
                    // finished before GetProductStocks returns on this path.
                    new Task(() =>
                    {

                        // Returned products whose SKU is not yet stored. The query is lazy, so it
                        // is evaluated once by Count and again by the loop inside the write.
                        var notExistedProducts = result.Item1.Where(x => !_realmDb.All<Product>().Any(y => y.ItemSKUId == x.ItemSKUId));

                        // The write transaction is only opened when at least one product needs
                        // inserting.
                        if (notExistedProducts.Count() != 0)
                        {
                            _realmDb.Write(() =>
                            {
                                // All new products are inserted in one transaction, using the same
                                // field mapping and default image as LoadProductsToFunction.
                                foreach (var item in notExistedProducts)
                                {
                                    _realmDb.Add(new Product
                                    {
                                        ItemSKUId = item.ItemSKUId,
                                        AddedBy = item.AddedBy,
                                        AgeRestriction = item.AgeRestriction,
                                        AllowDiscount = item.AllowDiscount,
                                        AllowNegativeStock = item.AllowNegativeStock,
                                        Barcode = item.Barcode,
                                        CaseQty = item.CaseQty,
                                        CategoryName = item.CategoryName,
                                        CostPrice = item.CostPrice,
                                        DefaultPrice = item.DefaultPrice,
                                        DepartmentName = item.DepartmentName,
                                        Description = item.Description,
                                        DescriptionURL = item.DescriptionURL,
                                        Gender = item.Gender,
                                        Grouping = item.Grouping,
                                        Image = string.IsNullOrWhiteSpace(item.Image) ? "https://www.product-images.example/images/default_product.png" : item.Image,
                                        IsActive = item.IsActive,
                                        IsDefault = item.IsDefault,
                                        IsInclusiveTax = item.IsInclusiveTax,
                                        IsOpnDept = item.IsOpnDept,
                                        IsTaxable = item.IsTaxable,
                                        IsVisible = item.IsVisible,
                                        ItemId = item.ItemId,
                                        DepartmentId = item.DepartmentId,
                                        CategoryId = item.CategoryId,
                                        ItemLocalName = item.ItemLocalName,
                                        ItemName = item.ItemName,
                                        ItemType = item.ItemType,
                                        LastEdited = DateTimeOffset.Now,
                                        ManufacturerBarcode = item.ManufacturerBarcode,
                                        ManufacturerName = item.ManufacturerName,
                                        Model = item.Model,
                                        Notes = item.Notes,
                                        PartitionKey = item.PartitionKey,
                                        PrintAsQRCodeOnReceipt = item.PrintAsQRCodeOnReceipt,
                                        PrintAsQRCodeOnReciept = item.PrintAsQRCodeOnReciept,
                                        PrintOnInvoice = item.PrintOnInvoice,
                                        ProductCode = item.ProductCode,
                                        Quantity = item.Quantity,
                                        SalePriceA = item.SalePriceA,
                                        SalePriceB = item.SalePriceB,
                                        SalePriceC = item.SalePriceC,
                                        SellQuantity = item.SellQuantity,
                                        ShowNotesWhen = item.ShowNotesWhen,
                                        SkuCode = item.SkuCode,
                                        SkuType = item.SkuType,
                                        SoldAs = item.SoldAs,
                                        Texable = item.Texable,
                                        TrackStock = item.TrackStock,
                                        Unit = item.Unit,
                                        UnitId = item.UnitId,
                                        UOMDescription = item.UOMDescription,
                                        UOMId = item.UOMId,
                                        VendorName = item.VendorName,
                                        VendorPart = item.VendorPart,
                                        WareHouseId = item.WareHouseId
                                    }
                                    , false);
                                }
                            });
                        }


                        // Evaluated after the inserts, so this set covers every returned product
                        // that is now stored, including those just added. Newly inserted records
                        // are therefore written a second time with the same values.
                        var products = result.Item1.Where(x => _realmDb.All<Product>().Any(y => y.ItemSKUId == x.ItemSKUId));
                        _realmDb.Write(() =>
                        {
                            foreach (var item in products)
                            {
                                // A match is found because the filter above admitted only SKUs
                                // already present in Realm.
                                var p = _realmDb.All<Product>().FirstOrDefault(x => x.ItemSKUId == item.ItemSKUId);
                                p.ItemSKUId = item.ItemSKUId;
                                p.AddedBy = item.AddedBy;
                                p.AgeRestriction = item.AgeRestriction;
                                p.AllowDiscount = item.AllowDiscount;
                                p.AllowNegativeStock = item.AllowNegativeStock;
                                p.Barcode = item.Barcode;
                                p.CaseQty = item.CaseQty;
                                p.CategoryName = item.CategoryName;
                                p.CostPrice = item.CostPrice;
                                p.DefaultPrice = item.DefaultPrice;
                                p.DepartmentName = item.DepartmentName;
                                p.Description = item.Description;
                                p.DescriptionURL = item.DescriptionURL;
                                p.Gender = item.Gender;
                                p.Grouping = item.Grouping;
                                // Same default-image fallback as the insert, so a refresh never
                                // clears a stored image to blank.
                                p.Image = string.IsNullOrWhiteSpace(item.Image) ? "https://www.product-images.example/images/default_product.png" : item.Image;
                                p.IsActive = item.IsActive;
                                p.IsDefault = item.IsDefault;
                                p.IsInclusiveTax = item.IsInclusiveTax;
                                p.IsOpnDept = item.IsOpnDept;
                                p.IsTaxable = item.IsTaxable;
                                p.IsVisible = item.IsVisible;
                                p.ItemId = item.ItemId;
                                p.DepartmentId = item.DepartmentId;
                                p.CategoryId = item.CategoryId;
                                p.ItemLocalName = item.ItemLocalName;
                                p.ItemName = item.ItemName;
                                p.ItemType = item.ItemType;
                                p.LastEdited = DateTimeOffset.Now;
                                p.ManufacturerBarcode = item.ManufacturerBarcode;
                                p.ManufacturerName = item.ManufacturerName;
                                p.Model = item.Model;
                                p.Notes = item.Notes;
                                p.PartitionKey = item.PartitionKey;
                                p.PrintAsQRCodeOnReceipt = item.PrintAsQRCodeOnReceipt;
                                p.PrintAsQRCodeOnReciept = item.PrintAsQRCodeOnReciept;
                                p.PrintOnInvoice = item.PrintOnInvoice;
                                p.ProductCode = item.ProductCode;
                                p.Quantity = item.Quantity;
                                p.SalePriceA = item.SalePriceA;
                                p.SalePriceB = item.SalePriceB;
                                p.SalePriceC = item.SalePriceC;
                                p.SellQuantity = item.SellQuantity;
                                p.ShowNotesWhen = item.ShowNotesWhen;
                                p.SkuCode = item.SkuCode;
                                p.SkuType = item.SkuType;
                                p.SoldAs = item.SoldAs;
                                p.Texable = item.Texable;
                                p.TrackStock = item.TrackStock;
                                p.Unit = item.Unit;
                                p.UnitId = item.UnitId;
                                p.UOMDescription = item.UOMDescription;
                                p.UOMId = item.UOMId;
                                p.VendorName = item.VendorName;
                                p.VendorPart = item.VendorPart;
                                p.WareHouseId = item.WareHouseId;
                            }
                        });

                    }).RunSynchronously();
                }
                catch (Exception ex)
                {
                }
            }
            else
            {
                // The non-error path moves the request and the loop below off the calling thread.
                // The outer await still waits for this work to finish, but the main-thread blocks
                // it posts may run later.
                await Task.Run(async () =>
                {
                    try
                    {
                        // Same lazy button selection as the error path. The query is evaluated
                        // here for the request and again later for each product when buttons are
                        // updated.
                        var tabVms = TabVms.SelectMany(x => x.Content.Where(a => a.ActionType == POSCrossApp.Enums.FunctionButtonActionType.AddProduct && !string.IsNullOrWhiteSpace(a.Parameter)));

                        ServicePointManager.Expect100Continue = true;
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                        // Identical request to the error path, sending the SKU list and the
                        // location id.
                        var result = await DependencyService.Get<IProductService>().GetProductBySKUs(new Services.SKUsLoc { SKUCodes = tabVms.Select(x => x.Parameter).ToList(), LocationId = branch.Location.LocationId.ToString() },
                            _cancellationTokenSource.Token);

                        productAdded.AddRange(result.Item1);

                        // Realm access is posted to the main thread instead of running on the
                        // Task.Run worker. BeginInvokeOnMainThread only queues the delegate, so
                        // execution continues to the loop below without waiting for these writes.
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            // Lazy like its counterpart on the error path. It is evaluated on the
                            // main thread when the queued delegate runs.
                            var notExistedProducts = result.Item1.Where(x => !_realmDb.All<Product>().Any(y => y.ItemSKUId == x.ItemSKUId));

                            if(notExistedProducts.Count() != 0)
                            {
                                _realmDb.Write(() =>
                                {
                                    foreach (var item in notExistedProducts)
                                    {
                                        _realmDb.Add(new Product
                                        {
                                            ItemSKUId = item.ItemSKUId,
                                            AddedBy = item.AddedBy,
                                            AgeRestriction = item.AgeRestriction,
                                            AllowDiscount = item.AllowDiscount,
                                            AllowNegativeStock = item.AllowNegativeStock,
                                            Barcode = item.Barcode,
                                            CaseQty = item.CaseQty,
                                            CategoryName = item.CategoryName,
                                            CostPrice = item.CostPrice,
                                            DefaultPrice = item.DefaultPrice,
                                            DepartmentName = item.DepartmentName,
                                            Description = item.Description,
                                            DescriptionURL = item.DescriptionURL,
                                            Gender = item.Gender,
                                            Grouping = item.Grouping,
                                            Image = string.IsNullOrWhiteSpace(item.Image) ? "https://www.product-images.example/images/default_product.png" : item.Image,
                                            IsActive = item.IsActive,
                                            IsDefault = item.IsDefault,
                                            IsInclusiveTax = item.IsInclusiveTax,
                                            IsOpnDept = item.IsOpnDept,
                                            IsTaxable = item.IsTaxable,
                                            IsVisible = item.IsVisible,
                                            ItemId = item.ItemId,
                                            DepartmentId = item.DepartmentId,
                                            CategoryId = item.CategoryId,
                                            ItemLocalName = item.ItemLocalName,
                                            ItemName = item.ItemName,
                                            ItemType = item.ItemType,
                                            LastEdited = DateTimeOffset.Now,
                                            ManufacturerBarcode = item.ManufacturerBarcode,
                                            ManufacturerName = item.ManufacturerName,
                                            Model = item.Model,
                                            Notes = item.Notes,
                                            PartitionKey = item.PartitionKey,
                                            PrintAsQRCodeOnReceipt = item.PrintAsQRCodeOnReceipt,
                                            PrintAsQRCodeOnReciept = item.PrintAsQRCodeOnReciept,
                                            PrintOnInvoice = item.PrintOnInvoice,
                                            ProductCode = item.ProductCode,
                                            Quantity = item.Quantity,
                                            SalePriceA = item.SalePriceA,
                                            SalePriceB = item.SalePriceB,
                                            SalePriceC = item.SalePriceC,
                                            SellQuantity = item.SellQuantity,
                                            ShowNotesWhen = item.ShowNotesWhen,
                                            SkuCode = item.SkuCode,
                                            SkuType = item.SkuType,
                                            SoldAs = item.SoldAs,
                                            Texable = item.Texable,
                                            TrackStock = item.TrackStock,
                                            Unit = item.Unit,
                                            UnitId = item.UnitId,
                                            UOMDescription = item.UOMDescription,
                                            UOMId = item.UOMId,
                                            VendorName = item.VendorName,
                                            VendorPart = item.VendorPart,
                                            WareHouseId = item.WareHouseId
                                        },
                                        false);
                                    }
                                });
                            }

                            // Covers every returned product already stored, including any inserted
                            // just above, and overwrites each one in a single transaction.
                            var products = result.Item1.Where(x => _realmDb.All<Product>().Any(y => y.ItemSKUId == x.ItemSKUId));
                            _realmDb.Write(() =>
                            {
                                foreach (var item in products)
                                {
                                    // A match exists, because the filter admitted only SKUs
                                    // present in Realm.
                                    var p = _realmDb.All<Product>().FirstOrDefault(x => x.ItemSKUId == item.ItemSKUId);
                                    p.ItemSKUId = item.ItemSKUId;
                                    p.AddedBy = item.AddedBy;
                                    p.AgeRestriction = item.AgeRestriction;
                                    p.AllowDiscount = item.AllowDiscount;
                                    p.AllowNegativeStock = item.AllowNegativeStock;
                                    p.Barcode = item.Barcode;
                                    p.CaseQty = item.CaseQty;
                                    p.CategoryName = item.CategoryName;
                                    p.CostPrice = item.CostPrice;
                                    p.DefaultPrice = item.DefaultPrice;
                                    p.DepartmentName = item.DepartmentName;
                                    p.Description = item.Description;
                                    p.DescriptionURL = item.DescriptionURL;
                                    p.Gender = item.Gender;
                                    p.Grouping = item.Grouping;
                                    p.Image = string.IsNullOrWhiteSpace(item.Image) ? "https://www.product-images.example/images/default_product.png" : item.Image;
                                    p.IsActive = item.IsActive;
                                    p.IsDefault = item.IsDefault;
                                    p.IsInclusiveTax = item.IsInclusiveTax;
                                    p.IsOpnDept = item.IsOpnDept;
                                    p.IsTaxable = item.IsTaxable;
                                    p.IsVisible = item.IsVisible;
                                    p.ItemId = item.ItemId;
                                    p.DepartmentId = item.DepartmentId;
                                    p.CategoryId = item.CategoryId;
                                    p.ItemLocalName = item.ItemLocalName;
                                    p.ItemName = item.ItemName;
                                    p.ItemType = item.ItemType;
                                    p.LastEdited = DateTimeOffset.Now;
                                    p.ManufacturerBarcode = item.ManufacturerBarcode;
                                    p.ManufacturerName = item.ManufacturerName;
                                    p.Model = item.Model;
                                    p.Notes = item.Notes;
                                    p.PartitionKey = item.PartitionKey;
                                    p.PrintAsQRCodeOnReceipt = item.PrintAsQRCodeOnReceipt;
                                    p.PrintAsQRCodeOnReciept = item.PrintAsQRCodeOnReciept;
                                    p.PrintOnInvoice = item.PrintOnInvoice;
                                    p.ProductCode = item.ProductCode;
                                    p.Quantity = item.Quantity;
                                    p.SalePriceA = item.SalePriceA;
                                    p.SalePriceB = item.SalePriceB;
                                    p.SalePriceC = item.SalePriceC;
                                    p.SellQuantity = item.SellQuantity;
                                    p.ShowNotesWhen = item.ShowNotesWhen;
                                    p.SkuCode = item.SkuCode;
                                    p.SkuType = item.SkuType;
                                    p.SoldAs = item.SoldAs;
                                    p.Texable = item.Texable;
                                    p.TrackStock = item.TrackStock;
                                    p.Unit = item.Unit;
                                    p.UnitId = item.UnitId;
                                    p.UOMDescription = item.UOMDescription;
                                    p.UOMId = item.UOMId;
                                    p.VendorName = item.VendorName;
                                    p.VendorPart = item.VendorPart;
                                    p.WareHouseId = item.WareHouseId;
                                }
                            });
                        });

                        // For each returned product, refreshes the image and caption of the
                        // buttons that add it.
                        foreach (var item in result.Item1)
                        {
                            if (productNotExisted.Any(x => x.Parameter == item.ItemSKUId))
                            {
                                foreach (var i in productNotExisted)
                                {
                                    _realmDb.Write(() =>
                                    {
                                        i.Image = string.IsNullOrWhiteSpace(item.Image) ? "https://www.product-images.example/images/default_product.png" : item.Image;
                                        i.PrimaryText = item.ItemName;
                                    });

                                    if (!productNotExisted.Contains(i))
                                        productNotExisted.Add(i);
                                }
                            }

                            // Queued per product on the main thread. Buttons are changed only if
                            // the product's SKU is present in Realm when the delegate runs.
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                if (_realmDb.All<Product>().Any(x => x.ItemSKUId == item.ItemSKUId))
                                {
                                    // Re-runs the tab-button query and updates the copies whose
                                    // Parameter equals this SKU. Each change is made inside a
                                    // Write.
                                    foreach (var i in tabVms.Where(x => x.Parameter == item.ItemSKUId))
                                    {
                                        _realmDb.Write(() =>
                                        {
                                            i.Image = string.IsNullOrWhiteSpace(item.Image) ? "https://www.product-images.example/images/default_product.png" : item.Image;
                                            i.PrimaryText = item.ItemName;
                                        });
                                    }

                                    // Updates the stored Realm buttons for the same SKU, one
                                    // transaction per button, with the same image fallback and
                                    // name as above.
                                    foreach (var i in _realmDb.All<FunctionCategory>().ToList().SelectMany(x => x.Items.Where(x => x.Parameter == item.ItemSKUId)))
                                    {
                                        _realmDb.Write(() =>
                                        {
                                            i.Image = string.IsNullOrWhiteSpace(item.Image) ? "https://www.product-images.example/images/default_product.png" : item.Image;
                                            i.PrimaryText = item.ItemName;
                                        });
                                    }
                                }
                            });
                        }
                    }
                    catch(Exception ex)
                    {
                    }
                });
            }
        }

        /// <summary>
        /// Removes every Tax entry from the line and then recalculates its total; entries of
        /// other types stay on the line.
        /// </summary>
        [Time]
        public void RemoveTaxCalculateLinePrice(CartItem q)
        {
            // Tax entries must be removed before CalculateLineTotal, otherwise the removed tax
            // would still be counted in the total.
            q.DiscountTax.RemoveAll(x => x.DiscountTaxType == DiscountTaxType.Tax);
            // The line total is recomputed by the CartViewModel obtained from DependencyService,
            // after the Tax entries have been removed.
            DependencyService.Get<CartViewModel>().CalculateLineTotal(q);
        }

        /// <summary>
        /// Replaces the line's tax with the location's Tax1 rate, marks the line taxable, and
        /// recomputes its total. The tax comes from Price alone, as Price times Tax1 divided by
        /// 100. For Price 10 and Tax1 20, Tax is 2 and TaxRate is 20.
        /// </summary>
        [Time]
        public void ApplyTax(CartItem q)
        {
            // Clears existing Tax entries first, so no Tax entry remains on the line when the new
            // rate is applied. Entries of other types are kept.
            q.DiscountTax.RemoveAll(x => x.DiscountTaxType == DiscountTaxType.Tax);
            // Tax1 is converted to decimal for the division, which keeps the arithmetic in
            // decimal.
            q.Tax = q.Price * Convert.ToDecimal(GlobalVariables.Instance.Business.Location.TaxConfig.Tax1) / 100;
            // TaxRate stores the percentage itself, such as 20, not the fraction 0.2.
            q.TaxRate = Convert.ToDecimal(GlobalVariables.Instance.Business.Location.TaxConfig.Tax1);
            q.IsTaxable = true;

            // Called last, so the total reflects the new Tax, TaxRate and IsTaxable values.
            DependencyService.Get<CartViewModel>().CalculateLineTotal(q);
        }
    }
}
