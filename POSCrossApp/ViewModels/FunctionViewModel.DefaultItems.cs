/*
 * Fills the function button grid stored in Realm with default buttons. The category whose Order is
 * 1 gets up to three departments, a website link and up to ten products. The categories with Order
 * 2 and 3 get discount buttons plus a reset button. Each method finds its target category by Order
 * rather than by id. For every slot it first commits removal of whatever button already has that
 * Order, then writes the replacement, so running a method again overwrites the same slots instead
 * of adding duplicates. Departments use slots 1 to 3, the link 5 and products 6 upward, so these
 * methods do not overwrite each other's buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using POSCrossApp.Enums;
using CommonModel.Enums;
using POSCrossApp.Models.RealmModels;

namespace POSCrossApp.ViewModels
{
	public partial class FunctionViewModel : CrudVMBase
	{
		/// <summary>
		/// Places Top Products (Limit 10)
		/// </summary>
		void DefaultProducts() {
			// A live Realm query, so every cat.Where(...) below runs it again and sees the writes
			// committed by the steps before it.
			var cat = _realmDb.All<FunctionCategory>();
			// The list comes from the ProductViewModel registered with DependencyService; if it is
			// null or empty nothing below runs, and stored products and buttons stay as they were.
			var items = DependencyService.Get<ProductViewModel>().Products;
			//Adding default Items
			int slot = 0;
			if (items != null && items.Any())
			{
				using (var transaction = _realmDb.BeginWrite())
				{
					// Every stored Product is deleted before the category check, so if no category
					// has Order 1 the table is left empty; otherwise it ends up holding just the
					// products copied below.
					_realmDb.RemoveAll<Product>();
					transaction.Commit();
				}
				if (cat.Where(x => x.Order == 1).FirstOrDefault() != null)
				{
					// Products fill slots 6 upward, after the departments and the link; Take(10)
					// over twelve products gives slots 6 through 15, over four products slots 6
					// through 9.
					slot = 6; //Reserved from 1 to 5
					//adding system buttons


					foreach (var item in items.Take(10))
					{
						using (var transaction = _realmDb.BeginWrite())
						{
							// Removes the button now at this slot in its own committed transaction
							// before the new one is written, so the slot ends with one button for
							// this product.
							cat.Where(x => x.Order == 1).FirstOrDefault().Items.Remove(cat.Where(x => x.Order == 1).FirstOrDefault().Items.Where(x => x.Order == slot).FirstOrDefault());
							transaction.Commit();
						}

						_realmDb.Write(() =>
						{
							var itmbtn = cat.Where(x => x.Order == 1).FirstOrDefault().Items;
							// The product button is stored with IsVisible false, its Id is the
							// ItemId, the SKU id is its parameter, the stock quantity its badge,
							// and the sale price is shown with a dollar sign in front.
							itmbtn.Add(new FunctionButton
							{
								FunctionCategoryId = cat.Where(x => x.Order == 1).FirstOrDefault().Id,
								BackgroundColor = "#ffffff",
								IconColor = "#000000",
								IsEnabled = true,
								IsVisible = false,
								Parameter = item.ItemSKUId,
								BadgeText = item.Quantity,
								Id = item.ItemId,
								Order = slot,
								Icon = "",
								ActionType = FunctionButtonActionType.AddProduct,
								PrimaryText = item.ItemName,
								SecondaryText = "$" + item.SalePrice.ToString(),
								Image = item.Image
							});
						});
						_realmDb.Write(() =>
						{
							// A local copy of the product, with LastEdited set to the current time
							// rather than taken from the source item.
							_realmDb.Add(new Product()
							{
								ItemSKUId = item.ItemSKUId,
								AddedBy = item.AddedBy,
								AgeRestriction = item.AgeRestriction,
								AllowDiscount = item.AllowDiscount,
								AllowNegativeStock=item.AllowNegativeStock,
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
								DepartmentId = item.DepartmentId,
								CategoryId = item.CategoryId,
								ItemId = item.ItemId,
								ItemLocalName = item.ItemLocalName,
								ItemName = item.ItemName,
								ItemType = item.ItemType,
								LastEdited = DateTime.Now,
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
								WareHouseId = item.WareHouseId,


							}, update: false);
						});

						// Moves to the next slot whether or not an old button was found at this
						// one.
						slot++;
					}
				}
			}

		}

		/// <summary>
		/// Places Link
		/// </summary>
		void DefaultLinks()
		{
			// Only the category with Order 1 is used; without it the method writes nothing.
			var cat = _realmDb.All<FunctionCategory>();
			//Adding default Items
			if (cat.Where(x => x.Order == 1).FirstOrDefault() != null)
			{
				//adding system buttons
				using (var transaction = _realmDb.BeginWrite())
				{
					// Clears slot 5 so the new link button replaces the old one.
					cat.Where(x => x.Order == 1).FirstOrDefault().Items.Remove(cat.Where(x => x.Order == 1).FirstOrDefault().Items.Where(x => x.Order == 5).FirstOrDefault());
					transaction.Commit();
				}


				_realmDb.Write(() =>
				{
					var itmbtn = cat.Where(x => x.Order == 1).FirstOrDefault().Items;
					// Id is a fresh Guid on each call, so the link never keeps the id of the
					// button it replaces; its caption is built from AppTitle.
					itmbtn.Add(new FunctionButton
					{
						FunctionCategoryId = cat.Where(x => x.Order == 1).FirstOrDefault().Id,
						BackgroundColor = "#ffffff",
						IconColor = "#000000",
						BadgeText = null,
						Id = Guid.NewGuid().ToString(),
						Order = 5,
						ActionType = FunctionButtonActionType.Link,
						Parameter = "https://storefront-site.example?WLID=WHITE_LABEL_ID_PLACEHOLDER",
						Icon = "\U000F059F",
						PrimaryText = AppTitle + " Website",
						IsEnabled = true,
						IsVisible = true,
						SecondaryText = "",
					});
				});
			}
		}

		/// <summary>
		/// Places Top Departments (Limit 3)
		/// </summary>
		void DefaultDepartments()
		{
			var cat = _realmDb.All<FunctionCategory>();
			// Departments come from the DepartmentViewModel registered with DependencyService; a
			// null or empty list leaves the grid unchanged, and unlike products no local table is
			// rewritten.
			var items = DependencyService.Get<DepartmentViewModel>().Departments;
			//Adding default Items
			int slot = 0;
			if (items != null && items.Any())
			{
				if (cat.Where(x => x.Order == 1).FirstOrDefault() != null)
				{
					// Take(3) caps departments at slots 1 to 3, so two departments fill slots 1
					// and 2 and leave any button at slot 3 in place.
					slot = 1; //Reserved from 1 to 5
					//adding system buttons

					foreach (var item in items.Take(3))
					{
						using (var transaction = _realmDb.BeginWrite())
						{
							// Same remove-then-add sequence as for products, keyed on this slot in
							// the Order 1 category.
							cat.Where(x => x.Order == 1).FirstOrDefault().Items.Remove(cat.Where(x => x.Order == 1).FirstOrDefault().Items.Where(x => x.Order == slot).FirstOrDefault());
							transaction.Commit();
						}
						_realmDb.Write(() =>
						{
							var itmbtn = cat.Where(x => x.Order == 1).FirstOrDefault().Items;
							// Each department button uses its DepartmentId as Id and its name as
							// caption, with an empty parameter.
							itmbtn.Add(new FunctionButton
							{
								FunctionCategoryId = cat.Where(x => x.Order == 1).FirstOrDefault().Id,
								BackgroundColor = "#ffffff",
								IconColor = "#000000",
								BadgeText = null,
								Id = item.DepartmentId,
								Order = slot,
								Icon = "\U000F126F",
								ActionType = FunctionButtonActionType.AddDepartment,
								PrimaryText = item.DepartmentName,
								IsEnabled = true,
								IsVisible = true,
								Parameter = "",
								SecondaryText = "",
								Image = "",
							});
						});

						slot++;
					}
				}
			}
		}

		/// <summary>
		/// Places Discounts
		/// </summary>
		void DefaultDiscounts()
		{
			// Any exception in the method is caught and dropped, so writes committed before it
			// stay in place and the caller gets no signal.
			try { 
			var cat = _realmDb.All<FunctionCategory>(); 
			//Adding default Items
			var items = _realmDb.All<Discount>();
			// Discounts are read straight from Realm, and the method acts only when at least one
			// Discount of any type is stored.
			int slot = 0;
			if (items.Any())
			{
				// The category with Order 3 receives OrderItemSpecial discounts as whole-order
				// percent buttons.
				if (cat.Where(x => x.Order == 3).FirstOrDefault() != null)
				{
					// No Take limit applies: n matching discounts fill slots 1 through n, so three
					// discounts take slots 1 to 3.
					slot = 1; //Reserved from 1 to 5
					//adding system buttons
					foreach (var item in items.Where(x => x.DiscountTypeKey == (int)DiscountType.OrderItemSpecial))
					{
						using (var transaction = _realmDb.BeginWrite())
						{
							cat.Where(x => x.Order == 3).FirstOrDefault().Items.Remove(cat.Where(x => x.Order == 3).FirstOrDefault().Items.Where(x => x.Order == slot).FirstOrDefault());
							transaction.Commit();
						}
						_realmDb.Write(() =>
						{
							var itmbtn = cat.Where(x => x.Order == 3).FirstOrDefault().Items;
							// Id and Parameter are both the discount's Id, and the secondary text
							// is its value with a percent sign, so a value of 10 shows 10%.
							itmbtn.Add(new FunctionButton
							{
								FunctionCategoryId = cat.Where(x => x.Order == 3).FirstOrDefault().Id,
								BackgroundColor = "#ffffff",
								IconColor = "#000000",
								BadgeText = null,
								Id = item.Id,
								Order = slot,
								Icon = "\U000F0116",
								Parameter = item.Id,
								ActionType = FunctionButtonActionType.ApplyWholeDiscountPercent,
								PrimaryText = item.Name,
								SecondaryText = item.Value.ToString() + "%",
								IsEnabled = true,
								IsVisible = true,
								Image = "",

							});
						});

						slot++;
					}
					// After the loop slot 8 is cleared and given the reset button; if eight or
					// more discounts matched, the button removed here is the one written for the
					// eighth discount.
					using (var transaction = _realmDb.BeginWrite())
					{
						cat.Where(x => x.Order == 3).FirstOrDefault().Items.Remove(cat.Where(x => x.Order == 3).FirstOrDefault().Items.Where(x => x.Order == 8).FirstOrDefault());
						transaction.Commit();
					}
					_realmDb.Write(() =>
					{
						var itmbtn = cat.Where(x => x.Order == 3).FirstOrDefault().Items;
						// The reset button gets a new Guid each time and an empty parameter.
						itmbtn.Add(new FunctionButton
						{
							FunctionCategoryId = cat.Where(x => x.Order == 3).FirstOrDefault().Id,
							BackgroundColor = "#ffffff",
							IconColor = "#000000",
							BadgeText = null,
							Id = Guid.NewGuid().ToString(),
							Order = 8,
							ActionType = FunctionButtonActionType.ResetDiscounts,
							Image = "",
							Icon = "\U000F0453",
							PrimaryText = "Reset Discount",
							IsEnabled = true,
							IsVisible = true,
							Parameter = "",
							SecondaryText = "",
						});
					});
				}
				// Handled independently of Order 3, so either category may be missing; this one
				// receives OrderItemPrice discounts as per-item percent buttons.
				if (cat.Where(x => x.Order == 2).FirstOrDefault() != null)
				{
					// Slot numbering restarts at 1 for this category.
					slot = 1; //Reserved from 1 to 5
					//adding system buttons
					foreach (var item in items.Where(x => x.DiscountTypeKey == (int)DiscountType.OrderItemPrice))
					{
						using (var transaction = _realmDb.BeginWrite())
						{
							cat.Where(x => x.Order == 2).FirstOrDefault().Items.Remove(cat.Where(x => x.Order == 2).FirstOrDefault().Items.Where(x => x.Order == slot).FirstOrDefault());
							transaction.Commit();
						}
						_realmDb.Write(() =>
						{
							var itmbtn = cat.Where(x => x.Order == 2).FirstOrDefault().Items;
							// Same layout as the whole-order buttons apart from the icon and the
							// item-level action type.
							itmbtn.Add(new FunctionButton
							{
								FunctionCategoryId = cat.Where(x => x.Order == 2).FirstOrDefault().Id,
								BackgroundColor = "#ffffff",
								IconColor = "#000000",
								BadgeText = null,
								Id = item.Id,
								Order = slot,
								Icon = "\U000F0114",
								Parameter = item.Id,
								ActionType = FunctionButtonActionType.ApplyItemDiscountPercent,
								PrimaryText = item.Name,
								SecondaryText = item.Value.ToString() + "%",
								IsEnabled = true,
								IsVisible = true,
								Image = "",
							});
						});

						slot++;
					}
					using (var transaction = _realmDb.BeginWrite())
					{
						// This category's slot 8 likewise gets its own reset button, with the same
						// overlap with the discount loop as above.
						cat.Where(x => x.Order == 2).FirstOrDefault().Items.Remove(cat.Where(x => x.Order == 2).FirstOrDefault().Items.Where(x => x.Order == 8).FirstOrDefault());
						transaction.Commit();
					}
					_realmDb.Write(() =>
					{
						var itmbtn = cat.Where(x => x.Order == 2).FirstOrDefault().Items;
						itmbtn.Add(new FunctionButton
						{
							FunctionCategoryId = cat.Where(x => x.Order == 2).FirstOrDefault().Id,
							BackgroundColor = "#ffffff",
							IconColor = "#000000",
							BadgeText = null,
							Id = Guid.NewGuid().ToString(),
							Order = 8,
							ActionType = FunctionButtonActionType.ResetDiscounts,
							Image = "",
							Icon = "\U000F0453",
							PrimaryText = "Reset Discount",
							IsEnabled = true,
							IsVisible = true,
							Parameter = "",
							SecondaryText = "",
						});
					});
				}
			}
			}catch(Exception)
			{

			}
		}
	}
}
