/*
 * Runs the action bound to a tapped function button on the point-of-sale screen, choosing what to
 * do from the button's ActionType. An empty slot opens a chooser that hands off to Add methods for
 * filling the slot. Configured buttons add products, apply or reset item and invoice discounts and
 * tax, mark a line tax free, return the invoice, repeat a line, open the cash drawer, a link or
 * the customer page, or log out. Several actions edit CartViewModel's CurrentInvoice and CartItems
 * together, recalculate totals, and post a notice to a configured endpoint without waiting for it.
 */
using System;
using System.Threading.Tasks;
using POSCrossApp.Enums;
using POSCrossApp.Extensions;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using Xamarin.Forms.Internals;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using CommonModel.Entities.SaleProcessing;
using System.Linq;
using POSCrossApp.Services;
using CommonModel.Enums;
using System.Collections.Generic;
using POSCrossApp.Utilities;
using Xamarin.Essentials;
using System.Net.Http;
using Realms;
using static POSCrossApp.Extensions.ObservableCollectionExtensions;

namespace POSCrossApp.ViewModels
{
    public partial class FunctionViewModel : CrudVMBase
    {
        /// <summary>
        /// Handles one tap on a function button. Precondition: p is a
        /// POSCrossApp.Models.RealmModels.FunctionBut. The as-cast gives null for anything else,
        /// and the first read of ActionType then throws outside any try block. The selected cart
        /// line is read once at the top, before any await, so each branch works on the line that
        /// was selected when the button was tapped. Branches that end with break reach the final
        /// FocusEntry call, while branches that end with return skip it.
        /// </summary>
        public async Task PerformFunction(object p)
        {
            var viewModel = DependencyService.Get<CartViewModel>();
            var item = viewModel.SelectedItem;
            var functionButton = p as POSCrossApp.Models.RealmModels.FunctionBut;
            // While the button layout is being managed, only an empty slot (ActionType None)
            // reacts. Tapping a configured button in that mode does nothing and does not refocus
            // the entry. Outside manage mode, every button goes on to the switch, whether or not
            // it is empty.
            if (IsManageFunctionButtons && functionButton.ActionType != FunctionButtonActionType.None)
            {
                return;
            }

            switch (functionButton.ActionType)
            {
                // An empty slot: the user picks what kind of button to place in it.
                case FunctionButtonActionType.None:
                    // The tapped slot is copied field by field into a new FunctionButton and
                    // stored in SelectedFunctionButton before the chooser opens. The slot's Id,
                    // Order, category and display values therefore stay on the view model across
                    // the await that follows, where the Add method chosen next can read them.
                    SelectedFunctionButton = new POSCrossApp.Models.RealmModels.FunctionButton()
                    {
                        PartitionKey = functionButton.PartitionKey,
                        ActionType = functionButton.ActionType,
                        SecondaryText = functionButton.SecondaryText,
                        PrimaryText = functionButton.PrimaryText,
                        Parameter = functionButton.Parameter,
                        ActionTypeKey = functionButton.ActionTypeKey,
                        BackgroundColor = functionButton.BackgroundColor,
                        BadgeText = functionButton.BadgeText,
                        FunctionCategoryId = functionButton.FunctionCategoryId,
                        Icon = functionButton.Icon,
                        IconColor = functionButton.IconColor,
                        Id = functionButton.Id,
                        Image = functionButton.Image,
                        IsEnabled = functionButton.IsEnabled,
                        IsVisible = functionButton.IsVisible,
                        Order = functionButton.Order
                    };
                    try
                    {
                        // The pop-up returns the index of the chosen label, and the cases below
                        // are matched by that index. The order of this array and the case numbers
                        // 0 to 10 must be kept in step: inserting a label moves every later choice
                        // onto the wrong handler. An index with no matching case falls through the
                        // switch with no effect. Exceptions thrown within this block are dropped
                        // by its empty catch.
                        var choice = await DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(new string[] { "Add Product", "Add Department", "Add Discount", "Add Tax Free Item", "Add Reset Discounts", "Add Reset Tax Free Items", "Add Customers Page", "Add Return Invoice Button", "Add Link", "Add Repeat Item Button", "Add No Sale Button" });
                        switch (choice)
                        {
                            case 0: // Add Product
                                // If another operation has IsBusy set, the whole method returns
                                // here, so the final FocusEntry does not run.
                                if (IsBusy) return;
                                try
                                {
                                    IsBusy = true;
                                    // BeginInvokeOnMainThread only queues AddProduct on the UI
                                    // thread and returns. The try, catch and finally here
                                    // therefore wrap the queuing step, and IsBusy is cleared as
                                    // soon as the call is queued.
                                    Device.BeginInvokeOnMainThread(() => AddProduct());
                                }
                                catch (Exception e)
                                {
                                }
                                finally
                                {
                                    IsBusy = false;
                                }
                                break;
                            case 1: // Add Department
                                if (IsBusy) return;
                                try
                                {
                                    IsBusy = true;
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        // Runs the same department search as the AddDepartment
                                        // action, taking the tapped slot's Parameter as the
                                        // department id. String interpolation turns a null
                                        // Parameter into an empty string. DepartmentId is set on
                                        // ProductViewModel before SearchProducts is awaited, and
                                        // the id is also passed to the call.
                                        DependencyService.Get<ProductViewModel>().DepartmentId = $"{functionButton.Parameter}";
                                        await DependencyService.Get<ProductViewModel>().SearchProducts(false, false, true, $"{functionButton.Parameter}", "", "", false, false, false, true);
                                    });
                                }
                                catch (Exception e)
                                {
                                }
                                finally
                                {
                                    IsBusy = false;
                                }
                                break;
                            case 2: // Add Discount
                                if (IsBusy) return;
                                try
                                {
                                    IsBusy = true;
                                    // Queued on the UI thread in the same way as the product
                                    // choice; IsBusy covers only the queuing.
                                    Device.BeginInvokeOnMainThread(() => AddDiscount());
                                }
                                catch (Exception e)
                                {
                                }
                                finally
                                {
                                    IsBusy = false;
                                }
                                break;
                            case 3: // Add Tax Free Item
                                // The remaining choices call their Add method directly, without
                                // the IsBusy guard or a main-thread dispatch.
                                AddTaxFreeItem();
                                break;
                            case 4: // Add Reset Discounts
                                AddResetDiscounts();
                                break;
                            case 5: // Add Reset Tax Free Items
                                AddResetTaxFreeItems();
                                break;
                            case 6: // Add Customers Page
                                AddCustomersPage();
                                break;
                            case 7: // Add Return Invoice Button
                                AddReturnInvoice();
                                break;
                            case 8: // Add Link
                                // The link pop-up asks for the title and address of the new button.
                                OpenAddLinkCommand();
                                break;
                            case 9: // Add Repeat Item Button
                                AddRepeatItem();
                                break;
                            case 10: // Add No Sale Button
                                AddNoSale();
                                break;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;
                // Adds the product named by the button's Parameter to the cart. The product is
                // taken from the local Realm store if it is there, and from the product service
                // otherwise.
                case FunctionButtonActionType.AddProduct:
                    try
                    {
                        // The comma split is used only by the server fallback; the local lookup
                        // below compares ItemSKUId with the whole, unsplit Parameter. For a
                        // Parameter of "A1,B2", the local query looks for "A1,B2" and the fallback
                        // requests "A1". A null Parameter throws here and ends the action through
                        // the empty catch, with no message.
                        var productIds = functionButton.Parameter.Split(",", StringSplitOptions.None);
                        // FirstOrDefault gives the first stored Product whose ItemSKUId equals
                        // Parameter, or null when none does. Null sends control to the server
                        // path.
                        var selectedProduct = _realmDb.All<POSCrossApp.Models.RealmModels.Product>().Where(x => x.ItemSKUId == (functionButton.Parameter)).FirstOrDefault();
                        if (selectedProduct != null)
                        {
                            // A new ProductItem is filled from the stored Product and set as
                            // ProductViewModel's SelectedItem. The product reaches the cart only
                            // through ProductViewModel.AddToCart, which is called next with the
                            // string "1".
                            DependencyService.Get<ProductViewModel>().SelectedItem = new ProductItem()
                            {
                                CategoryId = selectedProduct.CategoryId,
                                AddedBy = selectedProduct.AddedBy,
                                AgeRestriction = selectedProduct.AgeRestriction,
                                AllowDiscount = selectedProduct.AllowDiscount,
                                DescriptionURL = selectedProduct.DescriptionURL,
                                Gender = selectedProduct.Gender,
                                Grouping = selectedProduct.Grouping,
                                IsDefault = selectedProduct.IsDefault,
                                IsOpnDept = selectedProduct.IsOpnDept,
                                ItemLocalName = selectedProduct.ItemLocalName,
                                ItemType = selectedProduct.ItemType,
                                Notes = selectedProduct.Notes,
                                PartitionKey = selectedProduct.PartitionKey,
                                PrintAsQRCodeOnReceipt = selectedProduct.PrintAsQRCodeOnReceipt,
                                CaseQty = selectedProduct.CaseQty,
                                PrintAsQRCodeOnReciept = selectedProduct.PrintAsQRCodeOnReciept,
                                PrintOnInvoice = selectedProduct.PrintOnInvoice,
                                ProductCode = selectedProduct.ProductCode,
                                ShowNotesWhen = selectedProduct.ShowNotesWhen,
                                SoldAs = selectedProduct.SoldAs,
                                Texable = selectedProduct.Texable,
                                Unit = selectedProduct.Unit,
                                UnitId = selectedProduct.UnitId,
                                UOMDescription = selectedProduct.UOMDescription,
                                UOMId = selectedProduct.UOMId,
                                VendorPart = selectedProduct.VendorPart,
                                SellQuantity = selectedProduct.SellQuantity,
                                DefaultPrice = selectedProduct.DefaultPrice,
                                SalePriceA = selectedProduct.SalePriceA,
                                SalePriceB = selectedProduct.SalePriceB,
                                SalePriceC = selectedProduct.SalePriceC,
                                IsTaxable = selectedProduct.IsTaxable,
                                VendorName = selectedProduct.VendorName,
                                AllowNegativeStock = selectedProduct.AllowNegativeStock,
                                Barcode = selectedProduct.Barcode,
                                CategoryName = selectedProduct.CategoryName,
                                CostPrice = selectedProduct.CostPrice,
                                DepartmentName = selectedProduct.DepartmentName,
                                Description = selectedProduct.Description,
                                Image = selectedProduct.Image,
                                IsActive = selectedProduct.IsActive,
                                IsInclusiveTax = selectedProduct.IsInclusiveTax,
                                TrackStock = selectedProduct.TrackStock,
                                IsVisible = selectedProduct.IsVisible,
                                ItemId = selectedProduct.ItemId,
                                DepartmentId = selectedProduct.DepartmentId,
                                ItemName = selectedProduct.ItemName,
                                ManufacturerBarcode = selectedProduct.ManufacturerBarcode,
                                ManufacturerName = selectedProduct.ManufacturerName,
                                Model = selectedProduct.Model,
                                Quantity = selectedProduct.Quantity,
                                SkuCode = selectedProduct.SkuCode,
                                SkuType = selectedProduct.SkuType,
                                WareHouseId = selectedProduct.WareHouseId,
                            };
                            DependencyService.Get<ProductViewModel>().AddToCart("1");
                        }
                        else
                        {
                            // Not found locally: only the first comma-separated id is requested,
                            // scoped to the business location and cancellable through the view
                            // model's token source. The result pairs the product list (Item1) with
                            // a response whose ResponseCode decides the path below (Item2).
                            var res1 = await DependencyService.Get<IProductService>().GetProductByProductIds(new Services.ProductIdsLoc()
                            {
                                ProductIds = new List<string>()
                                        {
                                            productIds[0]
                                        },
                                LocationId = $"{GlobalVariables.Instance.Business.Location.LocationId}",
                            }, _cancellationTokenSource.Token);

                            // An unauthorized response opens the log-out flow and returns. Nothing
                            // is added and the entry is not refocused.
                            if (res1.Item2.ResponseCode == ResponseCode.UnAuthorized)
                            {
                                DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                return;
                            }
                            if (res1.Item2.ResponseCode == ResponseCode.Success)
                            {
                                if (res1.Item1 != null)
                                {
                                    // A successful response with an empty list shows a not-found
                                    // alert. A null list gets its own alert in the else branch
                                    // further down.
                                    if (res1.Item1.Count <= 0)
                                    {
                                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Product not found!", "Ok");
                                        return;
                                    }
                                    // Each returned product is flagged IsVisible = false and then
                                    // added to Realm as a ProductItem, all inside one write
                                    // transaction, since Realm accepts Add only within Write. The
                                    // flag is set before Add, so the stored objects carry it.
                                    _realmDb.Write(() =>
                                    {
                                        res1.Item1.ForEach(x => { x.IsVisible = false; _realmDb.Add<ProductItem>(x); });
                                    });
                                    // Only the first returned product is copied into SelectedItem
                                    // and added to the cart, as on the local path. Its IsVisible
                                    // was set to false just above, so the copy carries false as
                                    // well.
                                    DependencyService.Get<ProductViewModel>().SelectedItem = new ProductItem()
                                    {
                                        AddedBy = res1.Item1[0].AddedBy,
                                        AgeRestriction = res1.Item1[0].AgeRestriction,
                                        AllowDiscount = res1.Item1[0].AllowDiscount,
                                        DescriptionURL = res1.Item1[0].DescriptionURL,
                                        Gender = res1.Item1[0].Gender,
                                        Grouping = res1.Item1[0].Grouping,
                                        IsDefault = res1.Item1[0].IsDefault,
                                        IsOpnDept = res1.Item1[0].IsOpnDept,
                                        ItemLocalName = res1.Item1[0].ItemLocalName,
                                        ItemType = res1.Item1[0].ItemType,
                                        Notes = res1.Item1[0].Notes,
                                        PartitionKey = res1.Item1[0].PartitionKey,
                                        PrintAsQRCodeOnReceipt = res1.Item1[0].PrintAsQRCodeOnReceipt,
                                        CaseQty = res1.Item1[0].CaseQty,
                                        PrintAsQRCodeOnReciept = res1.Item1[0].PrintAsQRCodeOnReciept,
                                        PrintOnInvoice = res1.Item1[0].PrintOnInvoice,
                                        ProductCode = res1.Item1[0].ProductCode,
                                        ShowNotesWhen = res1.Item1[0].ShowNotesWhen,
                                        SoldAs = res1.Item1[0].SoldAs,
                                        Texable = res1.Item1[0].Texable,
                                        Unit = res1.Item1[0].Unit,
                                        UnitId = res1.Item1[0].UnitId,
                                        UOMDescription = res1.Item1[0].UOMDescription,
                                        UOMId = res1.Item1[0].UOMId,
                                        VendorPart = res1.Item1[0].VendorPart,
                                        SellQuantity = res1.Item1[0].SellQuantity,
                                        DefaultPrice = res1.Item1[0].DefaultPrice,
                                        SalePriceA = res1.Item1[0].SalePriceA,
                                        SalePriceB = res1.Item1[0].SalePriceB,
                                        SalePriceC = res1.Item1[0].SalePriceC,
                                        IsTaxable = res1.Item1[0].IsTaxable,
                                        VendorName = res1.Item1[0].VendorName,
                                        AllowNegativeStock = res1.Item1[0].AllowNegativeStock,
                                        Barcode = res1.Item1[0].Barcode,
                                        CategoryName = res1.Item1[0].CategoryName,
                                        CostPrice = res1.Item1[0].CostPrice,
                                        DepartmentName = res1.Item1[0].DepartmentName,
                                        Description = res1.Item1[0].Description,
                                        Image = res1.Item1[0].Image,
                                        IsActive = res1.Item1[0].IsActive,
                                        IsInclusiveTax = res1.Item1[0].IsInclusiveTax,
                                        TrackStock = res1.Item1[0].TrackStock,
                                        IsVisible = res1.Item1[0].IsVisible,
                                        ItemId = res1.Item1[0].ItemId,
                                        DepartmentId = res1.Item1[0].DepartmentId,
                                        CategoryId = res1.Item1[0].CategoryId,
                                        ItemName = res1.Item1[0].ItemName,
                                        ManufacturerBarcode = res1.Item1[0].ManufacturerBarcode,
                                        ManufacturerName = res1.Item1[0].ManufacturerName,
                                        Model = res1.Item1[0].Model,
                                        Quantity = res1.Item1[0].Quantity,
                                        SkuCode = res1.Item1[0].SkuCode,
                                        SkuType = res1.Item1[0].SkuType,
                                        WareHouseId = res1.Item1[0].WareHouseId,
                                    };
                                    DependencyService.Get<ProductViewModel>().AddToCart("1");
                                }
                                else
                                {
                                    await DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Product not Found!", "Ok");
                                }
                            }
                            else
                            {
                                // Any response code other than success or unauthorized is passed
                                // to IErrorReportingService.GetError together with the response.
                                await DependencyService.Get<IErrorReportingService>().GetError(res1.Item2);
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;
                // Applies a fixed-amount discount to the selected cart line. Exceptions in this
                // branch end it through the empty catch, with no message.
                case FunctionButtonActionType.ApplyItemDiscountFlat:
                    try
                    {
                        // The register's cash-handling settings must allow item discounts.
                        // Otherwise an alert is shown and the method returns before any lookup.
                        if (GlobalVariables.Instance.Business.Register.CashHandlingConfig.AllowItemDiscount == false)
                        {
                            await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.ALERTALERT, ResourceKey.NOPERMISSIONITEMDISALERT, ResourceKey.OKALERT);
                            return;
                        }
                        // A stored discount is looked up whose Id equals the button's Parameter.
                        var discount = _realmDb.All<POSCrossApp.Models.RealmModels.Discount>().Where(x => x.Id == (functionButton.Parameter)).FirstOrDefault();
                        if (discount == null)
                        {
                            // When no stored discount matches, one is built from the button's own
                            // text and saved, so the next tap finds it by Id. The amount is
                            // SecondaryText with leading and trailing dollar and percent signs
                            // trimmed: "$5.00" becomes "5.00", a Value of 5.00. Convert.ToDecimal
                            // parses with the current culture, and text that does not parse
                            // throws.
                            string amountText = functionButton.SecondaryText.Trim('$', '%');
                            discount = new POSCrossApp.Models.RealmModels.Discount()
                            {
                                DiscountTypeString = "Flat On Specific Item",
                                DiscountTypeKey = (int)CommonModel.Enums.DiscountType.FlatOnSpecificItem,
                                Id = functionButton.Parameter,
                                ValueString = functionButton.SecondaryText,
                                Value = Convert.ToDecimal(amountText),
                                Name = functionButton.PrimaryText,
                                DiscountType = CommonModel.Enums.DiscountType.FlatOnSpecificItem
                            };
                            // The new discount is written in its own Realm transaction before the
                            // cart checks below. It stays stored even when the action then stops
                            // because no line is selected.
                            _realmDb.Write(() =>
                            {
                                _realmDb.Add<POSCrossApp.Models.RealmModels.Discount>(discount);
                            });
                        }
                        // Both a selected line and a non-empty cart are required.
                        if (item == null || viewModel.CartItems.Any() == false)
                        {
                            await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.INFOALERT, ResourceKey.SELECTITEMFIRSTALERT, ResourceKey.OKALERT);
                            return;
                        }
                        var inv = DependencyService.Get<CartViewModel>().CurrentInvoice;
                        // The selected line is located twice: in the invoice by InvoiceItemId, and
                        // in the cart collection by Id. Both copies are edited below, so the
                        // invoice and the cart display carry the same discount. Nothing is edited
                        // when no cart line matches.
                        InvoiceItem itm = inv.InvoiceItems.Where(x => x.InvoiceItemId == (item.InvoiceItemId)).FirstOrDefault();
                        CartItem citem = viewModel.CartItems.Where(x => x.Id == (item.Id)).FirstOrDefault();
                        if (citem != null)
                        {
                            if (discount != null)
                            {
                                // Limits are checked in order. The amount may not exceed the
                                // register's MaxDiscountFlat, and it must be below the line's unit
                                // Price. With a cap of 10 and a unit price of 4, a discount of 5
                                // passes the cap and is refused by the price check.
                                if (discount.Value > GlobalVariables.Instance.Business.Register.CashHandlingConfig.MaxDiscountFlat)
                                {
                                    await DependencyService.Get<IDialogService>().DisplayAlert("Alert!", "Max discount cant exceed from " + POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.CashHandlingConfig.MaxDiscountFlat.ToString("C") + ".", "Ok");
                                    return;
                                }
                                else if (discount.Value >= citem.Price)
                                {
                                    await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.ALERTALERT, ResourceKey.DISNOTAPPLICABLETOITEMALERT, ResourceKey.OKALERT);
                                    return;
                                }
                                // The user must hold the ApplyDiscount right, checked through
                                // UserViewModel.CheckRight. A false result ends the action with no
                                // further message from this method.
                                var showWarningPage = await DependencyService.Get<UserViewModel>().CheckRight(AppRights.ApplyDiscount);
                                if (showWarningPage == false)
                                {
                                    return;
                                }
                                // Earlier discounts on the line are replaced by a single item
                                // discount on both the invoice line and the cart line. Percent is
                                // derived from the invoice line's unit price: a discount of 5 on a
                                // price of 20 gives 100 * (5 / 20) = 25.
                                itm.Discounts = new List<CRSDiscount>();
                                itm.Discounts.Add(new CRSDiscount() { DiscountType = discount.DiscountType, Value = discount.Value, Percent = 100 * (discount.Value / itm.Price), Type = "Item Discount" });

                                citem.Discounts = new List<CRSDiscount>();
                                citem.Discounts.Add(new CRSDiscount() { DiscountType = discount.DiscountType, Value = discount.Value, Percent = 100 * (discount.Value / itm.Price), Type = "Item Discount" });
                                // CalculateLineTotal recomputes the edited cart line, and the
                                // Calculate action then recomputes the cart as a whole. After
                                // that, the invoice object fetched above is assigned back to
                                // CurrentInvoice.
                                DependencyService.Get<CartViewModel>().CalculateLineTotal(citem);
                                DependencyService.Get<CartViewModel>().PerformAction(CartActions.Calculate);
                                DependencyService.Get<CartViewModel>().CurrentInvoice = inv;
                                // The message is the discount's decimal text followed by a dollar
                                // sign. A Value parsed from "$5.00" gives "5.00$ Flat Item
                                // discount applied on " followed by the item name.
                                VTIClient.SendDataOnComPort(discount.Value.ToString() + "$ " + "Flat Item discount applied on " + itm.ItemName, "");
                                // The notice is posted from a background task, and the Task that
                                // StartNew returns is discarded, so the cart update neither waits
                                // for the server nor depends on it. The empty catch drops any HTTP
                                // failure. The URL is the register's CFDQendpoint followed by
                                // Device/ReceiveDiscountInfo, with RegisterId as deviceId. A new
                                // HttpClient is created for each notice, and StringContent sends
                                // the body as text/plain.
                                Task.Factory.StartNew(async () =>
                                {
                                    try
                                    {
                                        // Fire off HTTP POST to our server without awaiting a response
                                        HttpClient lo = new HttpClient();
                                        HttpContent httpContent = new StringContent("{ \"discount\": \"" + "Flat @" + discount.Value.ToString() + "$" + " Item discount applied on " + itm.ItemName + "\" }");
                                        _ = await lo.PostAsync(POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.CashHandlingConfig.CFDQendpoint + "Device/ReceiveDiscountInfo?deviceId=" + POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.RegisterId, httpContent);
                                    }
                                    catch (Exception e1)
                                    {
                                    }
                                });
                                // LinePrice is quantity times unit price minus the flat amount, so
                                // the amount is taken once per line, not once per unit. For
                                // example, price 4, quantity 3 and discount 5 give 12 - 5 = 7. A
                                // negative result is replaced by zero.
                                decimal LineDiscount = citem.Price * citem.Qty - (discount.Value);
                                if (LineDiscount.IsNegative())
                                {
                                    citem.LinePrice = decimal.Zero;
                                }
                                else
                                {
                                    citem.LinePrice = LineDiscount;
                                }
                                // The new entry's id is one more than the number of DiscountTax
                                // entries counted before old discount entries are removed. With
                                // one tax entry and one discount entry, the count is 2, the
                                // discount entry is dropped, and the new entry gets id 3. An empty
                                // list gives id 1.
                                var c = 0;
                                if (citem.DiscountTax.Any())
                                {
                                    c = citem.DiscountTax.Count();
                                }
                                citem.DiscountTax.RemoveAll(x => x.DiscountTaxType == DiscountTaxType.Discount);
                                citem.DiscountTax.Add(new DiscountTax()
                                {
                                    id = c + 1,
                                    Name = discount.Value.ToString("C") + " Discount",
                                    DiscountTaxType = DiscountTaxType.Discount
                                });
                            }
                            else
                            {
                                citem.LinePrice = citem.Price;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;
                // Applies a percentage discount to the selected line. The flow matches the flat
                // item discount, but uses a percentage cap and has no unit-price check. Exceptions
                // end it with no message.
                case FunctionButtonActionType.ApplyItemDiscountPercent:
                    try
                    {
                        if (GlobalVariables.Instance.Business.Register.CashHandlingConfig.AllowItemDiscount == false)
                        {
                            await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.ALERTALERT, ResourceKey.NOPERMISSIONITEMDISALERT, ResourceKey.OKALERT);
                            return;
                        }
                        var discountPercent = _realmDb.All<POSCrossApp.Models.RealmModels.Discount>().Where(x => x.Id == (functionButton.Parameter)).FirstOrDefault();

                        if (discountPercent == null)
                        {
                            // The same trimming as the flat case: "10%" becomes "10", a Value of
                            // 10, read here as a percentage.
                            string amountText = functionButton.SecondaryText.Trim('$', '%');
                            discountPercent = new POSCrossApp.Models.RealmModels.Discount()
                            {
                                Id = functionButton.Parameter,
                                DiscountTypeString = "Percentage On Specific Item",
                                DiscountTypeKey = (int)CommonModel.Enums.DiscountType.PercentageOnSpecificItem,
                                ValueString = functionButton.SecondaryText,
                                Value = Convert.ToDecimal(amountText),
                                Name = functionButton.PrimaryText,
                                DiscountType = CommonModel.Enums.DiscountType.PercentageOnSpecificItem
                            };
                            _realmDb.Write(() =>
                            {
                                _realmDb.Add<POSCrossApp.Models.RealmModels.Discount>(discountPercent);
                            });
                        }
                        if (item == null || viewModel.CartItems.Any() == false)
                        {
                            await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.INFOALERT, ResourceKey.SELECTITEMFIRSTALERT, ResourceKey.OKALERT);
                            return;
                        }
                        var inv = DependencyService.Get<CartViewModel>().CurrentInvoice;
                        InvoiceItem itm = inv.InvoiceItems.Where(x => x.InvoiceItemId == (item.InvoiceItemId)).FirstOrDefault();
                        CartItem citem = viewModel.CartItems.Where(x => x.Id == (item.Id)).FirstOrDefault();
                        if (citem != null)
                        {
                            if (discountPercent != null)
                            {
                                // Only the register's MaxDiscountPer limits the percentage; the
                                // discount is not compared with the line price.
                                if (discountPercent.Value > GlobalVariables.Instance.Business.Register.CashHandlingConfig.MaxDiscountPer)
                                {
                                    await DependencyService.Get<IDialogService>().DisplayAlert("Alert!", "Max discount can't exceed from " + POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.CashHandlingConfig.MaxDiscountPer + "%.", "Ok");
                                    return;
                                }
                                var showWarningPage = await DependencyService.Get<UserViewModel>().CheckRight(AppRights.ApplyDiscount);
                                if (showWarningPage == false)
                                {
                                    return;
                                }
                                itm.Discounts = new List<CRSDiscount>();
                                // Value here is the per-unit amount and Percent keeps the rate. A
                                // price of 20 at 10% gives Value = 20 * (10 / 100) = 2 and Percent
                                // = 10.
                                itm.Discounts.Add(new CRSDiscount() { DiscountType = discountPercent.DiscountType, Percent = discountPercent.Value, Value = itm.Price * (discountPercent.Value / 100), Type = "Item Discount" });

                                citem.Discounts = new List<CRSDiscount>();
                                citem.Discounts.Add(new CRSDiscount() { DiscountType = discountPercent.DiscountType, Percent = discountPercent.Value, Value = itm.Price * (discountPercent.Value / 100), Type = "Item Discount" });
                                DependencyService.Get<CartViewModel>().CalculateLineTotal(citem);
                                DependencyService.Get<CartViewModel>().PerformAction(CartActions.Calculate);
                                DependencyService.Get<CartViewModel>().CurrentInvoice = inv;
                                // The message is the percentage followed by "% Item discount
                                // applied on" and the item name, for example "10% Item discount
                                // applied on" followed by the name.
                                VTIClient.SendDataOnComPort(discountPercent.Value.ToString() + "% " + "Item discount applied on " + itm.ItemName, "");
                                Task.Factory.StartNew(async () =>
                                {
                                    try
                                    {
                                        // Fire off HTTP POST to our server without awaiting a response
                                        HttpClient lo = new HttpClient();
                                        HttpContent httpContent = new StringContent("{ \"discount\": \"" + "Percent @" + discountPercent.Value.ToString() + "%" + " Item discount applied on " + itm.ItemName + "\" }");
                                        _ = await lo.PostAsync(POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.CashHandlingConfig.CFDQendpoint + "Device/ReceiveDiscountInfo?deviceId=" + POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.RegisterId, httpContent);
                                    }
                                    catch (Exception e1)
                                    {
                                    }
                                });
                                // The line discount covers the whole quantity. Price 20, quantity
                                // 2 and 10% give a line discount of 40 * 10 / 100 = 4 and a
                                // LinePrice of 40 - 4 = 36.
                                decimal LineDiscount = citem.Price * citem.Qty * discountPercent.Value / 100;
                                citem.LinePrice = citem.Price * citem.Qty - LineDiscount;
                                var c = 0;
                                if (citem.DiscountTax.Any())
                                {
                                    c = citem.DiscountTax.Count();
                                }
                                citem.DiscountTax.RemoveAll(x => x.DiscountTaxType == DiscountTaxType.Discount);
                                // The id follows the same counting rule as the flat case. The name
                                // shows the rate, for example "10% Discount".
                                citem.DiscountTax.Add(new DiscountTax()
                                {
                                    id = c + 1,
                                    Name = discountPercent.Value.ToString() + "% Discount",
                                    DiscountTaxType = DiscountTaxType.Discount
                                });
                            }
                            else
                            {
                                citem.LinePrice = citem.Price;
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;
                // Applies a fixed amount to the whole invoice. This branch has a finally block
                // that recalculates the cart. The finally runs on every exit from the try,
                // including the early returns after alerts.
                case FunctionButtonActionType.ApplyWholeDiscountFlat:
                    try
                    {
                        // Invoice-level discounts need AllowInvoiceDiscount in the register's
                        // cash-handling settings; item-level permission does not apply here.
                        if (GlobalVariables.Instance.Business.Register.CashHandlingConfig.AllowInvoiceDiscount == false)
                        {
                            await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.ALERTALERT, ResourceKey.NOPERMISSIONINVDISALERT, ResourceKey.OKALERT);
                            return;
                        }
                        var inv = DependencyService.Get<CartViewModel>().CurrentInvoice;
                        var discount = _realmDb.All<POSCrossApp.Models.RealmModels.Discount>().Where(x => x.Id == (functionButton.Parameter)).FirstOrDefault();

                        if (discount == null)
                        {
                            string amountText = functionButton.SecondaryText.Trim('$', '%');
                            discount = new POSCrossApp.Models.RealmModels.Discount()
                            {
                                Id = functionButton.Parameter,
                                DiscountTypeString = "Flat On Whole Sale",
                                DiscountTypeKey = (int)CommonModel.Enums.DiscountType.FlatOnWholeSale,
                                ValueString = functionButton.SecondaryText,
                                Value = Convert.ToDecimal(amountText),
                                Name = functionButton.PrimaryText,
                                DiscountType = CommonModel.Enums.DiscountType.FlatOnWholeSale
                            };
                            _realmDb.Write(() =>
                            {
                                _realmDb.Add<POSCrossApp.Models.RealmModels.Discount>(discount);
                            });
                        }
                        if (discount != null)
                        {
                            if (discount.Value > GlobalVariables.Instance.Business.Register.CashHandlingConfig.MaxDiscountFlat)
                            {
                                await DependencyService.Get<IDialogService>().DisplayAlert("Alert!", "Max discount can't exceed from " + POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.CashHandlingConfig.MaxDiscountFlat.ToString("C") + ".", "Ok");
                                return;
                            }
                            // The amount must be below the sum of LinePrice over lines of type
                            // Sale; lines of other types do not count. With sale lines of 7 and 3,
                            // the total is 10, so 9.99 is accepted if it is within the cap, and 10
                            // is refused.
                            if (discount.Value >= inv.InvoiceItems.Where(x => x.Type == CommonModel.Enums.TransactionType.Sale).Sum(x => x.LinePrice))
                            {
                                await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.ALERTALERT, ResourceKey.DISNOTAPPLICABLETOINVALERT, ResourceKey.OKALERT);
                                return;
                            }
                            var showWarningPage = await DependencyService.Get<UserViewModel>().CheckRight(AppRights.ApplyDiscount);
                            if (showWarningPage == false)
                            {
                                return;
                            }
                            // Only one invoice discount is kept, because the list is replaced. The
                            // entry carries Value; no Percent is set here.
                            inv.Discounts = new List<CRSDiscount>();
                            inv.Discounts.Add(new CRSDiscount() { DiscountType = discount.DiscountType, Value = discount.Value, Type = "Invoice Discount" });
                            // ToString("C") uses the current culture's currency format. The amount
                            // appears twice in the message, once with the currency symbol and once
                            // as a plain decimal.
                            VTIClient.SendDataOnComPort("Flat " + discount.Value.ToString("C") + " Item discount applied on " + discount.Value.ToString(), "");
                            DependencyService.Get<CartViewModel>().CurrentInvoice = inv;
                            Task.Factory.StartNew(async () =>
                            {
                                try
                                {
                                    // Fire off HTTP POST to our server without awaiting a response
                                    HttpClient lo = new HttpClient();
                                    HttpContent httpContent = new StringContent("{ \"discount\": \"" + "Flat @" + discount.Value.ToString() + "$" + " Item discount applied\" }");
                                    _ = await lo.PostAsync(POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.CashHandlingConfig.CFDQendpoint + "Device/ReceiveDiscountInfo?deviceId=" + POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.RegisterId, httpContent);
                                }
                                catch (Exception e1)
                                {
                                }
                            });
                        }
                    }
                    catch (Exception exc)
                    {
                        // An exception in this branch is shown to the user with its message and a
                        // prompt to try again.
                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert", exc.Message + ", Please try again", "Ok");
                    }
                    finally
                    {
                        // Runs whether the try returned, threw or completed. The cart totals are
                        // therefore recomputed even when an alert stopped the action.
                        viewModel.PerformAction(CartActions.Calculate);
                    }
                    break;
                // Applies a percentage to the whole invoice, capped by MaxDiscountPer; the rate is
                // not compared with the invoice total.
                case FunctionButtonActionType.ApplyWholeDiscountPercent:
                    try
                    {
                        if (GlobalVariables.Instance.Business.Register.CashHandlingConfig.AllowInvoiceDiscount == false)
                        {
                            await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.ALERTALERT, ResourceKey.NOPERMISSIONINVDISALERT, ResourceKey.OKALERT);
                            return;
                        }
                        var inv = DependencyService.Get<CartViewModel>().CurrentInvoice;
                        var discount = _realmDb.All<POSCrossApp.Models.RealmModels.Discount>().Where(x => x.Id == (functionButton.Parameter)).FirstOrDefault();

                        if (discount == null)
                        {
                            // The same trimming and parsing as the other discount actions. The new
                            // discount is saved under the button's Parameter before the cap and
                            // rights checks run.
                            string amountText = functionButton.SecondaryText.Trim('$', '%');
                            discount = new POSCrossApp.Models.RealmModels.Discount()
                            {
                                Id = functionButton.Parameter,
                                DiscountTypeString = "Percentage On Whole Sale",
                                DiscountTypeKey = (int)CommonModel.Enums.DiscountType.PercentageOnWholeSale,
                                ValueString = functionButton.SecondaryText,
                                Value = Convert.ToDecimal(amountText),
                                Name = functionButton.PrimaryText,
                                DiscountType = CommonModel.Enums.DiscountType.PercentageOnWholeSale
                            };
                            _realmDb.Write(() =>
                            {
                                _realmDb.Add<POSCrossApp.Models.RealmModels.Discount>(discount);
                            });
                        }
                        if (discount != null)
                        {
                            if (discount.Value > GlobalVariables.Instance.Business.Register.CashHandlingConfig.MaxDiscountPer)
                            {
                                await DependencyService.Get<IDialogService>().DisplayAlert("Alert!", "Max discount can't exceed from " + POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.CashHandlingConfig.MaxDiscountPer + "%.", "Ok");
                                return;
                            }
                            var showWarningPage = await DependencyService.Get<UserViewModel>().CheckRight(AppRights.ApplyDiscount);
                            if (showWarningPage == false)
                            {
                                return;
                            }
                            inv.Discounts = new List<CRSDiscount>();
                            // The invoice discount carries Percent only; no amount is set here.
                            inv.Discounts.Add(new CRSDiscount() { DiscountType = discount.DiscountType, Percent = discount.Value, Type = "Invoice Discount" });
                            DependencyService.Get<CartViewModel>().CurrentInvoice = inv;
                            // For a rate of 10, the message is "10% Invoice discount applied".
                            VTIClient.SendDataOnComPort(discount.Value + "% Invoice discount applied", "");
                            Task.Factory.StartNew(async () =>
                            {
                                try
                                {
                                    // Fire off HTTP POST to our server without awaiting a response
                                    HttpClient lo = new HttpClient();
                                    HttpContent httpContent = new StringContent("{ \"discount\": \"" + "Percent @" + discount.Value.ToString() + "%" + " Invoice discount applied\" }");
                                    _ = await lo.PostAsync(POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.CashHandlingConfig.CFDQendpoint + "Device/ReceiveDiscountInfo?deviceId=" + POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.RegisterId, httpContent);
                                }
                                catch (Exception e1)
                                {
                                }
                            });
                        }
                    }
                    catch (Exception exc)
                    {
                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert", exc.Message + ", Please try again", "Ok");
                    }
                    finally
                    {
                        viewModel.PerformAction(CartActions.Calculate);
                    }
                    break;
                // Loads the department whose id is the button's Parameter: DepartmentId is set on
                // ProductViewModel, then SearchProducts is awaited. Failures are dropped, and the
                // cart is recalculated in the finally block.
                case FunctionButtonActionType.AddDepartment:
                    try
                    {
                        var depId = functionButton.Parameter;
                        DependencyService.Get<ProductViewModel>().DepartmentId = depId;
                        await DependencyService.Get<ProductViewModel>().SearchProducts(false, false, true, depId, "", "", false, false, false, true);
                    }
                    catch (Exception exception)
                    {
                    }
                    finally
                    {
                        viewModel.PerformAction(CartActions.Calculate);
                    }
                    break;
                case FunctionButtonActionType.ResetDiscounts:
                    try
                    {
                        // Resetting discounts requires the ResetDiscount right.
                        var showWarningPage = await DependencyService.Get<UserViewModel>().CheckRight(AppRights.ResetDiscount);
                        if (showWarningPage == false)
                        {
                            return;
                        }
                        // Clears every discount in the current invoice. This covers the invoice's
                        // own Discount and Discounts, then the Discount and Discounts of each
                        // invoice line and each cart line. Cart lines also lose their DiscountTax
                        // entries of type Discount while keeping tax entries. Each line total is
                        // recomputed before the cart-wide Calculate.
                        var inv = viewModel.CurrentInvoice;
                        inv.Discount = 0;
                        inv.Discounts = new List<CRSDiscount>();
                        inv.InvoiceItems.ForEach(x => x.Discounts = new List<CRSDiscount>());
                        inv.InvoiceItems.ForEach(x => x.Discount = 0);
                        viewModel.CartItems.ForEach(x => x.Discount = 0);
                        viewModel.CartItems.ForEach(x => x.Discounts = new List<CRSDiscount>());
                        viewModel.CartItems.ForEach(q => { q.DiscountTax.RemoveAll(x => x.DiscountTaxType == DiscountTaxType.Discount); DependencyService.Get<CartViewModel>().CalculateLineTotal(q); });
                        DependencyService.Get<CartViewModel>().PerformAction(CartActions.Calculate);
                        DependencyService.Get<CartViewModel>().CurrentInvoice = inv;
                        // The message and the server notice are both sent after the totals are
                        // recomputed.
                        VTIClient.SendDataOnComPort("Discount Reset on Ticket", "");
                        Task.Factory.StartNew(async () =>
                        {
                            try
                            {
                                // Fire off HTTP POST to our server without awaiting a response
                                HttpClient lo = new HttpClient();
                                HttpContent httpContent = new StringContent("{ \"discount\": \"" + "Discounts Reset on Ticket" + "\" }");
                                _ = await lo.PostAsync(POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.CashHandlingConfig.CFDQendpoint + "Device/ReceiveDiscountInfo?deviceId=" + POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.RegisterId, httpContent);
                            }
                            catch (Exception e1)
                            {
                            }
                        });
                    }
                    catch (Exception exc)
                    {
                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert", exc.Message + ", Please try again", "Ok");
                    }
                    finally
                    {
                        viewModel.PerformAction(CartActions.Calculate);
                    }
                    break;
                case FunctionButtonActionType.ResetTax:
                    try
                    {
                        // Restoring tax requires the ResetTaxFree right.
                        var showWarningPage = await DependencyService.Get<UserViewModel>().CheckRight(AppRights.ResetTaxFree);
                        if (showWarningPage == false)
                        {
                            return;
                        }
                        var inv = viewModel.CurrentInvoice;
                        // Lines marked not taxable are made taxable again at the location's Tax1
                        // rate, converted to decimal. Tax is a per-unit amount: a price of 10 at a
                        // Tax1 of 8.25 gives 10 * 8.25 / 100 = 0.825. Lines that were already
                        // taxable are left untouched.
                        inv.InvoiceItems.Where(x => x.IsTaxable == false).ForEach(x => { x.Tax = x.Price * Convert.ToDecimal(GlobalVariables.Instance.Business.Location.TaxConfig.Tax1) / 100; x.TaxRate = Convert.ToDecimal(GlobalVariables.Instance.Business.Location.TaxConfig.Tax1); x.IsTaxable = true;});
                        // Cart lines get the same change and lose their DiscountTax entries of
                        // type Tax, so the "Tax Free Item" marker disappears from the line.
                        viewModel.CartItems.Where(x => x.IsTaxable == false).ForEach(q => { q.DiscountTax.RemoveAll(x => x.DiscountTaxType == DiscountTaxType.Tax); q.Tax = q.Price * Convert.ToDecimal(GlobalVariables.Instance.Business.Location.TaxConfig.Tax1) / 100; q.TaxRate = Convert.ToDecimal(GlobalVariables.Instance.Business.Location.TaxConfig.Tax1); q.IsTaxable = true; DependencyService.Get<CartViewModel>().CalculateLineTotal(q); });
                        // Every cart line is recomputed afterwards, including lines that were
                        // already taxable.
                        viewModel.CartItems.ForEach(x => DependencyService.Get<CartViewModel>().CalculateLineTotal(x));
                        DependencyService.Get<CartViewModel>().PerformAction(CartActions.Calculate);
                        DependencyService.Get<CartViewModel>().CurrentInvoice = inv;
                        // This action sends no VTIClient message, only the server notice.
                        Task.Factory.StartNew(async () =>
                        {
                            try
                            {
                                // Fire off HTTP POST to our server without awaiting a response
                                HttpClient lo = new HttpClient();
                                HttpContent httpContent = new StringContent("{ \"discount\": \"" + "Taxes reset" + "\" }");
                                _ = await lo.PostAsync(POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.CashHandlingConfig.CFDQendpoint + "Device/ReceiveDiscountInfo?deviceId=" + POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.RegisterId, httpContent);
                            }
                            catch (Exception e1)
                            {
                            }
                        });
                    }
                    catch (Exception exc)
                    {
                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert", exc.Message + ", Please try again", "Ok");
                    }
                    finally
                    {
                        viewModel.PerformAction(CartActions.Calculate);
                    }
                    break;
                case FunctionButtonActionType.TaxFreeItem:
                    try
                    {
                        // A selected line is required; unlike the discount actions, the cart
                        // itself is not checked for being empty.
                        if (item == null)
                        {
                            await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.INFOALERT, ResourceKey.SELECTITEMFIRSTALERT, ResourceKey.OKALERT);
                            return;
                        }
                        // Marking a line tax free requires the ApplyTaxFree right.
                        var showWarningPage = await DependencyService.Get<UserViewModel>().CheckRight(AppRights.ApplyTaxFree);
                        if (showWarningPage == false)
                        {
                            return;
                        }
                        var inv = viewModel.CurrentInvoice;
                        // The matching invoice line is looked up again for each property. If none
                        // matches, FirstOrDefault gives null, the first assignment throws, and the
                        // catch below shows the exception's message.
                        inv.InvoiceItems.Where(x => x.InvoiceItemId == (item.InvoiceItemId)).FirstOrDefault().IsTaxable = false;
                        inv.InvoiceItems.Where(x => x.InvoiceItemId == (item.InvoiceItemId)).FirstOrDefault().Tax = decimal.Zero;
                        inv.InvoiceItems.Where(x => x.InvoiceItemId == (item.InvoiceItemId)).FirstOrDefault().TaxRate = decimal.Zero;
                        CartItem cartItem = viewModel.CartItems.Where(x => x.Id == (item.Id)).FirstOrDefault();
                        cartItem.Tax = decimal.Zero;
                        cartItem.TaxRate = decimal.Zero;
                        // Tax entries are removed before counting, so the new "Tax Free Item"
                        // entry's id is based on the entries left. With one discount entry
                        // remaining, the new entry gets id 2.
                        cartItem.DiscountTax.RemoveAll(x => x.DiscountTaxType == DiscountTaxType.Tax);
                        var c = 0;
                        if (cartItem.DiscountTax.Any())
                        {
                            c = cartItem.DiscountTax.Count();
                        }
                        cartItem.DiscountTax.Add(new DiscountTax()
                        {
                            id = c + 1,
                            Name = "Tax Free Item",
                            DiscountTaxType = DiscountTaxType.Tax
                        });
                        cartItem.Tax = decimal.Zero;
                        cartItem.IsTaxable = false;
                        // The line total is recomputed before the cart total, so the cart sums the
                        // line without tax.
                        DependencyService.Get<CartViewModel>().CalculateLineTotal(cartItem);
                        DependencyService.Get<CartViewModel>().PerformAction(CartActions.Calculate);
                        if (cartItem != null)
                        {
                            DependencyService.Get<CartViewModel>().CurrentInvoice = inv;
                            // The message is "Item marked tax free  " followed by the item name,
                            // read from the invoice line.
                            VTIClient.SendDataOnComPort("Item marked tax free  " + inv.InvoiceItems.Where(x => x.InvoiceItemId == (item.InvoiceItemId)).FirstOrDefault().ItemName, "");
                            Task.Factory.StartNew(async () =>
                            {
                                try
                                {
                                    // Fire off HTTP POST to our server without awaiting a response
                                    HttpClient lo = new HttpClient();
                                    HttpContent httpContent = new StringContent("{ \"discount\": \"" + "Item marked tax free" + "\" }");
                                    _ = await lo.PostAsync(POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.CashHandlingConfig.CFDQendpoint + "Device/ReceiveDiscountInfo?deviceId=" + POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.RegisterId, httpContent);
                                }
                                catch (Exception e1)
                                {
                                }
                            });
                        }
                    }
                    catch (Exception exc)
                    {
                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert", exc.Message + ", Please try again", "Ok");
                    }
                    finally
                    {
                        viewModel.PerformAction(CartActions.Calculate);
                    }
                    break;
                case FunctionButtonActionType.NoSale:
                    // The cash drawer is opened through the printing service for the printer type
                    // of the register's default printer. A "No Sale!" alert follows.
                    DependencyService.Get<IPrintingService>().OpenCashDrawer(GlobalVariables.Instance.Business.Register.DefaultPrinter.PrinterType);
                    await DependencyService.Get<IDialogService>().DisplayAlert("Alert", "No Sale!", "Ok");
                    break;
                case FunctionButtonActionType.ShowCustomersPage:
                    // The navigation below is awaited. IsBusy stays set until the NavigateModal
                    // task completes, and a second tap in that time returns at once.
                    if (IsBusy)
                        return;
                    try
                    {
                        IsBusy = true;
                        await _navigationService.NavigateModal(AppPages.SelectCustomerModel);
                    }
                    catch (Exception e) { }
                    finally
                    {
                        IsBusy = false;
                    }
                    break;
                // Turns the current sale into a return. An invoice that is already of type Return
                // is left as it is.
                case FunctionButtonActionType.ReturnInvoice:
                    try
                    {
                        var inv = DependencyService.Get<CartViewModel>().CurrentInvoice;
                        if (inv.InvoiceType == CommonModel.Enums.TransactionType.Return)
                        {
                            return;
                        }
                        // Returning an invoice requires the ReturnInvoice right.
                        var showWarningPage = await DependencyService.Get<UserViewModel>().CheckRight(AppRights.ReturnInvoice);
                        if (showWarningPage == false)
                        {
                            return;
                        }
                        // The dashboard spinner is shown for the rest of the action. The finally
                        // block hides it on every exit, including the early returns.
                        DependencyService.Get<DashboardViewModel>().IsSpinner = true;
                        // The tenders are copied to a list, and the loop awaits one transaction
                        // per electronic tender. A tender counts as electronic when
                        // ElectronicTenders holds an entry with the same Id. ProcessTransaction is
                        // called with CashType.Any, and the first false result stops the return
                        // before any stock call is made.
                        var tender = inv.Tenders.ToList();
                        foreach (var tnd in tender)
                        {
                            var electronicTender = inv.ElectronicTenders.Where(x => x.Id == tnd.Id).FirstOrDefault();
                            if (electronicTender != null)
                            {
                                var response = await DependencyService.Get<CheckOutViewModel>().ProcessTransaction(CashType.Any, tnd, electronicTender);
                                if (response == false)
                                {
                                    return;
                                }
                            }
                        }
                        foreach (InvoiceItem invoiceItem in inv.InvoiceItems.Where(x => x.Type == CommonModel.Enums.TransactionType.Sale))
                        {
                            // Each Sale line is sent to IInvoiceService.PlusQuantity with its
                            // quantity in units. A line sold by the case with CaseQty 12 and Qty 2
                            // sends 24; any other line sends its Qty.
                            var res = await DependencyService.Get<IInvoiceService>().PlusQuantity(invoiceItem.ItemId, invoiceItem.ItemName, invoiceItem.InvoiceItemId.ToString(), invoiceItem.SKUCode, $"{GlobalVariables.Instance.Business.Location.LocationId}", invoiceItem.SellQuantity == SellQuantity.Case ? invoiceItem.CaseQty * invoiceItem.Qty : invoiceItem.Qty, inv.InvoiceNumber, inv.InvoiceType, _cancellationTokenSource.Token);
                            // An unauthorized response opens the log-out flow and stops the return
                            // partway through the lines.
                            if (res.Item2.ResponseCode == ResponseCode.UnAuthorized)
                            {
                                DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                return;
                            }
                            // The first failed line stops the loop with an alert. Earlier lines
                            // have already been processed; a returned line goes back to local stock.
                            if (res.Item2.ResponseCode != ResponseCode.Success)
                            {
                                DependencyService.Get<IToastService>().Show($"{invoiceItem.ItemId} not removed. Please try again!");
                                await DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Cannot return current invoice, Please try again...", "Ok");
                                return;
                            }
                            else
                            {
                                // After a line succeeds, the local product collection is increased
                                // by the line's Qty under its ItemSKUCode. Qty is passed here
                                // without the case multiplier.
                                DependencyService.Get<ProductViewModel>().RefreshProductCollection(invoiceItem.ItemSKUCode, invoiceItem.Qty, "plus");
                            }
                        }
                        // These steps run only after every Sale line succeeded: tenders are reset
                        // at checkout, the invoice is marked Return, the cart runs its
                        // ReturnInvoice action, and the invoice number is saved as the
                        // DraftInvoice setting. An interrupted loop leaves the invoice type
                        // unchanged.
                        DependencyService.Get<CheckOutViewModel>().PerformAction(CheckOutPageActions.ResetTenders);
                        DependencyService.Get<CartViewModel>().CurrentInvoice.InvoiceType = CommonModel.Enums.TransactionType.Return;
                        DependencyService.Get<CartViewModel>().PerformAction(CartActions.ReturnInvoice);
                        await DependencyService.Get<ISettingService>().SaveSetting(Enums.SettingKey.DraftInvoice, DependencyService.Get<CartViewModel>().CurrentInvoice.InvoiceNumber);
                        Task.Factory.StartNew(async () =>
                        {
                            try
                            {
                                // Fire off HTTP POST to our server without awaiting a response
                                HttpClient lo = new HttpClient();
                                HttpContent httpContent = new StringContent("{ \"discount\": \"" + "Invoice Returned" + "\" }");
                                _ = await lo.PostAsync(POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.CashHandlingConfig.CFDQendpoint + "Device/ReceiveDiscountInfo?deviceId=" + POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.RegisterId, httpContent);
                            }
                            catch (Exception e1)
                            {
                            }
                        });
                    }
                    catch (Exception exc)
                    {
                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert", exc.Message + ", Please try again", "Ok");
                    }
                    finally
                    {
                        DependencyService.Get<DashboardViewModel>().IsSpinner = false;
                    }
                    break;
                // Adds a copy of the selected line as a new line on both the invoice and the cart.
                case FunctionButtonActionType.RepeatItem:
                    try
                    {
                        if (item == null)
                        {
                            await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.INFOALERT, ResourceKey.SELECTITEMFIRSTALERT, ResourceKey.OKALERT);
                            return;
                        }
                        // Repeating a line requires the RepeatItem right.
                        var showWarningPage = await DependencyService.Get<UserViewModel>().CheckRight(AppRights.RepeatItem);
                        if (showWarningPage == false)
                        {
                            return;
                        }
                        int Id = 1;
                        var inv = viewModel.CurrentInvoice;
                        // The new line's number is one more than the current line count, so with
                        // three lines it is 4. The same number becomes the invoice line's
                        // InvoiceItemId and the cart line's Id.
                        int masterId = viewModel.CurrentInvoice.InvoiceItems.Count() + 1;
                        var invItem = inv.InvoiceItems.Where(x => x.InvoiceItemId == (item.InvoiceItemId)).FirstOrDefault();

                        // The invoice copy takes the source line's quantity, price, tax, discount
                        // and line total fields as they stand, with no recalculation at this
                        // point.
                        inv.InvoiceItems.Add(new InvoiceItem()
                        {
                            SoldAs = invItem.SoldAs,
                            CaseQty = invItem.CaseQty,
                            Cost = invItem.Cost,
                            DepartmentId = invItem.DepartmentId,
                            CategoryId = invItem.CategoryId,
                            Discount = invItem.Discount,
                            Discounts = invItem.Discounts,
                            InvoiceItemId = masterId,
                            Image = invItem.Image,
                            InvoiceNumber = invItem.InvoiceNumber,
                            Type = invItem.Type,
                            IsTaxable = invItem.IsTaxable,
                            ItemId = invItem.ItemId,
                            ItemName = invItem.ItemName,
                            LineDiscount = invItem.LineDiscount,
                            LinePrice = invItem.LinePrice,
                            LineTax = invItem.LineTax,
                            LineTotal = invItem.LineTotal,
                            Price = invItem.Price,
                            Qty = invItem.Qty,
                            SellQuantity = invItem.SellQuantity,
                            SKUCode = invItem.SKUCode,
                            Tax = invItem.Tax,
                            TaxRate = invItem.TaxRate
                        });
                        // The cart line's DiscountTax list is rebuilt with at most one entry,
                        // describing only the first discount. A flat item discount is shown as its
                        // currency amount, and any other type as its Percent. The entry's id is Id
                        // + 1, which is 2. Tax entries from the source line are not carried over.
                        ObservableCollection<DiscountTax> cartItems1 = new ObservableCollection<DiscountTax>();

                        if (invItem.Discounts != null && invItem.Discounts.Any())
                        {
                            if (invItem.Discounts.FirstOrDefault().DiscountType == CommonModel.Enums.DiscountType.FlatOnSpecificItem)
                            {
                                cartItems1.Add(new DiscountTax()
                                {
                                    id = Id + 1,
                                    Name = invItem.Discounts.FirstOrDefault().Value.ToString("C") + "Discount",
                                    DiscountTaxType = DiscountTaxType.Discount
                                });
                                Id += 1;
                            }
                            else
                            {
                                cartItems1.Add(new DiscountTax()
                                {
                                    id = Id + 1,
                                    Name = invItem.Discounts.FirstOrDefault().Percent + "% Discount",
                                    DiscountTaxType = DiscountTaxType.Discount
                                });
                                Id += 1;
                            }
                        }
                        CartItem item1 = new CartItem()
                        {
                            SoldAs = invItem.SoldAs,
                            CaseQty = invItem.CaseQty,
                            SellQuantity = invItem.SellQuantity,
                            IsTaxable = invItem.IsTaxable,
                            Cost = invItem.Cost,
                            Image = invItem.Image,
                            InvoiceNumber = invItem.InvoiceNumber,
                            InvoiceType = invItem.Type,
                            ItemId = invItem.ItemId,
                            DepartmentId = invItem.DepartmentId,
                            CategoryId = invItem.CategoryId,
                            LinePrice = invItem.LinePrice,
                            SKUCode = invItem.SKUCode,
                            Discount = invItem.Discount,
                            Discounts = invItem.Discounts,
                            Tax = invItem.Tax,
                            TaxRate = invItem.TaxRate,
                            DiscountTax = cartItems1,
                            Id = masterId,
                            ItemName = invItem.ItemName,
                            ItemImage = invItem.Image,
                            ItemSKU = invItem.SKUCode,
                            Price = invItem.Price,
                            Qty = invItem.Qty
                        };
                        // The cart line is added through CartViewModel.AddToCart. Its line total
                        // is then recomputed, followed by the cart total.
                        viewModel.AddToCart(item1);
                        DependencyService.Get<CartViewModel>().CalculateLineTotal(item1);
                        DependencyService.Get<CartViewModel>().PerformAction(CartActions.Calculate);
                        string loc = GlobalVariables.Instance.Business.Location.LocationId.ToString();
                        if (item1 != null)
                        {
                            DependencyService.Get<CartViewModel>().CurrentInvoice = inv;
                            // Local stock is reduced by the selected line's quantity under its
                            // ItemSKUId, counted in units when the line is sold by the case.
                            // CaseQty 12 and Qty 2 remove 24.
                            DependencyService.Get<ProductViewModel>().RefreshProductCollection(item.ItemSKUId, item.SellQuantity == SellQuantity.Case ? item.CaseQty * item.Qty : item.Qty, "minus");
                            Task.Factory.StartNew(async () =>
                            {
                                try
                                {
                                    // Fire off HTTP POST to our server without awaiting a response
                                    HttpClient lo = new HttpClient();
                                    HttpContent httpContent = new StringContent("{ \"discount\": \"" + "Item Repeated" + "\" }");
                                    _ = await lo.PostAsync(POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.CashHandlingConfig.CFDQendpoint + "Device/ReceiveDiscountInfo?deviceId=" + POSCrossApp.Utilities.GlobalVariables.Instance.Business.Register.RegisterId, httpContent);
                                }
                                catch (Exception e1)
                                {
                                }
                            });
                        }
                    }
                    catch (Exception exc)
                    {
                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert", exc.Message + ", Please try again", "Ok");
                    }
                    finally
                    {
                        viewModel.PerformAction(CartActions.Calculate);
                    }
                    break;
                // Opens the button's Parameter through Xamarin.Essentials Browser.OpenAsync. An
                // empty or whitespace Parameter does nothing.
                case FunctionButtonActionType.Link:
                    try
                    {
                        if (functionButton != null && string.IsNullOrWhiteSpace(functionButton.Parameter) == false)
                        {
                            try
                            {
                                await Browser.OpenAsync(functionButton.Parameter);
                            }
                            catch (Exception e)
                            {
                                // Any failure of OpenAsync is reported as there being no browser,
                                // whatever the exception was.
                                await DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Currently there is no browser install on your device.", "Ok");
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                    break;
                case FunctionButtonActionType.LogOut:
                    // Logging out is refused while the cart holds items; the break still reaches
                    // the final FocusEntry.
                    if (DependencyService.Get<CartViewModel>().CartItems.Count > 0)
                    {
                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert", "First Suspend Cart before Sign Out", "Ok");
                        break;
                    }
                    // With an empty cart, the log-out flow opens with true, the same call made on
                    // an unauthorized response.
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    break;
                // Action types without their own case do nothing except refocus the entry.
                default:
                    break;
            }
            // Each branch that ends in break returns focus to the product entry field. Branches
            // that return early, such as failed checks, refused rights and unauthorized responses,
            // skip this call.
            DependencyService.Get<ProductViewModel>().FocusEntry();
        }
    }
}
