/*
 * Replaces the currently selected function button with a new one, either a link button built from
 * a popup result or a product button built from a ProductItem, and stores it in the local Realm
 * database. Both handlers find each FunctionCategory whose Id matches
 * SelectedFunctionButton.FunctionCategoryId. They remove the item carrying the selected button's
 * Id in one write and add the new button in another. They then pass it to SetFuncButton. The new
 * button copies Id, Order, keys and category from SelectedFunctionButton, so it takes the old
 * button's place. The product path also adds or updates a Product record and ends by returning
 * from the modal page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Extensions;
using POSCrossApp.Models;
using System.ComponentModel;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Enums;
using POSCrossApp.Helpers;
using Realms;
using POSCrossApp.Interfaces;
using POSCrossApp.Views.PopUps;
using POSCrossApp.Models.ResponseModels;

namespace POSCrossApp.ViewModels
{
    public partial class FunctionViewModel : CrudVMBase
    {
        /// <summary>
        /// The popup is awaited, so this runs until the user closes it. Any exception is caught and
        /// discarded, and RaiseAllMembers still runs in the finally block.
        /// </summary>
        public async void OpenAddLinkCommand()
        {
            try
            {
                var result = await ((INavigation)null).ShowPopupAsync(new AddLinkPopUp());
                // If the popup returns null or no button is selected, nothing is stored and only
                // the property refresh in finally happens.
                if (result != null && SelectedFunctionButton != null)
                {
                    // ToList loads every category, and the loop acts on each one whose Id equals
                    // the selected button's category Id.
                    var tabItem = _realmDb.All<FunctionCategory>().ToList();
                    foreach (FunctionCategory itm in tabItem)
                    {
                        if (itm.Id == SelectedFunctionButton.FunctionCategoryId)
                        {
                            // Here the button is built before the old item is removed, reading its
                            // Id and Order from SelectedFunctionButton while that object is still
                            // in the list.
                            FunctionButton btn = new FunctionButton()
                            {
                                ActionTypeKey = SelectedFunctionButton.ActionTypeKey,
                                PartitionKey = SelectedFunctionButton.PartitionKey,
                                FunctionCategoryId = SelectedFunctionButton.FunctionCategoryId,
                                BackgroundColor = "#ffffff",
                                IconColor = "#000000",
                                BadgeText = null,
                                Id = SelectedFunctionButton.Id,
                                Order = SelectedFunctionButton.Order,
                                ActionType = Enums.FunctionButtonActionType.Link,//returns action
                                Parameter = result.Link,
                                Icon = "\uDB81\uDD9F",//arrow
                                PrimaryText = result.Title,
                                SecondaryText = "",
                                IsEnabled = true,
                                IsVisible = true,
                                Image = ""
                            };

                            // The removal is committed in its own transaction before the add, so
                            // the category never holds two items with the same Id.
                            using (var tran = _realmDb.BeginWrite())
                            {
                                itm.Items.Remove(itm.Items.Where(x => x.Id == btn.Id).FirstOrDefault());
                                tran.Commit();
                            }
                            _realmDb.Write(() =>
                            {
                                itm.Items.Add(btn);
                            });
                            // SetFuncButton receives the category Id and button Id together with
                            // the stored button, so the rest of the view model sees the
                            // replacement.
                            SetFuncButton(SelectedFunctionButton.FunctionCategoryId, SelectedFunctionButton.Id, btn);
                        }

                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // RaiseAllMembers runs on success, on a cancelled popup and after a swallowed
                // exception, so bindings always refresh.
                RaiseAllMembers();
            }
        }
        /// <summary>
        /// IsBusy blocks re-entry. The return sits before the try, so a call rejected while busy
        /// skips the finally block and does not navigate back.
        /// </summary>
        public async void OpenAddProductCommand(ProductItem item)
        {
            if (IsBusy)
                return;

            try { 
            {
                // ToList loads the products once as a list. Both the existence check and the
                // quantity update below search this same list by ItemSKUId.
                var products = _realmDb.All<Product>().ToList();
                // IsBusy is set inside the try, and the finally block clears it again, even when
                // an exception is swallowed.
                IsBusy = true;
                if (SelectedFunctionButton != null)
                {
                    var tabItem = _realmDb.All<FunctionCategory>().ToList();
                    foreach (FunctionCategory itm in tabItem)
                    {
                        if (itm.Id == SelectedFunctionButton.FunctionCategoryId)
                        {
                            // In this method the old item is removed before the new button is
                            // built. The later reads of SelectedFunctionButton therefore happen
                            // after that item has left the category.
                            using (var tran = _realmDb.BeginWrite())
                            {
                                itm.Items.Remove(itm.Items.Where(x => x.Id == SelectedFunctionButton.Id).FirstOrDefault());
                                tran.Commit();
                            }

                            // SecondaryText rounds SalePrice to two places with
                            // midpoint-away-from-zero, then formats it as currency in the current
                            // culture. For example, 3.456 becomes 3.46, which shows as "$3.46"
                            // under en-US. BadgeText shows the item's Quantity.
                            var btn = new FunctionButton()
                            {
                                ActionTypeKey = SelectedFunctionButton.ActionTypeKey,
                                PartitionKey = SelectedFunctionButton.PartitionKey,
                                FunctionCategoryId = SelectedFunctionButton.FunctionCategoryId,
                                BackgroundColor = "#ffffff",
                                IconColor = "#000000",
                                BadgeText = item.Quantity,
                                Id = SelectedFunctionButton.Id,
                                Order = SelectedFunctionButton.Order,
                                Icon = "",//pricetag
                                ActionType = Enums.FunctionButtonActionType.AddProduct,//returns action
                                PrimaryText = item.ItemName,
                                SecondaryText = Math.Round(item.SalePrice, 2, MidpointRounding.AwayFromZero).ToString("C"),
                                Image = item.Image,
                                IsEnabled = true,
                                IsVisible = true,
                                Parameter = item.ItemSKUId
                            };
                            
                            // Each Realm change is made inside a write transaction, and the add is
                            // separate from the removal committed above.
                            _realmDb.Write(() =>
                            {
                                itm.Items.Add(btn);
                            });

                            // The SKU check uses the list loaded at the start of the method. A
                            // Product added during this call is not in that list.
                            if (products.Where(x => x.ItemSKUId == item.ItemSKUId).FirstOrDefault() == null)
                            {
                                _realmDb.Write(() =>
                                {
                                    // A new Product is created by copying each field from the
                                    // ProductItem, and LastEdited is set to the current local time
                                    // with its offset.
                                    _realmDb.Add<Product>(new Product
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
                                        Image = item.Image,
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
                            else
                            {
                                // When a Product with the same ItemSKUId already exists, only its
                                // Quantity is overwritten. Where several share that SKU, only the
                                // first one in the list is updated.
                                _realmDb.Write(() =>
                                {
                                    products.Where(x => x.ItemSKUId == item.ItemSKUId).FirstOrDefault().Quantity = item.Quantity;
                                });
                            }

                            // SetFuncButton is called once for each matching category, after both
                            // the button and the product writes.
                            SetFuncButton(SelectedFunctionButton.FunctionCategoryId, SelectedFunctionButton.Id, btn);
                        }
                    }
                }
            }
            }catch(Exception)
            {
            }
            finally
            {
                // This flag is set on the ProductViewModel from DependencyService whether or not
                // the writes succeeded.
                DependencyService.Get<ProductViewModel>().IsFunctionCategoryList = true;
                RaiseAllMembers();
                IsBusy = false;
                // Modal navigation back happens last, after IsBusy is cleared, so leaving the page
                // follows every completed call, including failed ones.
                await _navigationService.GoBackModal();
            }
        }
    }



}
