/*
 * Brings function-button data from the server into the local Realm database and the on-screen
 * tabs. SyncItem reads the stored categories and takes the product reference from each add-product
 * button. It asks the product service for those products at the current location, then inserts or
 * updates each Product and copies its image and name onto the matching stored buttons and tab
 * buttons. GetFunctionButtonCategorySync replaces every stored category and button with the
 * server's list in one transaction, so running it first lets SyncItem see the server's current
 * buttons. Both methods share _realmDb and the token from _cancellationTokenSource.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using POSCrossApp.Enums;
using POSCrossApp.Extensions;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.RequestModels;
using POSCrossApp.Services;
using POSCrossApp.Utilities;
using Realms;
using Xamarin.Forms;

namespace POSCrossApp.ViewModels
{
    public partial class FunctionViewModel : CrudVMBase
    {
        /// <summary>
        /// Refreshes the products behind add-product buttons. With isError set, a failed response
        /// other than UnAuthorized is passed to the error reporting service; without it, a failed
        /// response leaves local data as it was.
        /// </summary>
        public async Task SyncItem(bool isError = false)
        {
            // Any exception is caught below and ends the method, and the finally block still
            // raises the TabVms change.
            try
            {
                var functionButtons = _realmDb.All<FunctionCategory>().ToList();
                // With no stored categories nothing is requested, and only the TabVms notification
                // in finally runs.
                if (functionButtons.Any())
                {
                    // Only AddProduct buttons carry a product reference in Parameter, so buttons
                    // of other action types are ignored. Duplicates are kept, so two buttons for
                    // one product send its id twice.
                    var productIds = functionButtons
                        .SelectMany(x => x.Items.Where(a => a.ActionType == FunctionButtonActionType.AddProduct)
                            .Select(x => x.Parameter)).ToList();

                    List<string> productBarcodeList = new List<string>();

                    if (productIds.Count > 0)
                    {
                        foreach (var i in productIds)
                        {
                            // Parameter may hold several comma-separated values, and only the
                            // first is sent as the product id. For example, a Parameter of "A1,3"
                            // adds "A1", and one without a comma adds the whole string.
                            string[] arr = i.Split(",");
                            productBarcodeList.Add(arr[0].ToString());
                        }
                    }
                  
                    // No request is sent when no add-product button exists.
                    if (productIds.Count()  > 0)
                    {
                        var func = DependencyService.Get<IProductService>();
                        var prodloc = new ProductIdsLoc();
                        // The request is scoped to the business location currently held in
                        // GlobalVariables.
                        prodloc.LocationId = GlobalVariables.Instance.Business.Location.LocationId.ToString();
                        prodloc.ProductIds = productBarcodeList;
                        // Item1 holds the returned products and Item2 the response status. The
                        // call can be cancelled through the view model's shared token.
                        var res = await func.GetProductByProductIds(prodloc, _cancellationTokenSource.Token);
                        // An UnAuthorized response asks the shell to log out and returns before
                        // any local data is touched; the finally block still runs.
                        if (res.Item2.ResponseCode == ResponseCode.UnAuthorized)
                        {
                            DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                            return;
                        }
                        else if (res.Item2.ResponseCode == ResponseCode.Success)
                        {
                            // Each returned product is handled on its own. Its Product record is
                            // inserted or updated, then the stored buttons and tab buttons that
                            // point to it are updated, then the refresh is called.
                            foreach (var item in res.Item1)
                            {
                                // Categories are read again for every product, so each pass sees
                                // the stored buttons as they are at that moment.
                                var buttons = _realmDb.All<FunctionCategory>().ToList();
                                // These queries are lazy and are evaluated only when tested with
                                // Any and iterated below, after the product write. Matching
                                // compares the whole Parameter with ItemSKUId.
                                var tabs = TabVms.SelectMany(x => x.Content.Where(a => a.Parameter == item.ItemSKUId)
                                    .ToList());
                                var buttonsList = buttons
                                    .SelectMany(x => x.Items.Where(a => a.Parameter == item.ItemSKUId).ToList());

                                // A Product is looked up by ItemSKUId, so the SKU id is the key
                                // that decides between updating and inserting.
                                var product =
                                    _realmDb.All<Product>().Where(x => x.ItemSKUId == item.ItemSKUId)
                                        .FirstOrDefault();
                                if (product != null)
                                {
                                    // Realm objects can be changed only inside a write
                                    // transaction. All fields are copied in one Write, so the
                                    // record is committed as a whole.
                                    _realmDb.Write(() =>
                                    {
                                        product.ItemSKUId = item.ItemSKUId;

                                        product.AddedBy = item.AddedBy;
                                        product.AgeRestriction = item.AgeRestriction;
                                        product.AllowDiscount = item.AllowDiscount;
                                        product.AllowNegativeStock = item.AllowNegativeStock;
                                        product.Barcode = item.Barcode;
                                        product.CaseQty = item.CaseQty;
                                        product.CategoryName = item.CategoryName;
                                        product.CostPrice = item.CostPrice;
                                        product.DefaultPrice = item.DefaultPrice;
                                        product.DepartmentName = item.DepartmentName;
                                        product.Description = item.Description;
                                        product.DescriptionURL = item.DescriptionURL;
                                        product.Gender = item.Gender;
                                        product.Grouping = item.Grouping;
                                        // A blank or whitespace image from the server is replaced
                                        // by the default product image. The same rule is used for
                                        // new products and for button images below.
                                        product.Image = string.IsNullOrWhiteSpace(item.Image)
                                            ? "https://cdn.example/images/default_product.png"
                                            : item.Image;
                                        product.IsActive = item.IsActive;
                                        product.IsDefault = item.IsDefault;
                                        product.IsInclusiveTax = item.IsInclusiveTax;
                                        product.IsOpnDept = item.IsOpnDept;
                                        product.IsTaxable = item.IsTaxable;
                                        product.IsVisible = item.IsVisible;
                                        product.ItemId = item.ItemId;
                                        product.DepartmentId = item.DepartmentId;
                                        product.CategoryId = item.CategoryId;
                                        product.ItemLocalName = item.ItemLocalName;
                                        product.ItemName = item.ItemName;
                                        product.ItemType = item.ItemType;
                                        // LastEdited records the local sync time, not a value from
                                        // the server.
                                        product.LastEdited = DateTimeOffset.Now;
                                        product.ManufacturerBarcode = item.ManufacturerBarcode;
                                        product.ManufacturerName = item.ManufacturerName;
                                        product.Model = item.Model;
                                        product.Notes = item.Notes;
                                        product.PartitionKey = item.PartitionKey;
                                        product.PrintAsQRCodeOnReceipt = item.PrintAsQRCodeOnReceipt;
                                        product.PrintAsQRCodeOnReciept = item.PrintAsQRCodeOnReciept;
                                        product.PrintOnInvoice = item.PrintOnInvoice;
                                        product.ProductCode = item.ProductCode;
                                        product.Quantity = item.Quantity;
                                        product.SalePriceA = item.SalePriceA;
                                        product.SalePriceB = item.SalePriceB;
                                        product.SalePriceC = item.SalePriceC;
                                        product.SellQuantity = item.SellQuantity;
                                        product.ShowNotesWhen = item.ShowNotesWhen;
                                        product.SkuCode = item.SkuCode;
                                        product.SkuType = item.SkuType;
                                        product.SoldAs = item.SoldAs;
                                        product.Texable = item.Texable;
                                        product.TrackStock = item.TrackStock;
                                        product.Unit = item.Unit;
                                        product.UnitId = item.UnitId;
                                        product.UOMDescription = item.UOMDescription;
                                        product.UOMId = item.UOMId;
                                        product.VendorName = item.VendorName;
                                        product.VendorPart = item.VendorPart;
                                        product.WareHouseId = item.WareHouseId;
                                    });
                                }
                                else
                                {
                                    // A product not yet stored is added as a new Realm object,
                                    // using the same field mapping as the update branch.
                                    _realmDb.Write(() =>
                                    {
                                        _realmDb.Add(new Product()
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
                                            Image = string.IsNullOrWhiteSpace(item.Image)
                                                ? "https://cdn.example/images/default_product.png"
                                                : item.Image,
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
                                        });
                                    });
                                }

                                if (buttonsList != null && buttonsList.Any())
                                {
                                    foreach (var i in buttonsList)
                                    {
                                        // Stored buttons are Realm objects, so each change needs a
                                        // write transaction; this runs one Write per button.
                                        _realmDb.Write(() =>
                                        {
                                            i.Image = string.IsNullOrWhiteSpace(item.Image)
                                                ? "https://cdn.example/images/default_product.png"
                                                : item.Image;
                                            i.PrimaryText = item.ItemName;
                                        });
                                    }
                                }

                                if (tabs != null && tabs.Any())
                                {
                                    foreach (var functionButton in tabs)
                                    {
                                        // Tab buttons are changed directly without a Realm write.
                                        // The TabVms notification in finally tells bindings to
                                        // read them again.
                                        functionButton.Image = string.IsNullOrWhiteSpace(item.Image)
                                            ? "https://cdn.example/images/default_product.png"
                                            : item.Image;
                                        functionButton.PrimaryText = item.ItemName;
                                    }
                                }

                                // Called once per returned product with its SKU id and server
                                // quantity, after the product and button updates.
                                RefreshFunctionButton(item.ItemSKUId, item.Quantity, "default");
                            }
                        }
                        else if (isError)
                        {
                            // Reached only when the response is neither UnAuthorized nor Success
                            // and the caller asked for errors.
                            await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                        }
                    }


                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Raised on every exit, including the early return and a caught exception, so
                // bindings on TabVms re-read the tab buttons.
                OnPropertyChanged(nameof(TabVms));
            }
        }

        /// <summary>
        /// Downloads the function-button categories and replaces the stored ones. With isSpinner
        /// set, the loading spinner shows for the whole call. With isError set, a failed response
        /// is reported through the error reporting service.
        /// </summary>
        public async Task GetFunctionButtonCategorySync(bool isSpinner = false, bool isError = false)
        {
            if (isSpinner)
            {
                IsSpinnerLoading = true;
            }

            try
            {
                // Item1 is the category list with its buttons, and Item2 is the response status.
                var res = await DependencyService.Get<IConfigurationService>()
                    .GetFunctionButtonCategories(_cancellationTokenSource.Token);
                if (res.Item2.ResponseCode == ResponseCode.Success)
                {
                    // The received objects are not yet managed by Realm, so their images can be
                    // set without a write transaction. Only AddProduct buttons with a blank image
                    // get the default, and other button types keep their value.
                    res.Item1.SelectMany(x => x.Items.Where(a =>
                            a.ActionType == FunctionButtonActionType.AddProduct && string.IsNullOrWhiteSpace(a.Image)))
                        .ToList().ForEach(x =>
                        {
                            x.Image = "https://cdn.example/images/default_product.png";
                        });

                    // All stored categories and buttons are removed first, so buttons dropped on
                    // the server do not stay on the device. The delete and the add share one
                    // transaction, so if the add fails nothing is committed.
                    using (var transaction = _realmDb.BeginWrite())
                    {
                        // Buttons are removed on their own as well, because removing a category
                        // does not remove the separate button objects it links to.
                        _realmDb.RemoveAll<FunctionCategory>();
                        _realmDb.RemoveAll<FunctionButton>();
                        // Adds the whole received list, together with the buttons the categories
                        // contain.
                        _realmDb.Add(res.Item1);
                        // Commit must run before the using block disposes the transaction, because
                        // disposing without a commit rolls the delete and the add back.
                        transaction.Commit();
                    }
                }
                else if (isError)
                {
                    // On a failed response, the stored categories are left unchanged.
                    await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // The spinner is cleared only when this call set it, so a call without isSpinner
                // leaves the spinner state alone.
                if (isSpinner)
                {
                    IsSpinnerLoading = false;
                }
            }
        }
    }
}
