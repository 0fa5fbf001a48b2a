/*
 * Dispatches a press on a configurable button of the point-of-sale function menu to an action
 * chosen by its ActionType: rebuilding a button stored in Realm, opening add pages, copying a
 * fetched product into Realm, adding discounts, tenders or lines to the CartViewModel's
 * CurrentInvoice, or taking lines off it. The invoice branches follow one pattern: change the
 * in-memory invoice, call IInvoiceService.SaveInvoice inside a Realm write, and send the user to
 * logout when the save answers UnAuthorized. Cart, payment and product state come from view models
 * fetched through DependencyService. Whatever branch runs, the finally block refocuses product
 * entry, re-raises menu notifications and clears IsBusy.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Xamarin.CommunityToolkit.ObjectModel;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using Xamarin.Forms;
using Xamarin.Essentials;
using POSCrossApp.Services;
using System.Threading.Tasks;
using System.Collections.Generic;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Resources;

namespace POSCrossApp.ViewModels
{
    public partial class FunctionViewModel : CrudVMBase
    {
        /// <summary>
        /// Button command handler taking the pressed button as its parameter. Because it is async
        /// void, callers get no task to await and cannot see its outcome; exceptions raised inside
        /// the try, including those from awaited calls, are caught below and only written to the
        /// debug output.
        /// </summary>
        public async void OpenFunctionButton(object p)
        {
            // Drops a press that arrives while an earlier one still holds IsBusy. This return sits
            // before the try, so the finally block does not run and the flag stays as the running
            // call left it.
            if (IsBusy)
                return;
            try
            {
                // The command parameter is read as a FunctionBut; its ActionType picks the branch,
                // and Parameter, Counter, Id, Order, Icon and FunctionCategoryId feed the
                // individual branches.
                var functionButton = p as FunctionBut;
                // The cart's selected line, which the remove and minus branches change; the
                // AddToCart branch replaces it with the line it adds.
                CartItem item = DependencyService.Get<CartViewModel>().SelectedItem;

                // Each case ends with break or return; either way control passes through the
                // finally block, which does the shared refresh and clears IsBusy.
                switch (functionButton.ActionType)
                {
                    // A button with no action only triggers the shared finally work: product entry
                    // is refocused and the menu notifications are raised.
                    case FunctionButtonActionType.None:
                        break;

                    case FunctionButtonActionType.Delete:
                        {
                            // Only this branch sets IsBusy, so only a delete blocks further
                            // presses while its confirmation dialog is open; the finally block
                            // clears it again.
                            IsBusy = true;

                            if (functionButton != null)
                            {
                                // The user must confirm in a yes/no dialog built from resource
                                // keys before anything stored is touched.
                                var answer = await DependencyService.Get<IDialogService>().DisplayConfirm(ResourceKey.ALERTALERT, ResourceKey.SUREDELETETHISALERT, ResourceKey.YESALERT, ResourceKey.NOALERT);

                                // Declining leaves the switch at once, skipping the Realm edits
                                // and the refresh steps further down; the finally block still
                                // raises the menu notifications and clears IsBusy.
                                if (!answer)
                                    break;

                                // All stored categories are loaded into a list and scanned; only
                                // the one whose Id equals the button's FunctionCategoryId is
                                // edited, and when none matches nothing in Realm changes.
                                var functionCategoryItem = _realmDb.All<FunctionCategory>().ToList();

                                foreach (var itm in functionCategoryItem)
                                {
                                    // Category Ids are compared as stored; several categories with
                                    // the same Id would each get their own blank button.
                                    if (itm.Id == functionButton.FunctionCategoryId)
                                    {
                                        // The replacement keeps the slot's identity (Id, Order,
                                        // category, partition and action key) while clearing
                                        // texts, image and parameter and setting ActionType to
                                        // None, so the slot stays in the grid but does nothing
                                        // when pressed.
                                        var btn = new FunctionButton()
                                        {
                                            ActionTypeKey = functionButton.ActionTypeKey,
                                            PartitionKey = functionButton.PartitionKey,
                                            FunctionCategoryId = functionButton.FunctionCategoryId,
                                            BadgeText = null,
                                            Id = functionButton.Id,
                                            Order = functionButton.Order,
                                            ActionType = FunctionButtonActionType.None,
                                            Image = "",
                                            Icon = "\uDB81\uDC15",
                                            BackgroundColor = "#ffffff",
                                            IconColor = "#f1f1f1",
                                            PrimaryText = "",
                                            SecondaryText = "",
                                            Parameter = "",
                                            IsEnabled = true,
                                            IsVisible = true
                                        };

                                        // The stored button with the same Order is removed and
                                        // committed in its own transaction before the new one is
                                        // written, so the blank button takes the place of the
                                        // removed one in the category.
                                        using (var trans = _realmDb.BeginWrite())
                                        {
                                            itm.Items.Remove(itm.Items.Where(x => x.Order == functionButton.Order).FirstOrDefault());
                                            trans.Commit();
                                        }

                                        // The blank button is added in a second transaction after
                                        // the removal has committed.
                                        _realmDb.Write(() =>
                                        {
                                            itm.Items.Add(btn);
                                        });

                                        // The category Id, button Id and new blank button are
                                        // handed to SetFuncButton so the in-memory menu can be
                                        // updated alongside the stored category.
                                        SetFuncButton(functionButton.FunctionCategoryId, functionButton.Id, btn);

                                    }
                                }

                            }
                            // The menu notifications are raised here for the delete and then once
                            // more by the finally block.
                            OnPropertyChanged(nameof(FunctionCategoryMenu));
                            RaiseAllMembers();
                            break;
                        }

                    case FunctionButtonActionType.AddProduct:
                        {
                            // Navigation is posted to the main thread and BeginInvokeOnMainThread
                            // returns at once, so the switch ends and the finally block runs
                            // before the modal page appears.
                            Device.BeginInvokeOnMainThread(async () => await _navigationService.NavigateModal(AppPages.AddProductModel));
                            break;
                        }

                    case FunctionButtonActionType.AddDepartment:
                        {
                            // Same posting as the add-product case: the finally block runs before
                            // the department page opens.
                            Device.BeginInvokeOnMainThread(async () => await _navigationService.NavigateModal(AppPages.AddDepartmentModel));
                            break;
                        }

                    case FunctionButtonActionType.AddDiscount:
                        {
                            // Same posting again: the finally block runs before the discount page
                            // opens.
                            Device.BeginInvokeOnMainThread(async () => await _navigationService.NavigateModal(AppPages.AddDiscountModel));
                            break;
                        }

                    case FunctionButtonActionType.LinkProduct:
                        {
                            // Looks up the product named by the button's Parameter; the result is
                            // a pair whose Item1 is a list of products and Item2 the service
                            // response.
                            var productResult = await DependencyService.Get<ProductViewModel>().GetProductItem(functionButton.Parameter);

                            if (productResult.Item2.ResponseCode == ResponseCode.Success)
                            {
                                // Only the first product of a successful, non-empty result is
                                // kept; further matches are ignored, and an empty or failed result
                                // stores nothing.
                                if (productResult.Item1.Count > 0)
                                {
                                    _realmDb.Write(() =>
                                    {
                                        // Every field is copied from the fetched product except
                                        // LastEdited, which is stamped with the current local time
                                        // and offset at the moment of the write.
                                        var prod = new Product()
                                        {
                                            ItemSKUId = productResult.Item1[0].ItemSKUId,
                                            AddedBy = productResult.Item1[0].AddedBy,
                                            AgeRestriction = productResult.Item1[0].AgeRestriction,
                                            AllowDiscount = productResult.Item1[0].AllowDiscount,
                                            AllowNegativeStock = productResult.Item1[0].AllowNegativeStock,
                                            Barcode = productResult.Item1[0].Barcode,
                                            CaseQty = productResult.Item1[0].CaseQty,
                                            CategoryName = productResult.Item1[0].CategoryName,
                                            CostPrice = productResult.Item1[0].CostPrice,
                                            DefaultPrice = productResult.Item1[0].DefaultPrice,
                                            DepartmentName = productResult.Item1[0].DepartmentName,
                                            Description = productResult.Item1[0].Description,
                                            DescriptionURL = productResult.Item1[0].DescriptionURL,
                                            Gender = productResult.Item1[0].Gender,
                                            Grouping = productResult.Item1[0].Grouping,
                                            Image = productResult.Item1[0].Image,
                                            IsActive = productResult.Item1[0].IsActive,
                                            IsDefault = productResult.Item1[0].IsDefault,
                                            IsInclusiveTax = productResult.Item1[0].IsInclusiveTax,
                                            IsOpnDept = productResult.Item1[0].IsOpnDept,
                                            IsTaxable = productResult.Item1[0].IsTaxable,
                                            IsVisible = productResult.Item1[0].IsVisible,
                                            ItemId = productResult.Item1[0].ItemId,
                                            CategoryId = productResult.Item1[0].CategoryId,
                                            DepartmentId = productResult.Item1[0].DepartmentId,
                                            ItemLocalName = productResult.Item1[0].ItemLocalName,
                                            ItemName = productResult.Item1[0].ItemName,
                                            ItemType = productResult.Item1[0].ItemType,
                                            LastEdited = DateTimeOffset.Now,
                                            ManufacturerBarcode = productResult.Item1[0].ManufacturerBarcode,
                                            ManufacturerName = productResult.Item1[0].ManufacturerName,
                                            Model = productResult.Item1[0].Model,
                                            Notes = productResult.Item1[0].Notes,
                                            PartitionKey = productResult.Item1[0].PartitionKey,
                                            PrintAsQRCodeOnReceipt = productResult.Item1[0].PrintAsQRCodeOnReceipt,
                                            PrintAsQRCodeOnReciept = productResult.Item1[0].PrintAsQRCodeOnReciept,
                                            PrintOnInvoice = productResult.Item1[0].PrintOnInvoice,
                                            ProductCode = productResult.Item1[0].ProductCode,
                                            Quantity = productResult.Item1[0].Quantity,
                                            SalePriceA = productResult.Item1[0].SalePriceA,
                                            SalePriceB = productResult.Item1[0].SalePriceB,
                                            SalePriceC = productResult.Item1[0].SalePriceC,
                                            SellQuantity = productResult.Item1[0].SellQuantity,
                                            ShowNotesWhen = productResult.Item1[0].ShowNotesWhen,
                                            SkuCode = productResult.Item1[0].SkuCode,
                                            SkuType = productResult.Item1[0].SkuType,
                                            SoldAs = productResult.Item1[0].SoldAs,
                                            Texable = productResult.Item1[0].Texable,
                                            TrackStock = productResult.Item1[0].TrackStock,
                                            Unit = productResult.Item1[0].Unit,
                                            UnitId = productResult.Item1[0].UnitId,
                                            UOMDescription = productResult.Item1[0].UOMDescription,
                                            UOMId = productResult.Item1[0].UOMId,
                                            VendorName = productResult.Item1[0].VendorName,
                                            VendorPart = productResult.Item1[0].VendorPart,
                                            WareHouseId = productResult.Item1[0].WareHouseId
                                        };

                                        // With update set to false, Realm adds the product as a
                                        // new object rather than overwriting one that shares its
                                        // primary key.
                                        _realmDb.Add(prod, false);
                                    });
                                }
                            }
                            // AddLink is posted to the main thread whether or not a product was
                            // stored, and runs after this method has already reached its finally
                            // block.
                            Device.BeginInvokeOnMainThread(async () => AddLink());
                            break;
                        }

                    case FunctionButtonActionType.DiscountAmount:
                        {
                            // Applies a fixed amount taken from the button's Parameter to the
                            // whole current invoice: a Realm Discount record is stored, a
                            // sale-processing discount is appended to the invoice, and the invoice
                            // is saved.
                            var cvm = DependencyService.Get<CartViewModel>();
                            // The partition key is "@" followed by branch, device and user joined
                            // by dashes: branch B1, device D2 and user U3 give "@B1-D2-U3". Id is
                            // a fresh GUID, so every press creates a new record.
                            var discount = new Discount()
                            {
                                Amount = functionButton.Parameter,
                                PartitionKey = "@" + App.BranchId + "-" + App.DeviceId + "-" + App.UserId,
                                Id = Guid.NewGuid().ToString(),
                                Type = DiscountType.FixedAmount,
                                Description = "",
                                DiscountAmount = functionButton.Parameter,
                                DiscountType = DiscountType.FixedAmount.GetEnumDisplayName(),
                                Quantity = "1",
                                SnapToSeven = false,
                                StickyAmount = true,
                                StickyQty = true,
                                Tax = false
                            };

                            // The invoice is changed in place through the cart view model's
                            // reference, so the discount added below is visible to the cart as
                            // well as to the save.
                            var inv = cvm.CurrentInvoice;

                            var discountadd = new CommonModel.Entities.SaleProcessing.Discount
                            {
                                Id = discount.Id,
                                DiscountAmount = Convert.ToDouble(discount.DiscountAmount),
                                DiscountType = discount.DiscountType,
                                InvoiceRefNumber = inv.InvoiceNumber,
                                InvoiceType = "CRSInvoiceNumber",
                                Tax = discount.Tax,
                                Quantity = discount.Quantity,
                                CreditTransactionPartitionKey = "",
                                CrsPartitionKey = "",
                                CrvPartitionKey = "",
                                CurrencyCode = inv.CurrencyCode,
                                DevicePartitionKey = inv.DevicePartitionKey,
                                PartitionKey = inv.PartitionKey,
                                SKU = "",
                                TotalAmount = inv.TotalAmount,
                                Total = decimal.Parse(functionButton.Parameter),
                                SubTotal = inv.SubTotal,
                                StoreNumber = inv.StoreNumber,
                                StoreName = inv.StoreName,
                                DiscountOn = inv.SubTotal,
                                Description = inv.SubTotal + "",
                                CurrencyRate = inv.CurrencyRate,
                                CustomerCompanyName = inv.CustomerCompanyName,
                                CustomerCompanyNumber = inv.CustomerCompanyNumber,
                                CustomerPartitionKey = inv.CustomerPartitionKey,
                                DeviceName = inv.DeviceName,
                                DeviceNumber = inv.DeviceNumber,
                            };

                            // Added to the in-memory invoice before either write, so the save
                            // below sends the invoice with this discount included.
                            inv.Discounts.Add(discountadd);
                            _realmDb.Write(() =>
                            {
                                // With update set to true, a stored object with the same primary
                                // key would be replaced; since Id is a new GUID, this stores a new
                                // record.
                                _realmDb.Add(discount, true);
                            });
                            // The lambda is async: the Write call returns as soon as SaveInvoice
                            // first awaits something unfinished, so the UnAuthorized check and
                            // anything after it run later, outside this method's try, and nothing
                            // here waits for them.
                            _realmDb.Write(async () =>
                            {
                                // Only an UnAuthorized response is acted on: it forces logout and
                                // ends the lambda. The same check follows every SaveInvoice call
                                // in this method.
                                if ((await DependencyService.Get<IInvoiceService>().SaveInvoice(inv, _cancellationTokenSource.Token)).Item2.ResponseCode == ResponseCode.UnAuthorized)
                                {
                                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                    return;
                                }
                            });
                            break;
                        }

                    case FunctionButtonActionType.DiscountPercentage:
                        {
                            // Same steps as the fixed-amount branch, with the discount typed as
                            // Percentage; the Realm record and the invoice discount share one
                            // GUID.
                            var cvm = DependencyService.Get<CartViewModel>();

                            var discountPercent = new Discount()
                            {
                                Amount = functionButton.Parameter,
                                PartitionKey = "@" + App.BranchId + "-" + App.DeviceId + "-" + App.UserId,
                                Id = Guid.NewGuid().ToString(),
                                Type = DiscountType.Percentage,
                                Description = "",
                                DiscountAmount = functionButton.Parameter,
                                DiscountType = DiscountType.Percentage.GetEnumDisplayName(),
                                Quantity = "1",
                                SnapToSeven = false,
                                StickyAmount = true,
                                StickyQty = true,
                                Tax = false
                            };

                            // The invoice total at this moment is the base for the percentage;
                            // later changes to the invoice do not alter the stored Total.
                            var inv = cvm.CurrentInvoice;

                            // Total is a share of TotalAmount: Parameter "10" on a total of 50.00
                            // gives 50.00 × (10 × 0.01) = 5.00. DiscountAmount keeps the
                            // percentage figure itself (10), not the money amount.
                            var discountadd = new CommonModel.Entities.SaleProcessing.Discount
                            {
                                Id = discountPercent.Id,
                                DiscountAmount = Convert.ToDouble(discountPercent.DiscountAmount),
                                DiscountType = discountPercent.DiscountType,
                                InvoiceRefNumber = inv.InvoiceNumber,
                                InvoiceType = "CRSInvoiceNumber",
                                Tax = discountPercent.Tax,
                                Quantity = discountPercent.Quantity,
                                CreditTransactionPartitionKey = "",
                                CrsPartitionKey = "",
                                CrvPartitionKey = "",
                                CurrencyCode = inv.CurrencyCode,
                                DevicePartitionKey = inv.DevicePartitionKey,
                                PartitionKey = inv.PartitionKey,
                                SKU = "",
                                TotalAmount = inv.TotalAmount,
                                Total = inv.TotalAmount * (decimal.Parse(functionButton.Parameter) * 0.01M),
                                SubTotal = inv.SubTotal,
                                StoreNumber = inv.StoreNumber,
                                StoreName = inv.StoreName,
                                DiscountOn = inv.SubTotal,
                                Description = inv.SubTotal + "",
                                CurrencyRate = inv.CurrencyRate,
                                CustomerCompanyName = inv.CustomerCompanyName,
                                CustomerCompanyNumber = inv.CustomerCompanyNumber,
                                CustomerPartitionKey = inv.CustomerPartitionKey,
                                DeviceName = inv.DeviceName,
                                DeviceNumber = inv.DeviceNumber,
                            };

                            // As in the fixed-amount branch, the discount joins the in-memory
                            // invoice before the writes and the save.
                            inv.Discounts.Add(discountadd);

                            // A separate write stores the Realm Discount record before the save is
                            // started.
                            _realmDb.Write(() =>
                            {
                                _realmDb.Add(discountPercent, true);
                            });
                            // Same async save-and-check as the fixed-amount branch; the check runs
                            // after this method has moved on.
                            _realmDb.Write(async () =>
                            {
                                if ((await DependencyService.Get<IInvoiceService>().SaveInvoice(inv, _cancellationTokenSource.Token)).Item2.ResponseCode == ResponseCode.UnAuthorized)
                                {
                                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                    return;
                                }
                            });
                            break;
                        }

                    case FunctionButtonActionType.Custom1:
                        {
                            // Marks the current invoice as a debit cash invoice, raises the cart's
                            // IsNoSaleClick flag and saves it; no tender, discount or item is
                            // added.
                            var cvm = DependencyService.Get<CartViewModel>();

                            var inv = cvm.CurrentInvoice;
                            inv.DocType = "Debit";
                            inv.DocumentType = "CashInvoice";

                            // The flag is set before the save starts, so the cart sees it whatever
                            // the save returns.
                            cvm.IsNoSaleClick = true;
                            _realmDb.Write(async () =>
                            {
                                if ((await DependencyService.Get<IInvoiceService>().SaveInvoice(inv, _cancellationTokenSource.Token)).Item2.ResponseCode == ResponseCode.UnAuthorized)
                                {
                                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                    return;
                                }
                            });
                            break;
                        }

                    case FunctionButtonActionType.Custom2:
                        break;

                    case FunctionButtonActionType.Custom3:
                        break;

                    case FunctionButtonActionType.LogOut:
                        {
                            // Logout is refused while the cart still holds items; the alert asks
                            // the user to suspend the cart first and the branch ends.
                            if (DependencyService.Get<CartViewModel>().CartItems.Count > 0)
                            {
                                await DependencyService.Get<IDialogService>().DisplayAlert("First Suspend Cart before Sign Out");
                                break;
                            }
                            // With an empty cart the logout command runs directly with the same
                            // argument used after an UnAuthorized save.
                            DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                            break;
                        }

                    case FunctionButtonActionType.IouInput:
                        {
                            // Settles the current invoice on account for the customer chosen in
                            // the payment view model: one tender for the full TotalAmount is
                            // appended, the cart is cleared, a receipt is printed and the invoice
                            // is saved.
                            var cvm = DependencyService.Get<CartViewModel>();

                            var inv = cvm.CurrentInvoice;
                            inv.DocType = "Debit";
                            inv.DocumentType = "CashInvoice";


                            // SelectedIouCustomer must be set: its PartitionKey fills AccountId
                            // and CreditPartitionKey, and its CompanyCode fills AccountRefNumber,
                            // PaymentCode and PaymentDesc, and, cast to ResponseCode, PaymentType.
                            var p2 = DependencyService.Get<PaymentViewModel>();

                            // SequenceNumber places this tender after those already on the
                            // invoice: with one earlier tender it is 2. InvoiceType is read from
                            // DocType, which was set to "Debit" just above.
                            var tnd = new CommonModel.Entities.SaleProcessing.Tender()
                            {
                                InvoiceRefNumber = inv.InvoiceRefNumber,
                                AccountId = p2.SelectedIouCustomer.PartitionKey,
                                AccountRefNumber = p2.SelectedIouCustomer.CompanyCode,
                                AuthorizationCode = "",
                                BankName = "",
                                BranchName = "",
                                AccountType = "",
                                AccountName = inv.CustomerCompanyName,
                                AccountNumber = inv.CustomerCompanyNumber,
                                ApprovedBy = "",
                                Billable = false,
                                CardType = "",
                                ChequeApproval = "",
                                Country = "",
                                CountryCode = "",
                                Amount = inv.TotalAmount,
                                CreditCardTender = new CommonModel.Entities.SaleProcessing.CreditCardTender(),
                                CreditPartitionKey = p2.SelectedIouCustomer.PartitionKey,
                                DeviceNumber = inv.DeviceNumber,
                                DevicePartitionKey = inv.DevicePartitionKey,
                                DrawerId = inv.DrawerId,
                                EchoData = "",
                                FinancialCost = 0,
                                HostCaption = "",
                                Id = Guid.NewGuid().ToString(),
                                InvoiceType = inv.DocType,
                                IsPMSApplicable = false,
                                IsLoyalty = false,
                                LoyaltyDetails = new CommonModel.Entities.SaleProcessing.LoyaltyDetails(),
                                Timestamp = DateTime.Now,
                                PaymentCode = p2.SelectedIouCustomer.CompanyCode,
                                PaymentDesc = p2.SelectedIouCustomer.CompanyCode.GetEnumDisplayName(),
                                PaymentType = (ResponseCode)p2.SelectedIouCustomer.CompanyCode,
                                PointsRedeemed = 0,
                                SequenceNumber = cvm.CurrentInvoice.Tenders.Count + 1,
                                StaffOverride = "",
                                TransactionNumber = "",
                                CustomerPartitionKey = inv.CustomerPartitionKey,
                                StaffOverrideId = 0,
                                SubmissionNumber = "",
                                SubmissionStatus = 0,
                                Points = 0,
                                PointsWorth = 0,
                                TranHeader1 = "",
                                TranHeader2 = "",
                                TranHeader3 = "",
                                TranHeader4 = "",
                                TranTrailor1 = "",
                                TranTrailor2 = "",
                                TranTrailor3 = "",
                            };

                            // The tender is appended in memory first; the write below only
                            // performs the UI updates, printing and save.
                            inv.Tenders.Add(tnd);
                            // AmountDue drops by whatever was staged in PreTenderedAmount, then
                            // both staging fields go back to zero: 30.00 due with 30.00
                            // pre-tendered leaves 0.00 due.
                            inv.AmountDue -= inv.PreTenderedAmount;
                            inv.TenderedAmount = 0;
                            inv.PreTenderedAmount = 0;
                            // The cart is cleared before the write, so the receipt printed inside
                            // it is requested after ClearFinalCart has returned.
                            cvm.ClearFinalCart();
                            _realmDb.Write(async () =>
                            {
                                // Hiding the IOU view and notifying IouTotalAmount run first
                                // inside the write, before the receipt and the save.
                                cvm.IouIsVisible = false;
                                DependencyService.Get<PaymentViewModel>().OnPropertyChanged(nameof(PaymentViewModel.IouTotalAmount));
                                // The printer name comes from application Properties under
                                // "LocalPrinterName"; the dictionary indexer throws
                                // KeyNotFoundException when that key was never stored.
                                var loc = Xamarin.Forms.Application.Current.Properties["LocalPrinterName"].ToString();
                                DependencyService.Get<IPrintService>().PrintTextReceipt(loc);

                                // The save starts only after the print call has returned; its
                                // UnAuthorized check runs later, as in the other branches.
                                if ((await DependencyService.Get<IInvoiceService>().SaveInvoice(inv, _cancellationTokenSource.Token)).Item2.ResponseCode == ResponseCode.UnAuthorized)
                                {
                                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                    return;
                                }
                            });

                            break;
                        }
                    case FunctionButtonActionType.ManualCard:
                        {
                            // Takes a card payment keyed in by hand: a card-entry dialog returns
                            // the card tender, which is checked, turned into a tender and applied,
                            // after which the cart is cleared and the invoice saved.
                            var cvm = DependencyService.Get<CartViewModel>();

                            var inv = cvm.CurrentInvoice;
                            inv.DocType = "Debit";
                            inv.DocumentType = "CashInvoice";

                            // The dialog receives the cart items and the invoice type; its result
                            // is read as the CreditCardTender that drives the rest of this branch.
                            var response = await DependencyService.Get<IDialogService>().PresentAsync(new CreditCardEntry("", DocumentType: "CashInvoice", InvoiceType: inv.InvoiceType, SaleItems: cvm.CartItems)) as CommonModel.Entities.SaleProcessing.CreditCardTender;

                            // A literal "Fail" in AccountType or AccountNumber, or either one
                            // containing the localized error-dialog text, counts as failure: the
                            // IOU view, entry value and stored auth code are reset and the method
                            // returns, with the finally block still running.
                            if (response.AccountType == "Fail" || response.AccountNumber == "Fail" || response.AccountType.Contains(ResourceKey.ERRORDIALOG.GetLocalized()) || response.AccountNumber.Contains(ResourceKey.ERRORDIALOG.GetLocalized()))
                            {
                                cvm.IouIsVisible = false;
                                cvm.EntryValue = null;
                                cvm._auth = "";
                                return;
                            }

                            // This tender carries only the card object, amount, reference number
                            // as AuthorizationCode, and account type and number; its other fields
                            // keep their defaults. CreditCardTender holds the same object as
                            // response, so later changes to response show through it.
                            var tnd = new CommonModel.Entities.SaleProcessing.Tender()
                            {
                                CreditCardTender = response,
                                Amount = (decimal)response.Amount,
                                AuthorizationCode = response.RetrivalReferenceNumber,
                                AccountType = response.AccountType,
                                AccountNumber = response.AccountNumber,
                            };
                            // Keeps the last colon-separated part of the cart's AuthorizationCode:
                            // "REF:12:AUTH:345" gives "345", and a code without colons is kept
                            // whole.
                            cvm._auth = cvm.AuthorizationCode.Split(':').LastOrDefault();
                            switch (cvm.PaymentCode)
                            {
                                case ResponseCode.CreditCard01:
                                    {
                                        // For CreditCard01 the response's AuthorizationCode is
                                        // rebuilt as REF, the reference number, AUTH and the last
                                        // colon part of the old code: reference R9 with code
                                        // "X:77" becomes "REF:R9:AUTH:77". The tender also gets
                                        // Type "CREDIT"; other payment codes leave both unchanged.
                                        var refNo = response.RetrivalReferenceNumber; var authCode = response.AuthorizationCode;
                                        response.AuthorizationCode = $"REF:{refNo}:AUTH:{authCode.Split(':').LastOrDefault()}";
                                        tnd.Type = "CREDIT";
                                        break;
                                    }
                                default:
                                    break;
                            }

                            // Both staging fields take the card amount before CreditCardTender is
                            // called with the payment view model's processing fee and the
                            // invoice's document types.
                            inv.TenderedAmount = (decimal)response.Amount;
                            inv.PreTenderedAmount = (decimal)response.Amount;

                            await cvm.CreditCardTender(DependencyService.Get<PaymentViewModel>().CreditCardProcessingFee, inv.DocumentType, inv.DocType);

                            // The cart is cleared only after the card-tender call has completed,
                            // and before the write that appends the tender.
                            cvm.ClearFinalCart();

                            _realmDb.Write(async () =>
                            {
                                // Inside the write the payment totals are recalculated first, then
                                // exactly one of two tenders is appended depending on whether the
                                // invoice is a return.
                                DependencyService.Get<CartViewModel>().CalculatePayment();
                                cvm.IouIsVisible = false;

                                // A return, spelled "Return" or "RETURN", with a positive
                                // TotalAmount gets a separate CREDIT CARD tender for that
                                // TotalAmount instead of the keyed tender; its EchoData is the
                                // auth code kept above, or a new GUID when that is empty.
                                if ((cvm.CurrentInvoice.InvoiceType == "Return" || cvm.CurrentInvoice.InvoiceType == "RETURN") && cvm.CurrentInvoice.TotalAmount > 0)
                                {
                                    var tn = new Tender()
                                    {
                                        Description = cvm.CurrentInvoice.TotalAmount.ToString(),
                                        AccountId = cvm.CurrentInvoice.CustomerPartitionKey,
                                        AccountRefNumber = cvm.CurrentInvoice.CustomerCompanyNumber,
                                        ApprovedBy = "N/A",
                                        AuthorizationCode = "N/A",
                                        BankName = cvm.CurrentInvoice.CustomerCompanyName + " " + cvm.CurrentInvoice.CustomerCompanyNumber,
                                        BranchName = cvm.YearEnd,
                                        Amount = cvm.CurrentInvoice.TotalAmount,
                                        CardType = "CREDIT CARD",
                                        ChequeApproval = "",
                                        CreditCardPayment = null,
                                        EchoData = !string.IsNullOrEmpty(cvm._auth) ? cvm._auth : System.Guid.NewGuid() + "",
                                        FinancialCost = 0,
                                        HostCaption = "",
                                        Id = System.Guid.NewGuid().ToString(),
                                        PartitionKey = cvm.CurrentInvoice.PartitionKey,
                                        InvoiceNumber = cvm.CurrentInvoice.InvoiceNumber,
                                        InvoiceRefNumber = cvm.CurrentInvoice.InvoiceRefNumber,
                                        InvoiceType = "CashInvoice",
                                        IsLoyalty = false,
                                        IsPMSApplicable = false,
                                        LoyaltyDetails = DependencyService.Get<PaymentViewModel>()._loyalty,
                                        Timestamp = DateTime.Now,
                                        PaymentCode = ResponseCode.CreditCard01,
                                        PaymentType = ResponseCode.CreditCard01,
                                        PointsRedeemed = 0,
                                        SequenceNumber = 2,
                                        TransactionNumber = inv.InvoiceNumber,
                                        StaffOverride = "",
                                        StaffOverrideId = 0,
                                        SubmissionNumber = "",
                                        Points = 0,
                                        PointsWorth = 0,
                                        SubmissionStatus = SubmissionStatus.Pending
                                    };
                                    // After this tender, AmountDue first drops by the staged
                                    // amount and is then, with TotalAmount, set to zero whatever
                                    // the subtraction gave.
                                    inv.Tenders.Add(tn);
                                    inv.AmountDue -= inv.PreTenderedAmount;
                                    inv.TenderedAmount = 0;
                                    cvm.CurrentInvoice.TotalAmount = 0;
                                    cvm.CurrentInvoice.AmountDue = 0;
                                }
                                else
                                {
                                    // Any other case appends the keyed tender, takes
                                    // PreTenderedAmount off AmountDue and clears both staging
                                    // fields: 40.00 due with 40.00 staged leaves 0.00.
                                    inv.Tenders.Add(tnd);
                                    inv.AmountDue -= inv.PreTenderedAmount;
                                    inv.TenderedAmount = 0;
                                    inv.PreTenderedAmount = 0;
                                }

                                // The save and its UnAuthorized check follow whichever tender was
                                // appended.
                                if ((await DependencyService.Get<IInvoiceService>().SaveInvoice(inv, _cancellationTokenSource.Token)).Item2.ResponseCode == ResponseCode.UnAuthorized)
                                {
                                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                    return;
                                }
                            });

                            break;
                        }

                    case FunctionButtonActionType.QuickCashAmount:
                        {
                            // Pays with a quick-cash amount: the value picked in the cart view
                            // model is compared with the button's Parameter, and a cash tender is
                            // appended whose amount and change fields depend on whether they
                            // match.
                            var cvm = DependencyService.Get<CartViewModel>();

                            var inv = cvm.CurrentInvoice;
                            inv.DocType = "Debit";
                            inv.DocumentType = "CashInvoice";

                            var p2 = DependencyService.Get<PaymentViewModel>();
                            // PaymentCode, PaymentDesc and CurrencyCode all come from the payment
                            // view model's SelectedTender, which must be set; HostCaption and
                            // TransactionNumber come from the terminal on the cart's LineItem.
                            CommonModel.Entities.SaleProcessing.Tender tnd = new CommonModel.Entities.SaleProcessing.Tender()
                            {
                                InvoiceRefNumber = inv.InvoiceRefNumber,
                                Description = cvm.SelectedQuickCash.Values.ToString().ToUpper(),
                                AccountId = "",
                                AccountRefNumber = "",
                                AccountName = "",
                                AccountNumber = "",
                                AccountType = "Cash",
                                ApprovedBy = "N/A",
                                AuthorizationCode = "N/A",
                                BankName = "",
                                BranchName = cvm.YearEnd,
                                Amount = inv.TotalAmount,
                                CardType = "N/A",
                                ChequeApproval = "",
                                CountryCode = "",
                                Country = "N/A",
                                CreditCardPayment = null,
                                EchoData = "" + Guid.NewGuid(),
                                FinancialCost = 0,
                                HostCaption = cvm.LineItem.Entities.SaleProcessingOperations.Terminal.TerminalName,
                                Id = Guid.NewGuid().ToString(),
                                PartitionKey = App.DeviceTerminalPartitionKey,
                                InvoiceType = "CashInvoice",
                                IsLoyalty = false,
                                LoyaltyDetails = p2._loyalty,
                                Timestamp = DateTime.Now,
                                PaymentCode = (ResponseCode)p2.SelectedTender.PaymentCode,
                                PointsRedeemed = 0,
                                SequenceNumber = 2,
                                TransactionNumber = cvm.LineItem.Entities.SaleProcessingOperations.Terminal.TerminalNo,
                                StaffOverride = "",
                                StaffOverrideId = 0,
                                SubmissionNumber = "",
                                SubmissionStatus = 0,
                                Points = 0,
                                PointsWorth = 0,
                                TranHeader1 = "",
                                TranHeader2 = "",
                                TranHeader3 = "",
                                TranHeader4 = "",
                                TranTrailor1 = "",
                                TranTrailor2 = "",
                                TranTrailor3 = "",
                                IsPMSApplicable = false,
                                IsCashTypeCurrency = false,

                                PaymentDesc = ((ResponseCode)p2.SelectedTender.PaymentCode).GetEnumDisplayName(),
                                CurrencyCode = ((ResponseCode)p2.SelectedTender.PaymentCode).ToString(),
                                TenderedCurrency = cvm.SelectedQuickCash.Values.ToString().ToUpper(),
                                TenderedCurrencyRate = 0,
                                TenderCurrencyRate = 0,
                                CashBack = 0,
                                ChequeDetails = ""
                            };

                            // EntryValue holds the picked quick-cash value as text; it is what the
                            // comparison and the matching path's amount computation use.
                            cvm.EntryValue = cvm.SelectedQuickCash.Value.ToString();

                            if (string.IsNullOrEmpty(cvm.EntryValue))
                                return;


                            var parameterValue = functionButton.Parameter;
                            // The comparison is on strings: Parameter goes through decimal and
                            // back, which keeps its trailing zeros, so Parameter "20" matches an
                            // entry of "20" while "20.00" does not. Both conversions follow the
                            // current culture.
                            if (cvm.EntryValue == Convert.ToDecimal(parameterValue).ToString())
                            {
                                // Matching path: the tender is appended and payment recalculated
                                // before the tender's amount is computed from the entry text, the
                                // invoice total and a rate of zero.
                                _realmDb.Write(async () =>
                                {
                                    cvm.CurrentInvoice.Tenders.Add(tnd);
                                    cvm.CalculatePayment();
                                    tnd.Amount = InputProcessor(cvm.EntryValue, inv.TotalAmount, tnd.TenderedCurrencyRate);
                                    inv.AmountDue -= inv.PreTenderedAmount;
                                    inv.TenderedAmount = 0;
                                    inv.PreTenderedAmount = 0;
                                    // ChangeDue and CashBack are copied from the invoice after the
                                    // recalculation, so they reflect the totals at that point.
                                    tnd.ChangeDue = inv.ChangeDue;
                                    tnd.CashBack = inv.CashBack;
                                    tnd.ChequeDetails = "";

                                    // The UI resets after this check run only when the save did
                                    // not return UnAuthorized.
                                    if ((await DependencyService.Get<IInvoiceService>().SaveInvoice(inv, _cancellationTokenSource.Token)).Item2.ResponseCode == ResponseCode.UnAuthorized)
                                    {
                                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                        return;
                                    }


                                    // Entry and amount display are cleared, payment is
                                    // recalculated again with the new tender in place, and the IOU
                                    // view is hidden.
                                    cvm.EntryValue = "";
                                    cvm.Amount = "$0.00";

                                    DependencyService.Get<CartViewModel>().CalculatePayment();
                                    cvm.IouIsVisible = false;

                                });

                                // This break ends the switch, so the non-matching path below is
                                // skipped.
                                break;
                            }
                            // Non-matching path: the amount comes from Parameter itself rather
                            // than the entry, EntryValue is cleared at once, and no payment
                            // recalculation runs.
                            tnd.Amount = InputProcessor(functionButton.Parameter, inv.TotalAmount, tnd.TenderedCurrencyRate);
                            cvm.EntryValue = "";

                            _realmDb.Write(async () =>
                            {
                                inv.Tenders.Add(tnd);

                                inv.AmountDue -= inv.PreTenderedAmount;
                                inv.TenderedAmount = 0;
                                inv.PreTenderedAmount = 0;
                                // Change due on this tender is fixed at zero instead of being
                                // taken from the invoice.
                                tnd.ChangeDue = 0;

                                if ((await DependencyService.Get<IInvoiceService>().SaveInvoice(inv, _cancellationTokenSource.Token)).Item2.ResponseCode == ResponseCode.UnAuthorized)
                                {
                                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                    return;
                                }

                                // EntryValue is cleared again here, after the save, alongside the
                                // amount display and the IOU view.
                                cvm.EntryValue = "";
                                cvm.Amount = "$0.00";
                                cvm.IouIsVisible = false;
                            });
                            break;
                        }
                    case FunctionButtonActionType.QuickCashCard:
                        {
                            // Same flow as the quick-cash branch, but the tender is fixed to
                            // CreditCard01 with currency code USD and card type CREDIT CARD, and
                            // EchoData is the invoice's authorization code followed by a new GUID.
                            var cvm = DependencyService.Get<CartViewModel>();

                            var inv = cvm.CurrentInvoice;
                            inv.DocType = "Debit";
                            inv.DocumentType = "CashInvoice";


                            var p2 = DependencyService.Get<PaymentViewModel>();

                            // Amount starts at the invoice total and is overwritten on both paths
                            // below before the tender is saved.
                            var tnd = new CommonModel.Entities.SaleProcessing.Tender()
                            {
                                InvoiceRefNumber = inv.InvoiceRefNumber,
                                Description = cvm.SelectedQuickCash.Values.ToString().ToUpper(),
                                AccountId = "",
                                AccountRefNumber = "",
                                AccountName = "",
                                AccountNumber = "",
                                AccountType = "CASH",
                                ApprovedBy = "N/A",
                                AuthorizationCode = "N/A",
                                BankName = "",
                                BranchName = cvm.YearEnd,
                                Amount = cvm.CurrentInvoice.TotalAmount,
                                CardType = "CREDIT CARD",
                                ChequeApproval = "",
                                CountryCode = "",
                                Country = "",
                                CreditCardPayment = null,
                                EchoData = inv.AuthorizationCode + Guid.NewGuid(),
                                FinancialCost = 0,
                                HostCaption = "",
                                Id = Guid.NewGuid().ToString(),
                                PartitionKey = App.DeviceTerminalPartitionKey,
                                InvoiceType = "CashInvoice",
                                IsLoyalty = false,
                                LoyaltyDetails = p2._loyalty,
                                Timestamp = DateTime.Now,
                                PaymentCode = ResponseCode.CreditCard01,
                                PointsRedeemed = 0,
                                SequenceNumber = 2,
                                TransactionNumber = "",
                                StaffOverride = "",
                                StaffOverrideId = 0,
                                SubmissionNumber = "",
                                SubmissionStatus = 0,
                                Points = 0,
                                PointsWorth = 0,
                                TranHeader1 = "",
                                TranHeader2 = "",
                                TranHeader3 = "",
                                TranHeader4 = "",
                                TranTrailor1 = "",
                                TranTrailor2 = "",
                                TranTrailor3 = "",
                                IsPMSApplicable = false,
                                IsCashTypeCurrency = false,

                                ChequeDetails = "",
                                CashBack = 0,
                                ChangeDue = 0,
                                OtherAccountType = "",
                                PaymentDesc = ResponseCode.CreditCard01.GetEnumDisplayName(),
                                Custom1 = "",
                                Custom2 = "",
                                Custom3 = "",
                                CurrencyCode = "USD",
                                TenderedCurrency = cvm.SelectedQuickCash.Values.ToString().ToUpper(),
                                TenderedCurrencyRate = 0,
                                TenderCurrencyRate = 0,

                                Quantity = 0.0,
                                Unit = ""
                            };

                            cvm.EntryValue = cvm.SelectedQuickCash.Value.ToString();

                            if (string.IsNullOrEmpty(cvm.EntryValue))
                                return;


                            var parameterValue = functionButton.Parameter;
                            // Same string comparison as the quick-cash branch: the entry must
                            // equal Parameter after a round trip through decimal.
                            if (cvm.EntryValue == Convert.ToDecimal(parameterValue).ToString())
                            {
                                _realmDb.Write(async () =>
                                {
                                    // Unlike the quick-cash branch, payment is recalculated and
                                    // the amount set before the tender is appended, so the
                                    // recalculation runs without this tender.
                                    DependencyService.Get<CartViewModel>().CalculatePayment();
                                    tnd.Amount = InputProcessor(cvm.EntryValue, inv.TotalAmount, tnd.TenderedCurrencyRate);
                                    inv.Tenders.Add(tnd);

                                    inv.AmountDue -= inv.PreTenderedAmount;
                                    inv.TenderedAmount = 0;
                                    inv.PreTenderedAmount = 0;
                                    // ChangeDue and CashBack are copied from the invoice after the
                                    // first recalculation and before the save.
                                    tnd.ChangeDue = inv.ChangeDue;
                                    tnd.CashBack = inv.CashBack;
                                    tnd.ChequeDetails = "";


                                    if ((await DependencyService.Get<IInvoiceService>().SaveInvoice(inv, _cancellationTokenSource.Token)).Item2.ResponseCode == ResponseCode.UnAuthorized)
                                    {
                                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                        return;
                                    }


                                    cvm.EntryValue = "";
                                    cvm.Amount = "$0.00";

                                    // A second recalculation runs after the save has returned,
                                    // with the tender now on the invoice.
                                    DependencyService.Get<CartViewModel>().CalculatePayment();
                                    cvm.IouIsVisible = false;

                                });

                                break;
                            }
                            // Non-matching path: amount from Parameter, entry cleared, change due
                            // fixed at zero, no recalculation.
                            tnd.Amount = InputProcessor(functionButton.Parameter, inv.TotalAmount, tnd.TenderedCurrencyRate);
                            cvm.EntryValue = "";

                            _realmDb.Write(async () =>
                            {
                                inv.Tenders.Add(tnd);

                                inv.AmountDue -= inv.PreTenderedAmount;
                                inv.TenderedAmount = 0;
                                inv.PreTenderedAmount = 0;
                                tnd.ChangeDue = 0;

                                if ((await DependencyService.Get<IInvoiceService>().SaveInvoice(inv, _cancellationTokenSource.Token)).Item2.ResponseCode == ResponseCode.UnAuthorized)
                                {
                                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                    return;
                                }

                                cvm.EntryValue = "";
                                cvm.Amount = "$0.00";
                                cvm.IouIsVisible = false;
                            });
                            break;
                        }

                    case FunctionButtonActionType.PayExactAmount:
                        {
                            // Pays an exact amount given by the button's Parameter in the selected
                            // tender type; while the IOU view is open it only copies the IOU
                            // amount into the entry.
                            var cvm = DependencyService.Get<CartViewModel>();

                            if (cvm.IouIsVisible == true)
                            {
                                // Rounds to two places with Math.Round's default banker's
                                // rounding: 12.345 becomes 12.34 and 12.355 becomes 12.36. Nothing
                                // is tendered or saved on this path.
                                cvm.EntryValue = Math.Round(Convert.ToDecimal(cvm.IouAmount), 2).ToString();
                                return;
                            }
                            var p2 = DependencyService.Get<PaymentViewModel>();
                            // Account fields come from the invoice's customer, while PaymentCode,
                            // PaymentDesc, CurrencyCode and TenderedCurrency all come from the
                            // payment view model's SelectedTender.
                            var tnd = new CommonModel.Entities.SaleProcessing.Tender()
                            {
                                InvoiceRefNumber = cvm.CurrentInvoice.InvoiceRefNumber,
                                AccountId = cvm.CurrentInvoice.CustomerPartitionKey,
                                AccountRefNumber = cvm.CurrentInvoice.CustomerCompanyNumber,
                                AccountType = "Cash",
                                AccountNumber = "",
                                ApprovedBy = "N/A",
                                AuthorizationCode = "N/A",
                                BankName = cvm.CurrentInvoice.CustomerCompanyName,
                                BranchName = cvm.YearEnd,
                                Amount = cvm.CurrentInvoice.TotalAmount,
                                CardType = "N/A",
                                ChequeApproval = "",
                                CountryCode = "N/A",
                                Country = "N/A",
                                CreditCardPayment = null,
                                EchoData = "" + Guid.NewGuid(),
                                FinancialCost = 0,
                                HostCaption = cvm.LineItem.Entities.SaleProcessingOperations.Terminal.TerminalName,
                                Id = Guid.NewGuid().ToString(),
                                PartitionKey = App.DeviceTerminalPartitionKey,
                                InvoiceType = "CashInvoice",
                                IsLoyalty = false,
                                LoyaltyDetails = p2._loyalty,
                                Timestamp = DateTime.Now,
                                PaymentCode = (ResponseCode)p2.SelectedTender.PaymentCode,
                                PointsRedeemed = 0,
                                SequenceNumber = 2,
                                TransactionNumber = cvm.LineItem.Entities.SaleProcessingOperations.Terminal.TerminalNo,
                                StaffOverride = "",
                                StaffOverrideId = 0,
                                SubmissionNumber = "",
                                SubmissionStatus = 0,
                                Points = 0,
                                PointsWorth = 0,
                                TranHeader1 = "",
                                TranHeader2 = "",
                                TranHeader3 = "",
                                TranHeader4 = "",
                                TranTrailor1 = "",
                                TranTrailor2 = "",
                                TranTrailor3 = "",
                                IsPMSApplicable = false,
                                IsCashTypeCurrency = false,

                                PaymentDesc = ((ResponseCode)p2.SelectedTender.PaymentCode).GetEnumDisplayName(),
                                CurrencyCode = ((ResponseCode)p2.SelectedTender.PaymentCode).ToString(),
                                TenderedCurrency = ((ResponseCode)p2.SelectedTender.PaymentCode).ToString(),
                                TenderCurrencyRate = 0,
                                TenderedCurrencyRate = 0,
                                CashBack = 0,
                                ChequeDetails = ""
                            };
                            // Parameter gains ".00" when it has no dot: "15" becomes "15.00",
                            // while "15.5" stays as it is.
                            cvm.EntryValue = functionButton.Parameter.Contains(".") ? functionButton.Parameter : functionButton.Parameter + ".00";

                            if (string.IsNullOrEmpty(cvm.EntryValue))
                                return;


                            var parameterdValue = functionButton.Parameter;
                            // With a dot as the decimal separator, a Parameter without a dot does
                            // not match here ("15.00" against "15"), while one with a dot such as
                            // "15.50" does; both paths compute the same tender amount.
                            if (cvm.EntryValue == Convert.ToDecimal(parameterdValue).ToString())
                            {
                                tnd.Amount = InputProcessor(parameterdValue, cvm.CurrentInvoice.TotalAmount, tnd.TenderedCurrencyRate);
                                // The matching path recalculates payment before appending the
                                // tender; the other path appends without that first recalculation.
                                _realmDb.Write(async () =>
                                {
                                    DependencyService.Get<CartViewModel>().CalculatePayment();
                                    cvm.CurrentInvoice.Tenders.Add(tnd);
                                    cvm.CurrentInvoice.AmountDue -= cvm.CurrentInvoice.PreTenderedAmount;
                                    cvm.CurrentInvoice.TenderedAmount = 0;
                                    cvm.CurrentInvoice.PreTenderedAmount = 0;

                                    if ((await DependencyService.Get<IInvoiceService>().SaveInvoice(cvm.CurrentInvoice, _cancellationTokenSource.Token)).Item2.ResponseCode == ResponseCode.UnAuthorized)
                                    {
                                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                        return;
                                    }

                                    cvm.EntryValue = "";
                                    cvm.Amount = "$0.00";
                                    // Task.Yield makes the rest of the lambda run as a separate
                                    // continuation, so the final recalculation happens after
                                    // control has returned to the caller's context.
                                    await Task.Yield();
                                    DependencyService.Get<CartViewModel>().CalculatePayment();
                                });

                                break;
                            }
                            // Non-matching path: the amount is computed from Parameter and the
                            // entry is cleared before the write.
                            tnd.Amount = InputProcessor(parameterdValue, cvm.CurrentInvoice.TotalAmount, tnd.TenderedCurrencyRate);
                            cvm.EntryValue = "";

                            _realmDb.Write(async () =>
                            {
                                cvm.CurrentInvoice.Tenders.Add(tnd);

                                cvm.CurrentInvoice.AmountDue -= cvm.CurrentInvoice.PreTenderedAmount;
                                cvm.CurrentInvoice.TenderedAmount = 0;
                                cvm.CurrentInvoice.PreTenderedAmount = 0;

                                if ((await DependencyService.Get<IInvoiceService>().SaveInvoice(cvm.CurrentInvoice, _cancellationTokenSource.Token)).Item2.ResponseCode == ResponseCode.UnAuthorized)
                                {
                                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                    return;
                                }

                                // Entry and amount display are reset after the save, then payment
                                // is recalculated once the yield has resumed.
                                cvm.EntryValue = "";
                                cvm.Amount = "$0.00";
                                await Task.Yield();
                                DependencyService.Get<CartViewModel>().CalculatePayment();
                            });
                            break;
                        }

                    case FunctionButtonActionType.Reason:
                        {
                            // Reason has no action here beyond the shared finally work.
                            break;
                        }

                    case FunctionButtonActionType.DisplayImage:
                        {
                            // Replaces a button's image with a file the user picks: the old
                            // image's FileResource is dropped, the new one stored, and the button
                            // re-added to its category. A null result skips the whole change.
                            var res = await DependencyService.Get<IDialogService>().RequestFile();

                            if (res != null)
                            {
                                FunctionBut SelectedFunction = new FunctionBut();
                                // The previous image is found by Icon in the in-memory category
                                // with Id "M_2", not by button Id; that category and a button with
                                // the same Icon must exist, or the chained access throws into the
                                // catch.
                                var previmg = DependencyService.Get<FunctionViewModel>().FunctionCategoryMenu.Where(X => X.Id == "M_2").FirstOrDefault().Items.Where(x => x.Icon == functionButton.Icon).FirstOrDefault().Image;
                                if (DependencyService.Get<FunctionViewModel>().FunctionMenu != null)
                                {
                                    // Scans every in-memory category for the button Id; when
                                    // several match, the last one wins, and with none
                                    // SelectedFunction stays the fresh empty instance.
                                    foreach (FunctionCategory itm in DependencyService.Get<FunctionViewModel>().FunctionCategoryMenu)
                                    {
                                        foreach (FunctionButton btn in itm.Items)
                                        {
                                            if (btn.Id == functionButton.Id)
                                            {
                                                SelectedFunction = btn;
                                            }
                                        }
                                    }

                                    using (var tran = _realmDb.BeginWrite())
                                    {
                                        // The stored FileResource whose Base64 equals the previous
                                        // image is removed if there is one; all records are loaded
                                        // into memory for the comparison.
                                        var v = _realmDb.All<POSCrossApp.Models.RealmModels.FileResource>().ToList().Where(x => x.Base64 == previmg).FirstOrDefault();
                                        if (v != null)
                                            _realmDb.Remove(v);
                                        tran.Commit();
                                    }
                                    // The picked file is stored as a new FileResource with the
                                    // ".png" extension in its own transaction.
                                    _realmDb.Write(() =>
                                    {
                                        _realmDb.Add(new POSCrossApp.Models.RealmModels.FileResource { Base64 = res, Extension = ".png" });

                                    });

                                    using (var trans = _realmDb.BeginWrite())
                                    {
                                        // First throws if no stored category has the button's
                                        // category Id; a button missing from that category is
                                        // simply not removed.
                                        var i = _realmDb.All<POSCrossApp.Models.RealmModels.FunctionCategory>().First(itm => itm.Id == functionButton.FunctionCategoryId)
                                                          .Items.Where(x => x.Id == functionButton.Id).FirstOrDefault();

                                        if (i != null)
                                            _realmDb.Remove(i);
                                        trans.Commit();
                                    }
                                    // The selected button is re-added to its category with its Image replaced.
                                    _realmDb.Write(() =>
                                    {
                                        // SelectedFunction is the object taken from
                                        // FunctionCategoryMenu, so setting its Image here also
                                        // changes the in-memory menu entry, not only the stored
                                        // copy.
                                        var v = SelectedFunction;
                                        v.Image = res;
                                        _realmDb.All<POSCrossApp.Models.RealmModels.FunctionCategory>().First(itm => itm.Id == functionButton.FunctionCategoryId).Items.Add(v);

                                    });
                                    // This break leaves the switch; when FunctionMenu is null the
                                    // outer break is reached with nothing changed.
                                    break;
                                }
                            }
                            break;
                        }

                    case FunctionButtonActionType.AddToCart:

                        // Adds the product selected in ProductViewModel as a new cart line with
                        // quantity 1 and a matching invoice item, then saves the invoice.
                        void AddItemToCart()
                        {
                            // Assigns the item variable from the method start, replacing the
                            // cart's selected item for the rest of this call. Each field is read
                            // through a fresh DependencyService lookup of the same
                            // SelectedProduct, which must be set.
                            item = new CartItem()
                            {
                                Id = Guid.NewGuid(),
                                DueDate = DateTime.Now,
                                ItemId = DependencyService.Get<ProductViewModel>().SelectedProduct.ItemId,
                                ItemName = DependencyService.Get<ProductViewModel>().SelectedProduct.ItemName,
                                Custom1 = DependencyService.Get<ProductViewModel>().SelectedProduct.Custom1,
                                Custom3 = DependencyService.Get<ProductViewModel>().SelectedProduct.Custom3,
                                ItemSKU = DependencyService.Get<ProductViewModel>().SelectedProduct.ItemSKU,
                                ItemSKUId = DependencyService.Get<ProductViewModel>().SelectedProduct.ItemSKUId,
                                ItemSKUTypeName = DependencyService.Get<ProductViewModel>().SelectedProduct.ItemSKUTypeName,
                                DocumentTypeId = DependencyService.Get<ProductViewModel>().SelectedProduct.DocumentTypeId,
                                DocumentLedger = DependencyService.Get<ProductViewModel>().SelectedProduct.DocumentLedger,
                                KeyIn = false,
                                Override = null,
                                AgeRestriction = DependencyService.Get<ProductViewModel>().SelectedProduct.AgeRestriction,
                                AllowDiscount = DependencyService.Get<ProductViewModel>().SelectedProduct.AllowDiscount,
                                CaseQty = DependencyService.Get<ProductViewModel>().SelectedProduct.CaseQty,
                                PH = DependencyService.Get<ProductViewModel>().SelectedProduct.PH,
                                ShowNotesWhen = DependencyService.Get<ProductViewModel>().SelectedProduct.ShowNotesWhen,
                                CostPrice = DependencyService.Get<ProductViewModel>().SelectedProduct.CostPrice,
                                Image = DependencyService.Get<ProductViewModel>().SelectedProduct.Image,
                                SalePriceA = DependencyService.Get<ProductViewModel>().SelectedProduct.SalePriceA,
                                SalePriceB = DependencyService.Get<ProductViewModel>().SelectedProduct.SalePriceB,
                                SalePriceC = DependencyService.Get<ProductViewModel>().SelectedProduct.SalePriceC,
                                BOM = DependencyService.Get<ProductViewModel>().SelectedProduct.BOM,
                                DefaultPrice = DependencyService.Get<ProductViewModel>().SelectedProduct.DefaultPrice,
                                DepartmentId = DependencyService.Get<ProductViewModel>().SelectedProduct.DepartmentId,
                                DepartmentName = DependencyService.Get<ProductViewModel>().SelectedProduct.DepartmentName,
                                Description = DependencyService.Get<ProductViewModel>().SelectedProduct.Description,
                                DescriptionURL = DependencyService.Get<ProductViewModel>().SelectedProduct.DescriptionURL,
                                DeviceNumber = DependencyService.Get<ProductViewModel>().SelectedProduct.DeviceNumber,
                                DiscountAmount = DependencyService.Get<ProductViewModel>().SelectedProduct.DiscountAmount,
                                DiscountPercentage = DependencyService.Get<ProductViewModel>().SelectedProduct.DiscountPercentage,
                                DiscountQty = DependencyService.Get<ProductViewModel>().SelectedProduct.DiscountQty,
                                DiscountType = DependencyService.Get<ProductViewModel>().SelectedProduct.DiscountType,
                                Gender = DependencyService.Get<ProductViewModel>().SelectedProduct.Gender,
                                Grouping = DependencyService.Get<ProductViewModel>().SelectedProduct.Grouping,
                                IsAssignColor = DependencyService.Get<ProductViewModel>().SelectedProduct.IsAssignColor,
                                IsInclusiveTax = DependencyService.Get<ProductViewModel>().SelectedProduct.IsInclusiveTax,
                                IsOpnDept = DependencyService.Get<ProductViewModel>().SelectedProduct.IsOpnDept,
                                IsTaxable = DependencyService.Get<ProductViewModel>().SelectedProduct.IsTaxable,
                                IsVisible = DependencyService.Get<ProductViewModel>().SelectedProduct.IsVisible,
                                LastEdited = DependencyService.Get<ProductViewModel>().SelectedProduct.LastEdited,
                                ManufacturerBarcode = DependencyService.Get<ProductViewModel>().SelectedProduct.ManufacturerBarcode,
                                ManufacturerName = DependencyService.Get<ProductViewModel>().SelectedProduct.ManufacturerName,
                                Model = DependencyService.Get<ProductViewModel>().SelectedProduct.Model,
                                Modified = DependencyService.Get<ProductViewModel>().SelectedProduct.Modified,
                                Notes = DependencyService.Get<ProductViewModel>().SelectedProduct.Notes,
                                PartitionKey = DependencyService.Get<ProductViewModel>().SelectedProduct.PartitionKey,
                                PrintAsQRCodeOnReceipt = DependencyService.Get<ProductViewModel>().SelectedProduct.PrintAsQRCodeOnReceipt,
                                PrintAsQRCodeOnReciept = DependencyService.Get<ProductViewModel>().SelectedProduct.PrintAsQRCodeOnReciept,
                                PrintOnInvoice = DependencyService.Get<ProductViewModel>().SelectedProduct.PrintOnInvoice,
                                ProductCode = DependencyService.Get<ProductViewModel>().SelectedProduct.ProductCode,
                                Quantity = DependencyService.Get<ProductViewModel>().SelectedProduct.Quantity,
                                SellQuantity = (SellQuantity)DependencyService.Get<ProductViewModel>().SelectedProduct.SellQuantity,
                                SkuCode = DependencyService.Get<ProductViewModel>().SelectedProduct.SkuCode,
                                SkuType = DependencyService.Get<ProductViewModel>().SelectedProduct.SkuType,
                                SoldAs = DependencyService.Get<ProductViewModel>().SelectedProduct.SoldAs,
                                Texable = DependencyService.Get<ProductViewModel>().SelectedProduct.Texable,
                                TrackStock = DependencyService.Get<ProductViewModel>().SelectedProduct.TrackStock,
                                Unit = DependencyService.Get<ProductViewModel>().SelectedProduct.Unit,
                                VendorName = DependencyService.Get<ProductViewModel>().SelectedProduct.VendorName,
                                VendorPart = DependencyService.Get<ProductViewModel>().SelectedProduct.VendorPart,
                                Qty = 1
                            };

                            // The invoice item points back to the cart line through InvoiceItemId
                            // set to the cart line's Id, which the remove and minus branches use
                            // to find it.
                            var cvm = DependencyService.Get<CartViewModel>();
                            var inv = cvm.CurrentInvoice;
                            // PackageQty is 1 for Each and CaseQty otherwise. For Sale_Price with
                            // DefaultPrice 12.00 and CaseQty 6: when SellQuantity is Each, the
                            // price is 12.00 if it also equals EachCaseSale or SalePriceCostSale,
                            // else 12.00 / 6 = 2.00; EachCaseSale or CasePriceCostSale give 12.00;
                            // any other value gives 12.00 × 6 = 72.00.
                            var invItem = new CommonModel.Entities.SaleProcessing.InvoiceItem()
                            {
                                Id = Guid.NewGuid(),
                                Image = item.Image,
                                InvoiceItemId = item.Id,
                                InvoiceId = inv.Id,

                                Custom1 = item.Custom1,
                                Custom3 = item.Custom3,

                                BOM = item.BOM,
                                IsAssignColor = item.IsAssignColor,
                                DeviceNumber = item.DeviceNumber,
                                DocumentTypeId = item.DocumentTypeId,
                                DocumentLedger = item.DocumentLedger,
                                VendorPart = item.VendorPart,
                                VendorName = item.VendorName,
                                ManufacturerBarcode = item.ManufacturerBarcode,
                                Modified = item.Modified,
                                ManufacturerName = item.ManufacturerName,
                                PartitionKey = item.PartitionKey,

                                Quantity = item.Qty,
                                PH = item.PH,
                                ItemSKU = item.ItemSKU,

                                NetTax = 0,
                                InvoiceNumber = inv.InvoiceNumber,
                                IsDeposit = 0,
                                PackageQty = item.SellQuantity == CommonModel.Entities.SaleProcessing.SellQuantity.Each ? 1 : item.CaseQty,
                                PriceChange = 0,
                                PromotionId = "",
                                RegularPrice = item.DefaultPrice,
                                SalePrice = item.DefaultPrice,
                                StoreNumber = App.StoreId,
                                IsClubCardItem = 0,
                                AgeRestriction = item.AgeRestriction,
                                DefaultPrice = item.DefaultPrice,
                                ExtraTaxable = item.IsTaxable,
                                DepartmentName = item.DepartmentName,
                                DepartmentId = item.DepartmentId,
                                Description = item.Description,
                                DescriptionURL = item.DescriptionURL,
                                DiscountAmount = 0,
                                DiscountPercentage = 0,
                                DiscountQty = 0,
                                DiscountType = DiscountType.Percentage.ToString(),
                                Gender = item.Gender,
                                Grouping = item.Grouping,
                                IsInclusiveTax = item.IsInclusiveTax,
                                IsOpnDept = item.IsOpnDept,
                                IsTaxable = item.IsTaxable,
                                IsVisible = item.IsVisible,
                                ItemId = item.ItemId,
                                ItemName = item.ItemName,
                                ItemSKUId = item.ItemSKUId,
                                ItemSKUTypeName = item.ItemSKUTypeName,
                                Sale_Price = (double)(item.SellQuantity == CommonModel.Entities.SaleProcessing.SellQuantity.Each
                                                     ? item.SellQuantity == CommonModel.Entities.SaleProcessing.SellQuantity.EachCaseSale || item.SellQuantity == CommonModel.Entities.SaleProcessing.SellQuantity.SalePriceCostSale
                                                     ? item.DefaultPrice : item.DefaultPrice / item.CaseQty
                                                     : item.SellQuantity == CommonModel.Entities.SaleProcessing.SellQuantity.EachCaseSale || item.SellQuantity == CommonModel.Entities.SaleProcessing.SellQuantity.CasePriceCostSale
                                                     ? item.DefaultPrice : item.DefaultPrice * item.CaseQty),
                                LastEdited = item.LastEdited,
                                Notes = item.Notes,
                                KeyIn = item.KeyIn,
                                Override = item.Override,
                                PrintAsQRCodeOnReceipt = item.PrintAsQRCodeOnReceipt,
                                PrintAsQRCodeOnReciept = item.PrintAsQRCodeOnReciept,
                                PrintOnInvoice = item.PrintOnInvoice,
                                ProductCode = item.ProductCode,
                                SellQuantity = (CommonModel.Entities.SaleProcessing.SellQuantity)item.SellQuantity,
                                ShowNotesWhen = item.ShowNotesWhen,
                                SkuCode = item.SkuCode,
                                SkuType = item.SkuType,
                                SoldAs = item.SoldAs,
                                Texable = item.Texable,
                                TrackStock = item.TrackStock,
                                Unit = item.Unit,
                                Model = item.Model,
                                CostPrice = item.CostPrice,
                                AllowDiscount = item.AllowDiscount,
                                ItemType = "Sale",
                                SalePriceA = item.SalePriceA,
                                SalePriceB = item.SalePriceB,
                                SalePriceC = item.SalePriceC,
                            };
                            // Invoice item and cart line are added in memory before the save, so
                            // both stay present whatever the save returns.
                            inv.Items.Add(invItem);
                            cvm.CartItems.Add(item);

                            _realmDb.Write(async () =>
                            {
                                if ((await DependencyService.Get<IInvoiceService>().SaveInvoice(inv, _cancellationTokenSource.Token)).Item2.ResponseCode == ResponseCode.UnAuthorized)
                                {
                                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                    return;
                                }
                            });
                        }
                        // Runs the local function declared above; it is called only from this
                        // case.
                        AddItemToCart();
                        break;

                    case FunctionButtonActionType.RemoveFromCart:
                        {
                            // Takes functionButton.Counter units off the selected cart item's
                            // invoice line, removes the cart line, drops the invoice line at zero
                            // quantity, recomputes totals and saves.
                            var cvm = DependencyService.Get<CartViewModel>();

                            var inv = cvm.CurrentInvoice;
                            inv.DocType = "Debit";
                            inv.DocumentType = "CashInvoice";
                            // Both lookups match the invoice line whose InvoiceItemId equals the
                            // selected cart item's Id; the selected item must have such a line, or
                            // the Qty update below throws into the catch.
                            var invItem = inv.Items.Where(x => x.InvoiceItemId == item.Id).FirstOrDefault();

                            // In void mode the branch returns after the document types were
                            // already set on the invoice, without saving them.
                            if (DependencyService.Get<CartViewModel>().IsVoidModeActive)
                            {
                                return;
                            }

                            var currItem = inv.Items.Where(x => x.InvoiceItemId == item.Id).FirstOrDefault();
                            currItem.Qty -= functionButton.Counter;
                            // The cart line is removed even when the invoice line keeps some
                            // quantity.
                            DependencyService.Get<CartViewModel>().CartItems.Remove(item);
                            if (currItem.Qty <= 0)
                            {
                                inv.Items.Remove(invItem);
                                DependencyService.Get<CartViewModel>().CartItems.Remove(item);
                            }
                            // Counter is subtracted from TotalQuantity exactly as it was from the
                            // line's Qty.
                            inv.TotalQuantity -= functionButton.Counter;
                            // TotalAmount is rebuilt from the invoice's current SubTotal, TaxRate,
                            // DiscountTotal and TotalCharge: SubTotal 100.00, TaxRate 8, discount
                            // 5.00 and charge 2.00 give 100.00 × 1.08 − 5.00 + 2.00 = 105.00.
                            inv.TotalAmount = inv.SubTotal * ((100 + inv.TaxRate) / 100) - inv.DiscountTotal + inv.TotalCharge;
                            // AmountDue is the new total less what was tendered: 105.00 with 40.00
                            // tendered leaves 65.00.
                            inv.AmountDue = inv.TotalAmount - inv.TenderedAmount;

                            _realmDb.Write(async () =>
                            {
                                // The line is dropped inside the write once its quantity reached zero, before the save.
                                if (invItem.Qty <= 0)
                                {
                                    cvm.CurrentInvoice.Items.Remove(invItem);
                                }
                                // The save follows the removal inside the same write; only
                                // UnAuthorized is acted on.
                                if ((await DependencyService.Get<IInvoiceService>().SaveInvoice(inv, _cancellationTokenSource.Token)).Item2.ResponseCode == ResponseCode.UnAuthorized)
                                {
                                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                    return;
                                }
                            });

                            break;
                        }

                    case FunctionButtonActionType.MinusFromCart:
                        {
                            // Takes one unit off the selected line, reduces TotalQuantity by the
                            // line's PackageQty, removes the line at zero, then asks the invoice
                            // service to record the quantity change at the local location before
                            // saving.
                            var cvm = DependencyService.Get<CartViewModel>();

                            var inv = cvm.CurrentInvoice;
                            inv.DocType = "Debit";
                            inv.DocumentType = "CashInvoice";
                            // The location comes from application Properties under
                            // "LocalLocation"; the indexer throws KeyNotFoundException when it was
                            // never stored, and this read happens before the void-mode check.
                            var loc = Xamarin.Forms.Application.Current.Properties["LocalLocation"].ToString();

                            if (DependencyService.Get<CartViewModel>().IsVoidModeActive)
                            {
                                return;
                            }

                            // The invoice line is found by InvoiceItemId and the cart line by Id,
                            // both against the selected item's Id; the invoice line must exist for
                            // the decrement below.
                            var item1 = cvm.CurrentInvoice.Items.Where(x => x.InvoiceItemId == item.Id).FirstOrDefault();
                            var item2 = cvm.CartItems.Where(x => x.Id == item.Id).FirstOrDefault();

                            item1.Qty -= 1;
                            // TotalQuantity counts units through packages: a line with PackageQty
                            // 12 lowers it by 12 per press, an Each line by 1.
                            cvm.CurrentInvoice.TotalQuantity -= item1.PackageQty;

                            // Qty below 1 removes both the invoice line and the cart line from
                            // memory before the service is asked.
                            if (item1.Qty < 1)
                            {
                                cvm.CurrentInvoice.Items.Remove(item1);
                                cvm.CartItems.Remove(item2);
                            }

                            _realmDb.Write(async () =>
                            {
                                // The quantity sent is CaseQty × Qty for CaseEach lines and Qty
                                // otherwise, read from the selected cart line rather than the
                                // invoice line just decremented: CaseQty 12 and Qty 2 send 24.
                                var quantityRes = await DependencyService.Get<IInvoiceService>().MinusQuantity(item.ItemId, item.ItemName, item.Id.ToString(), item.ItemSKU, loc, item.SellQuantity == CommonModel.Entities.SaleProcessing.SellQuantity.CaseEach ? item.CaseQty * item.Qty : item.Qty, inv.InvoiceNumber, inv.InvoiceType, _cancellationTokenSource.Token);
                                if (quantityRes.Item2.ResponseCode == ResponseCode.UnAuthorized)
                                {
                                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                    return;
                                }

                                // The invoice is saved only when MinusQuantity succeeded; any code
                                // other than UnAuthorized shows a toast naming the item Id, no
                                // save happens, and the in-memory changes above stay as made.
                                if (quantityRes.Item2.ResponseCode == ResponseCode.Success)
                                {
                                    if ((await DependencyService.Get<IInvoiceService>().SaveInvoice(inv, _cancellationTokenSource.Token)).Item2.ResponseCode == ResponseCode.UnAuthorized)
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

                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Both the stack trace and the full exception text go to the debug output only; no
                // message reaches the user and the finally block still runs.
                Debug.WriteLine("ERROR in function menu navigation:" + ex.StackTrace);

                Debug.WriteLine("ERROR on Command: " + ex.ToString());

            }
            finally
            {
                // Runs after every branch and every return inside the try, including the early
                // returns in the card, quick-cash, exact-amount and cart branches: focus goes back
                // to product entry, the menu notifications are raised and IsBusy is cleared even
                // for branches that never set it.
                DependencyService.Get<ProductViewModel>().FocusEntry();
                OnPropertyChanged(nameof(FunctionCategoryMenu));
                RaiseAllMembers();
                IsBusy = false;
            }
        }
    }
}
