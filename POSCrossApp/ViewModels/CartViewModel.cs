/*
 * Keeps a point-of-sale cart (CartItems) in step with a CRSInvoices object (CurrentInvoice),
 * pairing each cart row with the invoice item whose InvoiceItemId equals the row's Id. Plus,
 * minus, remove, charge, save and void each change the row first. CalculateLineTotal then rewrites
 * the paired invoice item, and Calculation re-sums the Sale-type invoice items into SubTotal,
 * TotalDiscounts, TotalTax and TotalAmount and copies them back onto the invoice. Stock moves are
 * applied at once to the product list and sent to the invoice service on a background task, which
 * then saves the invoice. The IsBusy flag stops most flows from overlapping, and a new invoice
 * from CreateInvoice or a restore must exist before the line and total methods run, since they
 * dereference CurrentInvoice.
 */
using CommonModel.Entities.SaleProcessing;
using CommonModel.Enums;
using POSCrossApp.Converters;
using POSCrossApp.Enums;
using POSCrossApp.Extensions;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Services;
using POSCrossApp.Utilities;
using Realms;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace POSCrossApp.ViewModels
{
    /// <summary>
    /// Members used here but not declared in this class, such as IsBusy, _realmDb,
    /// _navigationService, _cancellationTokenSource and OnPropertyChanged, are inherited through
    /// CrudVMBase. Other view models and services are reached through DependencyService.Get.
    /// </summary>
    public class CartViewModel : CrudVMBase
    {
        /// <summary>
        /// Text for the invoice-level discount. Calculation clears it to an empty string on every
        /// run, then sets it to a currency string for an InvoiceDollar discount or to a "N%" string
        /// for an InvoicePercent discount.
        /// </summary>
        public string InvDiscount { get { return _invDiscount; } set { _invDiscount = value; OnPropertyChanged(nameof(InvDiscount)); } }
        /// <summary>
        /// Holds "Charge" for sales or "Refund" for returns. Charge() compares it with "Charge" to
        /// pick the invoice type, and RaiseAllMembers uses it as the prefix of TotalAmountText.
        /// </summary>
        public string ChargeReturnText { get { return _chargeReturnText; } set { _chargeReturnText = value; OnPropertyChanged(nameof(ChargeReturnText)); } }
        private string _invDiscount = "";
        private string _chargeReturnText = "Charge";
        /// <summary>
        /// The setter swaps in a whole new collection. New-invoice, save and void flows replace the
        /// list this way instead of clearing it.
        /// </summary>
        ObservableCollection<CartItem> _cartItems;
        /// <summary>
        /// Created once in the constructor, and the ActionCommand property returns this same
        /// instance every time.
        /// </summary>
        Command<CartActions> _actionCommand;
        string _totalAmountText;
        CartItem _selectedItem;
        private string _orderNo;
        private decimal _totalDiscounts;
        private decimal _totalAmount;
        private decimal _subTotal;
        private decimal _totalTax;
        private CRSInvoices _currentInvoice;
        /// <summary>
        /// CurrentInvoice is still null after construction, so the line and total methods need
        /// CreateInvoice or a restore to run first. The starting text uses the default decimal
        /// format, giving "Charge : $0". RaiseAllMembers later reformats it with "F", giving
        /// "Charge : $0.00".
        /// </summary>
        public CartViewModel()
        {
            CartItems = new ObservableCollection<CartItem>();
            _actionCommand = new Command<CartActions>(PerformAction);
            TotalAmountText = ChargeReturnText + " : $" + TotalAmount.ToString();
        }

        /// <summary>
        /// This method remove invoice items from the cart
        /// </summary>
        public async void RemoveItem(object p, bool isRemoveQty = true)
        {
            // IsBusy is shared by the remove, plus, minus, save, void, charge, draft and return
            // flows. A tap that arrives while another flow runs is dropped without any message.
            if (IsBusy)
                return;
            try
            {
                // The spinner goes on before the rights check. The finally block turns it off
                // again 200 ms after the rest of the cleanup, even when the right is denied or an
                // exception is swallowed.
                DependencyService.Get<DashboardViewModel>().IsSpinner = true;
                // Without the RemoveItem right nothing in the body runs, but the finally block
                // still recalculates totals and refocuses the entry.
                if (await DependencyService.Get<UserViewModel>().CheckRight(AppRights.RemoveItem))
                {
                    IsBusy = true;
                    // The command parameter is parsed as a long and matched against CartItem.Id,
                    // not against ItemSKU. Text that is not a number throws here, and the outer
                    // catch swallows it.
                    var sku = Int64.Parse(p.ToString());
                    var item = CartItems.Where(x => x.Id == sku).FirstOrDefault();
                    var voidLimit = item.LinePrice > GlobalVariables.Instance.Business.Register.CashHandlingConfig.CashVoidLimit;
                    if (item != null)
                    {
                        // The invoice item is not deleted. It is marked Void, so it stays on the
                        // saved invoice but drops out of every total, because Calculation and
                        // GetTotalTax sum only Sale-type items.
                        CurrentInvoice.InvoiceItems.Where(x => x.InvoiceItemId == item.Id).FirstOrDefault().Type = TransactionType.Void;
                        CartItems.Remove(item);
                        // The product note for a SKU is removed only when no non-void invoice item
                        // with the same SKUCode remains. For example, if two rows share a SKU and
                        // one is removed, the note stays.
                        if (!CurrentInvoice.InvoiceItems.Where(x => x.Type != TransactionType.Void).Any(x => x.SKUCode == item.SKUCode))
                        {
                            CurrentInvoice?.ProductNotes.Remove(CurrentInvoice.ProductNotes.Where(x => x.SKUCode == item.SKUCode).FirstOrDefault());
                        }
                        // Totals are recomputed here, before the stock refresh and the display
                        // line, so the screen shows the cart without the removed row.
                        Calculation();
                        // Only sale invoices move stock. On a return invoice the row is voided and
                        // totals are updated, but neither the product list nor the server stock is
                        // touched.
                        if (CurrentInvoice.InvoiceType == TransactionType.Sale)
                        {
                            // Quantity goes back into the local product list. A case row returns
                            // CaseQty × Qty units, so CaseQty 12 and Qty 2 give 24 with "plus",
                            // while any other row returns Qty.
                            DependencyService.Get<ProductViewModel>().RefreshProductCollection(item.ItemSKUId, item.SellQuantity == SellQuantity.Case ? item.CaseQty * item.Qty : item.Qty, "plus");
                            SelectedItem = null;
                            // Callers that pass false skip the display line and the server stock
                            // and save calls, keeping only the local void and the product-list
                            // refresh. RemoveItemCommand always passes true.
                            if (isRemoveQty)
                            {
                                // The location id is read here, on the calling thread, and
                                // captured by the background task below.
                                var loc = GlobalVariables.Instance.Business.Location.LocationId.ToString();
                                // The voided item's name, price and quantity are read from the
                                // invoice item paired with the removed row, found by
                                // InvoiceItemId.
                                VTIClient.SendDataOnComPort("Void item " + CurrentInvoice?.InvoiceItems.Where(x => x.InvoiceItemId == item.Id).FirstOrDefault().ItemName + " Price " + CurrentInvoice.InvoiceItems.Where(x => x.InvoiceItemId == item.Id).FirstOrDefault().LinePrice.ToString("C") + " Qty " + CurrentInvoice.InvoiceItems.Where(x => x.InvoiceItemId == item.Id).FirstOrDefault().Qty);
                                // Fire-and-forget. Task.Factory.StartNew with an async lambda
                                // hands back an outer task that completes at the first await, and
                                // that task is discarded. RemoveItem therefore reaches its finally
                                // block without waiting for the server.
                                _ = Task.Factory.StartNew(async () =>
                                {

                                    try
                                    {
                                        // The service's PlusQuantity puts the same unit count back
                                        // on the server stock. Item2 of the returned tuple carries
                                        // the response code checked below.
                                        var customResponse = await DependencyService.Get<IInvoiceService>().PlusQuantity(item.ItemId, item.ItemName, item.Id.ToString(), item.ItemSKU, loc, item.SellQuantity == SellQuantity.Case ? item.CaseQty * item.Qty : item.Qty, CurrentInvoice.InvoiceNumber, CurrentInvoice.InvoiceType, _cancellationTokenSource.Token);
                                        if (customResponse.Item2.ResponseCode == ResponseCode.UnAuthorized)
                                        {
                                            DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                        }
                                        else if (customResponse.Item2.ResponseCode == ResponseCode.Success)
                                        {
                                            // The invoice is saved only after the stock call
                                            // succeeds, so the server copy shows the item as Void
                                            // only once the stock has been returned.
                                            var saveResponse = await DependencyService.Get<IInvoiceService>().SaveInvoice(CurrentInvoice, _cancellationTokenSource.Token);

                                            if (saveResponse.Item2.ResponseCode == ResponseCode.UnAuthorized)
                                            {
                                                DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                            }
                                        }
                                        else
                                        {
                                            // Any other response code, or an exception inside the
                                            // task, shows the same toast. The local row is already
                                            // gone by then and is not restored.
                                            DependencyService.Get<IToastService>().Show(item.ItemId + " not removed. Please try again!");
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        DependencyService.Get<IToastService>().Show(item.ItemId + " not removed. Please try again!");
                                    }
                                });

                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                //ignored
            }
            finally
            {
                // Cleanup runs on every path. It clears IsBusy, recalculates totals a second time
                // and refocuses the product entry, then waits 200 ms before hiding the spinner.
                IsBusy = false;
                Calculation();
                DependencyService.Get<ProductViewModel>().FocusEntry();
                await Task.Delay(TimeSpan.FromMilliseconds(200));
                DependencyService.Get<DashboardViewModel>().IsSpinner = false;
            }
        }

        /// <summary>
        /// Each read of the property creates a new ActionCommand. The parameter is forwarded with
        /// isRemoveQty left at its default of true.
        /// </summary>
        public ICommand RemoveItemCommand
        {
            get
            {
                return new ActionCommand((p) => RemoveItem(p));
            }
        }

        /// <summary>
        /// Add item to cart
        /// </summary>
        internal void AddToCart(CartItem cartItem)
        {
            var sku = cartItem.ItemSKU;
            // All PrQty records are loaded from Realm and filtered in memory. The first record
            // with a matching SKU wins.
            var localStock = _realmDb.All<PrQty>().ToList().Where(x => x.SKU == sku).FirstOrDefault();
            // Only the first time a SKU enters the cart does it store a PrQty baseline of
            // cartItem.ItemQuantity, and later adds keep that record. CreateInvoice deletes every
            // PrQty, so each invoice starts with fresh baselines. PlusQuantity compares cart
            // quantities against this baseline.
            if (localStock == null)
            {
                // The write passes update: true to Realm's Add, inside a Write transaction.
                _realmDb.Write(() => _realmDb.Add(new PrQty() { SKU = cartItem.ItemSKU, QTY = cartItem.ItemQuantity }, true));
            }
            // A non-taxable item gets a "Tax Free Item" tag whose id is one more than the current
            // tag count. For example, one existing tag gives id 2.
            if (!cartItem.IsTaxable)
                cartItem.DiscountTax.Add(new DiscountTax() { id = cartItem.DiscountTax.Count + 1, Name = "Tax Free Item", DiscountTaxType = DiscountTaxType.Tax });
            // New rows go to the top of the list and become the selected row. The "ScrollToTop"
            // message lets any view subscribed to this view model scroll up.
            CartItems.Insert(0, cartItem);
            SelectedItem = CartItems.Where(x => x.Id == cartItem.Id).FirstOrDefault();
            MessagingCenter.Send<CartViewModel>(this, "ScrollToTop");
            // Insert already raises the collection's own change event. This also raises a change
            // for the CartItems property itself.
            OnPropertyChanged(nameof(CartItems));
        }

        /// <summary>
        /// Replacing the collection raises a property change, so bound views pick up the new list
        /// object.
        /// </summary>
        public ObservableCollection<CartItem> CartItems
        {
            get => _cartItems;
            set
            {
                _cartItems = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Reassigned by RaiseAllMembers from ChargeReturnText and TotalAmount, so a value set from
        /// elsewhere is overwritten on the next recalculation.
        /// </summary>
        public string TotalAmountText
        {
            get => _totalAmountText;
            set
            {
                _totalAmountText = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each read of the property creates a new ActionCommand that forwards its parameter to
        /// PlusQuantity.
        /// </summary>
        public ICommand PlusQuantityCommand
        {
            get
            {
                return new ActionCommand((p) =>
                {
                    PlusQuantity(p);
                });
            }
        }

        /// <summary>
        /// Each read of the property creates a new ActionCommand that forwards its parameter to
        /// MinusQuantity.
        /// </summary>
        public ICommand MinusQuantityCommand
        {
            get
            {
                return new ActionCommand((p) =>
                {
                    MinusQuantity(p);
                });
            }

        }

        /// <summary>
        /// Dispatches a CartActions value to PerformAction. The same instance is returned every
        /// time.
        /// </summary>
        public Command<CartActions> ActionCommand
        {
            get => _actionCommand;
        }

        /// <summary>
        /// Adds one to a single cart row, found by Id. The change is then reflected in the invoice
        /// item, the totals, the local product list and the server stock.
        /// </summary>
        async void PlusQuantity(object p)
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                // qty records the stock change applied. It stays at zero when the row is not
                // incremented, and that zero later skips every stock update.
                var qty = default(decimal);
                var sku = Int64.Parse(p.ToString());
                var item = CartItems.Where(x => x.Id == sku).FirstOrDefault();
                if (item != null)
                {
                    // The out-of-stock prompt needs the row's PrQty baseline, recorded by
                    // AddToCart when the SKU first entered the cart.
                    var localStocks = _realmDb.All<PrQty>().ToList();
                    var localStock = localStocks.Where(x => x.SKU == item.ItemSKU).FirstOrDefault();
                    var localCartItems = CartItems.Where(x => x.ItemSKU == item.ItemSKU);
                    // The prompt appears only when stock is tracked, negative stock is not
                    // allowed, and the summed Qty of all rows with this SKU equals the baseline.
                    // For example, a baseline of 5 and rows of 3 and 2 trigger it.
                    if (item.TrackStock && !item.AllowNegativeStock && localCartItems.Sum(x => x.Qty) == localStock.QTY)
                    {
                        // Answering "No" returns before any change, but the finally block still
                        // resets IsBusy and the spinner.
                        var resultStock = await DependencyService.Get<IDialogService>().DisplayConfirm("Alert", item.ItemName + " is out of stock. Do you still want to add that product?", "Yes", "No");
                        if (!resultStock)
                        {
                            return;
                        }

                    }

                    if (item.SoldUnit == SellAs.Unit)
                    {
                        // Quantities below one, such as fractional weights, are never incremented.
                        // In that case qty stays at zero and no stock change is made.
                        if (item.Qty >= decimal.One)
                        {
                            item.Qty += decimal.One;
                            qty = decimal.One;
                        }
                    }
                    else
                    {
                        // Rows not sold as Unit follow the same rule: they are incremented only
                        // when Qty is at least one, and qty becomes one when they are.
                        if (item.Qty >= decimal.One)
                        {
                            item.Qty++;
                            qty = decimal.One;
                        }
                    }
                    // The spinner is shown only after the prompt, so it does not cover the
                    // confirmation dialog.
                    DependencyService.Get<DashboardViewModel>().IsSpinner = true;
                    // CalculateLineTotal must run first, because Calculation sums the line fields
                    // that it writes onto the invoice item.
                    CalculateLineTotal(item);
                    Calculation();
                    var loc = GlobalVariables.Instance.Business.Location.LocationId.ToString();
                    // Format arguments are price, quantity and name, printed as name, QTY, price.
                    // For example, under a US culture: "Updated: Soda QTY 3  $4.50  ".
                    VTIClient.SendDataOnComPort(String.Format("Updated: {2} QTY {1}  {0}  ", item.LinePrice.ToString("C"), item.Qty, item.ItemName));
                    // Both the stock refresh and the server sync need a sale invoice and a real
                    // increment. A fractional row, or a return invoice, changes only the local
                    // totals.
                    if (CurrentInvoice.InvoiceType == TransactionType.Sale && qty > decimal.Zero)
                    {
                        // The added units leave the local product list: CaseQty × 1 for a case
                        // row, or 1 otherwise, sent with "minus".
                        DependencyService.Get<ProductViewModel>().RefreshProductCollection(item.ItemSKUId, item.SellQuantity == SellQuantity.Case ? item.CaseQty * qty : qty, "minus");
                        // Fire-and-forget, as in RemoveItem. PlusQuantity does not wait for the
                        // server before its finally block runs.
                        _ = Task.Factory.StartNew(async () =>
                        {
                            try
                            {
                                // The service's MinusQuantity takes the added units from the
                                // server stock. A Success response is followed by a save of the
                                // invoice.
                                var customResponse = await DependencyService.Get<IInvoiceService>().MinusQuantity(item.ItemId, item.ItemName, item.Id.ToString(), item.ItemSKU, loc, item.SellQuantity == SellQuantity.Case ? item.CaseQty * qty : qty, CurrentInvoice.InvoiceNumber, CurrentInvoice.InvoiceType, _cancellationTokenSource.Token);
                                if (customResponse.Item2.ResponseCode == ResponseCode.UnAuthorized)
                                {
                                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                }
                                else if (customResponse.Item2.ResponseCode == ResponseCode.Success)
                                {
                                    var saveResponse = await DependencyService.Get<IInvoiceService>().SaveInvoice(CurrentInvoice, _cancellationTokenSource.Token);
                                    if (saveResponse.Item2.ResponseCode == ResponseCode.UnAuthorized)
                                    {
                                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                    }
                                }
                                else
                                {
                                    // A failed response shows a toast. Exceptions inside the task
                                    // are swallowed without one, and the local increment is kept
                                    // either way.
                                    DependencyService.Get<IToastService>().Show(item.ItemId + " not added. Please try again!");
                                }
                            }
                            catch (Exception)
                            {
                            }
                        });
                    }
                }
                CalculateLineTotal(item);

            }
            catch (Exception)
            {
                //ignored
            }
            finally
            {
                IsBusy = false;
                Calculation();
                DependencyService.Get<ProductViewModel>().FocusEntry();
                await Task.Delay(TimeSpan.FromMilliseconds(200));
                DependencyService.Get<DashboardViewModel>().IsSpinner = false;
            }
        }

        /// <summary>
        /// Takes one off a single cart row, found by Id. It never lowers a row below one and never
        /// removes the row, which is left to RemoveItem.
        /// </summary>
        async void MinusQuantity(object p)
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                var qty = default(decimal);
                var sku = Int64.Parse(p.ToString());
                var item = CartItems.Where(x => x.Id == sku).FirstOrDefault();
                if (item != null)
                {
                    if (item.SoldUnit == SellAs.Unit)
                    {
                        // A row at exactly one, or at a fraction such as 0.5, returns here
                        // unchanged. The finally block still clears IsBusy and recalculates.
                        if (item.Qty > decimal.One)
                        {
                            item.Qty -= decimal.One;
                            qty = decimal.One;
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        // Rows not sold as Unit follow the same rule: the row must be above one to
                        // be decremented.
                        if (item.Qty > decimal.One)
                        {
                            item.Qty--;
                            qty = decimal.One;
                        }
                        else
                        {
                            return;
                        }
                    }
                    // The spinner is shown only once a decrement has happened.
                    DependencyService.Get<DashboardViewModel>().IsSpinner = true;
                    CalculateLineTotal(item);
                    Calculation();
                    var loc = GlobalVariables.Instance.Business.Location.LocationId.ToString();
                    VTIClient.SendDataOnComPort(String.Format("Updated: {2} QTY {1}  {0}  ", item.LinePrice.ToString("C"), item.Qty, item.ItemName));
                    // No qty check is needed here, because reaching this point means the row was
                    // decremented and qty is one.
                    if (CurrentInvoice.InvoiceType == TransactionType.Sale)
                    {
                        // The removed unit goes back into the local product list: CaseQty units
                        // for a case row, otherwise one, sent with "plus".
                        DependencyService.Get<ProductViewModel>().RefreshProductCollection(item.ItemSKUId, item.SellQuantity == SellQuantity.Case ? item.CaseQty * qty : qty, "plus");
                        _ = Task.Factory.StartNew(async () =>
                        {

                            try
                            {
                                // The service's PlusQuantity returns the removed units to the
                                // server stock, followed by a save of the invoice on Success.
                                var customResponse = await DependencyService.Get<IInvoiceService>().PlusQuantity(item.ItemId, item.ItemName, item.Id.ToString(), item.ItemSKU, loc, item.SellQuantity == SellQuantity.Case ? item.CaseQty * qty : qty, CurrentInvoice.InvoiceNumber, CurrentInvoice.InvoiceType, _cancellationTokenSource.Token);

                                if (customResponse.Item2.ResponseCode == ResponseCode.UnAuthorized)
                                {
                                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                }
                                else if (customResponse.Item2.ResponseCode == ResponseCode.Success)
                                {
                                    var saveResponse = await DependencyService.Get<IInvoiceService>().SaveInvoice(CurrentInvoice, _cancellationTokenSource.Token);
                                    if (saveResponse.Item2.ResponseCode == ResponseCode.UnAuthorized)
                                    {
                                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                    }
                                }
                                else
                                {
                                    DependencyService.Get<IToastService>().Show(item.ItemId + " not removed. Please try again!");
                                }
                            }
                            catch (Exception)
                            {
                            }
                        });
                    }
                    // The line is recomputed while the background sync may still be running. The
                    // sync does not change the row.
                    CalculateLineTotal(item);
                }

            }
            catch (Exception)
            {
                //ignored
            }
            finally
            {
                IsBusy = false;
                Calculation();
                DependencyService.Get<ProductViewModel>().FocusEntry();
                await Task.Delay(TimeSpan.FromMilliseconds(200));
                DependencyService.Get<DashboardViewModel>().IsSpinner = false;
            }

        }

        /// <summary>
        /// Only CreateInvoice and CreateDraftInvoice are awaited here. Save, void and charge are
        /// async void methods that run on their own behind the IsBusy guard. CreateInvoice awaits
        /// only inside its catch block, so normally it finishes before PerformAction returns, and
        /// callers see the new CurrentInvoice on their next line.
        /// </summary>
        public async void PerformAction(CartActions obj)
        {
            switch (obj)
            {
                case CartActions.Calculate:
                    Calculation();
                    break;

                case CartActions.CreateInvoice:
                    await CreateInvoice();
                    break;
                // Switches the cart to refund mode. Charge later reads ChargeReturnText to set the
                // invoice type to Return.
                case CartActions.ReturnInvoice:
                    try
                    {
                        ChargeReturnText = "Refund";
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        RaiseAllMembers();
                    }

                    break;
                // Switches the cart back to charge mode, which CreateInvoice also does for every
                // new invoice.
                case CartActions.SaleInvoice:
                    try
                    {
                        ChargeReturnText = "Charge";
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        RaiseAllMembers();
                    }

                    break;
                // Charge, VoidInvoice and SaveInvoice are not awaited. Each one checks IsBusy
                // itself.
                case CartActions.Charge:
                    Charge();
                    break;
                case CartActions.VoidInvoice:
                    VoidInvoice();
                    break;

                case CartActions.ResetValues:
                    ResetValues();
                    break;
                case CartActions.Save:
                    SaveInvoice();
                    break;
                case CartActions.FocusEntry:
                    DependencyService.Get<ProductViewModel>().FocusEntry();
                    break;
                case CartActions.RaiseAllMembers:
                    RaiseAllMembers();
                    break;
                // With no arguments, the invoice number to restore comes from the stored
                // DraftInvoice setting.
                case CartActions.CreateDraftInvoice:
                    await CreateDraftInvoice();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This method saves the sale or return invoice
        /// </summary>
        async void SaveInvoice()
        {
            // IsBusy is checked before the confirmation dialog, so repeated taps cannot stack
            // dialogs.
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                // The confirmation comes first and the SaveInvoice rights check second. Declining
                // either one leaves the invoice untouched.
                var saveInvoice = await DependencyService.Get<IDialogService>().DisplayConfirm("Alert", "You sure want to save invoice?", "Yes", "No");
                if (saveInvoice)
                {
                    if (await DependencyService.Get<UserViewModel>().CheckRight(AppRights.SaveInvoice))
                    {
                        DependencyService.Get<DashboardViewModel>().IsSpinner = true;
                        // The totals last computed by Calculation are copied onto the invoice
                        // before it is stored.
                        CurrentInvoice.Discount = TotalDiscounts;
                        CurrentInvoice.GrandTotal = TotalAmount;
                        CurrentInvoice.SubTotal = SubTotal;
                        CurrentInvoice.SalesTax = TotalTax;
                        CurrentInvoice.Ended = DateTime.Now;
                        CurrentInvoice.PostedStatus = PostedStatus.Hold;
                        CurrentInvoice.PaymentFinalized = false;
                        CurrentInvoice.TaxRate = Convert.ToDecimal(GlobalVariables.Instance.Business.Location.TaxConfig.Tax1);
                        // Both totals use Subtotal, the price × Qty before discounts. Void items
                        // always go to NonTaxableTotals, whether or not they are taxable.
                        CurrentInvoice.TaxableTotals = CurrentInvoice.InvoiceItems.Where(x => x.IsTaxable && x.Type != TransactionType.Void).Sum(x => x.Subtotal);
                        CurrentInvoice.NonTaxableTotals = CurrentInvoice.InvoiceItems.Where(x => !x.IsTaxable || x.Type == TransactionType.Void).Sum(x => x.Subtotal);
                        // Each Unit row counts once whatever its quantity, while every other row
                        // adds Qty converted by Convert.ToInt32, which rounds halves to even. For
                        // example, a Unit row of 1.75 and another row of 3 give 1 + 3 = 4.
                        CurrentInvoice.TotalVoidItems = CurrentInvoice.InvoiceItems.Where(x => x.Type == TransactionType.Void && x.SoldUnit == SellAs.Unit).Count()
                            + CurrentInvoice.InvoiceItems.Where(x => x.Type == TransactionType.Void && x.SoldUnit != SellAs.Unit).Sum(x => Convert.ToInt32(x.Qty));
                        CurrentInvoice.TotalSaleItems = CurrentInvoice.InvoiceItems.Where(x => x.Type != TransactionType.Void && x.SoldUnit == SellAs.Unit).Count()
                            + CurrentInvoice.InvoiceItems.Where(x => x.Type != TransactionType.Void && x.SoldUnit != SellAs.Unit).Sum(x => Convert.ToInt32(x.Qty));
                        VTIClient.SendDataOnComPort("Ticket Saved #:" + CurrentInvoice.InvoiceNumber);

                        var saveResponse = await DependencyService.Get<IInvoiceService>().SaveInvoice(CurrentInvoice, _cancellationTokenSource.Token);
                        if (saveResponse.Item2.ResponseCode == ResponseCode.UnAuthorized)
                        {
                            DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                            return;
                        }
                        else if (saveResponse.Item2.ResponseCode == ResponseCode.Success)
                        {

                            // A summary is added to the held list only when that list is already
                            // loaded and not empty. Otherwise the full server refresh below fills
                            // it.
                            if (DependencyService.Get<InvoiceViewModel>().DraftInvoices != null && DependencyService.Get<InvoiceViewModel>().DraftInvoices.Any())
                            {
                                DependencyService.Get<InvoiceViewModel>().AddDraftInvoice(new PurchaseHistory
                                {
                                    Cashier = CurrentInvoice.UserName,
                                    Customer = CurrentInvoice.CustomerName,
                                    Date = CurrentInvoice.Dated.ToShortDateString(),
                                    Discount = CurrentInvoice.Discount,
                                    InvoiceNumber = CurrentInvoice.InvoiceNumber,
                                    Location = CurrentInvoice.LocationName,
                                    LoyaltyAward = CurrentInvoice.LoyaltyAward,
                                    Payment = CurrentInvoice.TenderedAmount,
                                    Purchase = CurrentInvoice.GrandTotal,
                                    ReceiptURL = "",
                                    Register = CurrentInvoice.RegisterName,
                                    SalesTax = CurrentInvoice.SalesTax,
                                    SubTotal = CurrentInvoice.SubTotal,
                                    Time = CurrentInvoice.Dated.ToShortTimeString(),
                                    TransactionType = CurrentInvoice.InvoiceType
                                });
                            }
                            // Clears the stored draft number so that a later CreateDraftInvoice
                            // without arguments does not reload the invoice just held.
                            await DependencyService.Get<ISettingService>().SaveSetting(SettingKey.DraftInvoice, "");
                            // Starts the next invoice. It completes before the next line, so the
                            // "Ticket Started" line shows the new invoice number.
                            PerformAction(CartActions.CreateInvoice);
                            VTIClient.SendDataOnComPort($"{DateTime.Now.ToString()} Ticket Started#: " + CurrentInvoice.InvoiceNumber);
                            // The held-invoice list is refreshed from the server on the main
                            // thread.
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                DependencyService.Get<InvoiceViewModel>().GetDataFromServer(true);
                            });
                            DependencyService.Get<CustomerViewModel>().PerformAction(CustomerPageActions.SelectCashCustomer);
                            DependencyService.Get<ProductViewModel>().PerformAction(ProductActions.ShowFunctionButtons);
                            DependencyService.Get<FunctionViewModel>().PerformAction(FunctionActions.SelectFirstTab);
                            DependencyService.Get<CheckOutViewModel>().PerformAction(CheckOutPageActions.ResetTenders);

                            // ResetValues inside CreateInvoice already replaced the list. It is
                            // replaced once more after the other view models have been reset.
                            CartItems = new ObservableCollection<CartItem>();
                        }
                        else
                        {
                            // Any response code other than Success or UnAuthorized goes to the
                            // error reporting service, and the current invoice stays open.
                            await DependencyService.Get<IErrorReportingService>().GetError(saveResponse.Item2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //ignored
            }
            finally
            {
                // Cleanup runs on every path: it hides the spinner, clears the busy flag and the
                // selection, and refocuses the product entry.
                DependencyService.Get<DashboardViewModel>().IsSpinner = false;
                IsBusy = false;
                SelectedItem = null;
                DependencyService.Get<ProductViewModel>().FocusEntry();
            }
        }

        /// <summary>
        /// This method create draft invoice either from silent or user action
        /// </summary>
        public async Task CreateDraftInvoice(PurchaseHistory inv = null, bool isSilent = false, bool ishold = false)
        {
            // A call made while another flow is busy returns without doing anything and without a
            // message.
            if (IsBusy)
                return;
            try
            {
                DependencyService.Get<DashboardViewModel>().IsSpinner = true;
                IsBusy = true;
                var trNumber = "";
                if (inv == null)
                {
                    // Whatever number is read here goes straight to GetInvoiceDetail. Any response
                    // other than Success or UnAuthorized leads to the fallback branch at the end
                    // of the method.
                    trNumber = await DependencyService.Get<ISettingService>().GetSetting<string>(SettingKey.DraftInvoice);
                }
                else
                {
                    trNumber = inv.InvoiceNumber;
                }

                var response = await DependencyService.Get<IInvoiceService>().GetInvoiceDetail(trNumber, _cancellationTokenSource.Token, ishold);
                if (response.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                else if (response.Item2.ResponseCode == ResponseCode.Success)
                {
                    // The customer view model gets a customer built from the response, with the
                    // invoice's full CustomerName placed in FirstName.
                    DependencyService.Get<CustomerViewModel>().Customer = new CRSCustomers { CustID = response.Item1.CustomerId, Phone = response.Item1.CustomerPhone, FirstName = response.Item1.CustomerName };
                    // An existing invoice object is reused and overwritten field by field. A new
                    // one is created only when none exists.
                    if (CurrentInvoice == null)
                    {
                        await CreateInvoice(isSilent);
                    }

                    // Setting the mode through PerformAction keeps ChargeReturnText in line with
                    // the restored type, so Charge later keeps Sale or Return correctly.
                    if (response.Item1.InvoiceType == TransactionType.Return)
                    {
                        PerformAction(CartActions.ReturnInvoice);
                    }
                    else
                    {
                        PerformAction(CartActions.SaleInvoice);
                    }
                    // The generated number is replaced by the server's number, so the restored
                    // invoice carries on under its original number.
                    CurrentInvoice.InvoiceNumber = response.Item1.InvoiceNumber;
                    CurrentInvoice.Change = response.Item1.Change;
                    CurrentInvoice.CustomerId = response.Item1.CustomerId;
                    CurrentInvoice.CustomerName = response.Item1.CustomerName;
                    CurrentInvoice.CustomerPhone = response.Item1.CustomerPhone;
                    CurrentInvoice.Discount = response.Item1.Discount;
                    // Each collection is cleared and refilled only when the response supplies it.
                    // A null collection in the response leaves the current contents as they are.
                    if (response.Item1.Discounts != null)
                    {
                        CurrentInvoice.Discounts.Clear();
                        response.Item1.Discounts.ForEach(x => CurrentInvoice.Discounts.Add(x));
                    }
                    if (response.Item1.ElectronicTenders != null)
                    {
                        CurrentInvoice.ElectronicTenders.Clear();
                        response.Item1.ElectronicTenders.ForEach(x => CurrentInvoice.ElectronicTenders.Add(x));
                    }
                    CurrentInvoice.GrandTotal = response.Item1.GrandTotal;
                    if (response.Item1.InvoiceItems != null)
                    {
                        // Server items replace any invoice items that already exist. The
                        // cart list is reset separately below.
                        CurrentInvoice.InvoiceItems.Clear();
                        response.Item1.InvoiceItems.ForEach(x => CurrentInvoice.InvoiceItems.Add(x));
                    }
                    CurrentInvoice.InvoiceType = response.Item1.InvoiceType;
                    // Location, register and user come from the current session, not from the
                    // stored invoice. The posted status is always reset to UnPosted.
                    CurrentInvoice.IsReturned = false;
                    CurrentInvoice.LocationId = GlobalVariables.Instance.Business.Location.LocationId.ToString();
                    CurrentInvoice.LocationName = GlobalVariables.Instance.Business.Location.LocationName;
                    CurrentInvoice.LoyaltyAward = response.Item1.LoyaltyAward;
                    CurrentInvoice.NonTaxableTotals = response.Item1.NonTaxableTotals;
                    CurrentInvoice.PartitionKey = GlobalVariables.Instance.Business.Location.LocationId.ToString();
                    CurrentInvoice.PaymentFinalized = response.Item1.PaymentFinalized;
                    CurrentInvoice.PostedStatus = PostedStatus.UnPosted;
                    CurrentInvoice.RegisterId = GlobalVariables.Instance.Business.Register.RegisterId.ToString();
                    CurrentInvoice.RegisterName = GlobalVariables.Instance.Business.Register.RegisterName;
                    CurrentInvoice.SalesTax = response.Item1.SalesTax;
                    CurrentInvoice.SubTotal = response.Item1.SubTotal;
                    CurrentInvoice.TaxableTotals = response.Item1.TaxableTotals;
                    CurrentInvoice.TaxExempt = response.Item1.TaxExempt;
                    CurrentInvoice.TaxRate = response.Item1.TaxRate;
                    CurrentInvoice.TenderedAmount = response.Item1.TenderedAmount;
                    CurrentInvoice.UserId = GlobalVariables.Instance.User.UserID;
                    CurrentInvoice.UserName = GlobalVariables.Instance.User.DisplayName;
                    CurrentInvoice.Started = response.Item1.Started;
                    CurrentInvoice.Dated = response.Item1.Started;
                    // ProductNotes is taken over as the response's own list, not copied item by
                    // item like the other collections.
                    CurrentInvoice.ProductNotes = response.Item1.ProductNotes;
                    // Every invoice item is stamped with the invoice number after the item list
                    // has been replaced.
                    CurrentInvoice.InvoiceItems.ForEach(x => x.InvoiceNumber = CurrentInvoice.InvoiceNumber);
                    // The cart list is reset on the CartViewModel instance registered with
                    // DependencyService.
                    DependencyService.Get<CartViewModel>().CartItems = new ObservableCollection<CartItem>();
                    if (response.Item1.Tenders != null)
                    {
                        CurrentInvoice.Tenders.Clear();
                        response.Item1.Tenders.ForEach(x => CurrentInvoice.Tenders.Add(x));
                    }
                    // Tenders are iterated under the same null check used above.
                    if (response.Item1.Tenders != null)
                    foreach (var tender in response.Item1.Tenders)
                    {
                        // Each stored tender is passed to the checkout view model so payments
                        // already taken show up again.
                        DependencyService.Get<CheckOutViewModel>().SetTender(tender);
                    }
                    // Cart rows are rebuilt only from Sale-type items, while Void items stay on
                    // the invoice without a row. These are the same item objects added to
                    // CurrentInvoice above, so the IsTaxable change below applies to the invoice
                    // items too.
                    foreach (var item in response.Item1.InvoiceItems.Where(x => x.Type == TransactionType.Sale))
                    {
                        // Taxability comes from the stored per-unit Tax. An item saved with zero
                        // tax, for example one whose discount brought LinePrice to zero, comes
                        // back as non-taxable.
                        item.IsTaxable = item.Tax == Decimal.Zero ? false : true;
                        // Only the first discount gets a display tag, with id 2. For example, a
                        // Dollar discount of 1.5 shows "$1.50 Discount" under a US culture, and a
                        // Percent discount of 10 shows "10% Discount".
                        var count = 1;
                        var discTaxList = new ObservableCollection<DiscountTax>();
                        if (item.Discounts != null && item.Discounts.Any())
                        {
                            if (item.Discounts.FirstOrDefault().DiscountType == DiscountType.Dollar)
                            {
                                discTaxList.Add(new DiscountTax { id = (count + 1), Name = item.Discounts.FirstOrDefault().Value.ToString("C") + " Discount", DiscountTaxType = DiscountTaxType.Discount });
                                count++;
                            }
                            else
                            {
                                discTaxList.Add(new DiscountTax { id = (count + 1), Name = item.Discounts.FirstOrDefault().Percent.ToString() + "% Discount", DiscountTaxType = DiscountTaxType.Discount });
                                count++;
                            }
                        }
                        // Id is set from InvoiceItemId. This is the link CalculateLineTotal and
                        // RemoveItem use to find the paired invoice item.
                        var cartItem = new CartItem
                        {
                            SoldAs = item.SoldAs,
                            CaseQty = item.CaseQty,
                            SellQuantity = item.SellQuantity,
                            IsTaxable = item.IsTaxable,
                            Cost = item.Cost,
                            Image = item.Image,
                            InvoiceNumber = item.InvoiceNumber,
                            InvoiceType = item.Type,
                            ItemId = item.ItemId,
                            DepartmentId = item.DepartmentId,
                            CategoryId = item.CategoryId,
                            LinePrice = item.LinePrice,
                            SKUCode = item.SKUCode,
                            Discount = item.Discount,
                            Discounts = item.Discounts,
                            Tax = item.Tax,
                            TaxRate = item.TaxRate,
                            DiscountTax = discTaxList,
                            Id = item.InvoiceItemId,
                            ItemName = item.ItemName,
                            ItemImage = item.Image,
                            ItemSKU = item.SKUCode,
                            Price = item.Price,
                            Qty = item.Qty,
                        };
                        // AddToCart inserts at the top, so the rows appear in the reverse of the
                        // server's order. Non-taxable rows also get the "Tax Free Item" tag there.
                        AddToCart(cartItem);
                        // Line values are recomputed from Price, Qty and Discounts, replacing the
                        // stored LinePrice and Tax on both the row and the invoice item.
                        CalculateLineTotal(cartItem);
                    }
                    // Totals are recalculated and then every bound property is raised on the
                    // registered CartViewModel instance.
                    DependencyService.Get<CartViewModel>().PerformAction(CartActions.Calculate);
                    DependencyService.Get<CartViewModel>().PerformAction(CartActions.RaiseAllMembers);
                    VTIClient.SendDataOnComPort($"{DateTime.Now.ToString()} Running Previous Ticket... #: " + CurrentInvoice.InvoiceNumber);
                    // A held invoice is removed from the held list. The restored number is then
                    // stored as the draft so a later restore without arguments reloads it, and the
                    // dashboard opens unless the call is silent.
                    if (trNumber != null)
                    {
                        if (ishold)
                        {
                            DependencyService.Get<InvoiceViewModel>().RemoveInvoice(trNumber);
                        }
                        await DependencyService.Get<ISettingService>().SaveSetting(SettingKey.DraftInvoice, CurrentInvoice.InvoiceNumber);
                        if (!isSilent)
                        {
                            await _navigationService.NavigateShell(AppPages.DashboardPage);
                        }
                    }
                }
                else
                {
                    // When a held invoice cannot be loaded, the error is reported and the current
                    // cart is kept. Any other failure falls back to the cash customer and a fresh
                    // invoice.
                    if (ishold)
                    {
                        await DependencyService.Get<IErrorReportingService>().GetError(response.Item2);
                        return;

                    }
                    DependencyService.Get<CustomerViewModel>().PerformAction(CustomerPageActions.SelectCashCustomer);
                    await CreateInvoice(isSilent);
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                DependencyService.Get<DashboardViewModel>().IsSpinner = false;
                IsBusy = false;
            }

        }

        /// <summary>
        /// This method create return invoice
        /// </summary>
        internal async Task CreateReturnInvoice(PurchaseHistory inv)
        {
            if (IsBusy)
                return;
            try
            {
                DependencyService.Get<DashboardViewModel>().IsSpinner = true;
                IsBusy = true;
                // The final argument is false, so the regular invoice detail is requested, not
                // held-invoice detail.
                var response = await DependencyService.Get<IInvoiceService>().GetInvoiceDetail(inv.InvoiceNumber, _cancellationTokenSource.Token, false);
                if (response.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                else if (response.Item2.ResponseCode == ResponseCode.Success)
                {
                    DependencyService.Get<CustomerViewModel>().Customer = new CRSCustomers { CustID = response.Item1.CustomerId, Phone = response.Item1.CustomerPhone, FirstName = response.Item1.CustomerName };
                    if (CurrentInvoice == null)
                    {
                        // CreateInvoice finishes before PerformAction returns, so CurrentInvoice
                        // is set by the next line. Unlike a draft restore, the invoice keeps its
                        // own generated number instead of taking the original one.
                        PerformAction(CartActions.CreateInvoice);
                    }
                    PerformAction(CartActions.ReturnInvoice);
                    CurrentInvoice.Change = response.Item1.Change;
                    CurrentInvoice.CustomerId = response.Item1.CustomerId;
                    CurrentInvoice.CustomerName = response.Item1.CustomerName;
                    CurrentInvoice.CustomerPhone = response.Item1.CustomerPhone;
                    CurrentInvoice.Discount = response.Item1.Discount;
                    CurrentInvoice.ProductNotes = response.Item1.ProductNotes;
                    // Discounts are appended without clearing first, unlike in a draft restore.
                    if (response.Item1.Discounts != null)
                    {
                        response.Item1.Discounts.ForEach(x => CurrentInvoice.Discounts.Add(x));
                    }
                    CurrentInvoice.GrandTotal = response.Item1.GrandTotal;
                    if (response.Item1.InvoiceItems != null)
                    {
                        // Sale items are renumbered from 1 in server order, and Void items restart
                        // from 1 in the next block. With two sale items and one void item, the ids
                        // are 1, 2 and 1, and lookups by InvoiceItemId with FirstOrDefault find
                        // the sale item because it was added first.
                        var count = 1L;
                        foreach (var item in response.Item1.InvoiceItems.Where(x => x.Type == TransactionType.Sale))
                        {
                            item.InvoiceItemId = count;
                            CurrentInvoice.InvoiceItems.Add(item);
                            count++;
                        }
                    }
                    if (response.Item1.InvoiceItems != null)
                    {
                        var count = 1L;
                        foreach (var item in response.Item1.InvoiceItems.Where(x => x.Type == TransactionType.Void))
                        {
                            item.InvoiceItemId = count;
                            CurrentInvoice.InvoiceItems.Add(item);
                            count++;
                        }
                    }
                    // The type is forced to Return and the invoice is marked as returned, whatever
                    // the source invoice was.
                    CurrentInvoice.InvoiceType = TransactionType.Return;
                    CurrentInvoice.IsReturned = true;
                    CurrentInvoice.LocationId = GlobalVariables.Instance.Business.Location.LocationId.ToString();
                    CurrentInvoice.LocationName = GlobalVariables.Instance.Business.Location.LocationName;
                    CurrentInvoice.LoyaltyAward = response.Item1.LoyaltyAward;
                    CurrentInvoice.NonTaxableTotals = response.Item1.NonTaxableTotals;
                    CurrentInvoice.PartitionKey = GlobalVariables.Instance.Business.Location.LocationId.ToString();
                    CurrentInvoice.PaymentFinalized = response.Item1.PaymentFinalized;
                    CurrentInvoice.PostedStatus = PostedStatus.UnPosted;
                    CurrentInvoice.RegisterId = GlobalVariables.Instance.Business.Register.RegisterId.ToString();
                    CurrentInvoice.RegisterName = GlobalVariables.Instance.Business.Register.RegisterName;
                    CurrentInvoice.SalesTax = response.Item1.SalesTax;
                    CurrentInvoice.SubTotal = response.Item1.SubTotal;
                    CurrentInvoice.TaxableTotals = response.Item1.TaxableTotals;
                    CurrentInvoice.TaxExempt = response.Item1.TaxExempt;
                    CurrentInvoice.TaxRate = response.Item1.TaxRate;
                    CurrentInvoice.TenderedAmount = response.Item1.TenderedAmount;
                    CurrentInvoice.UserId = GlobalVariables.Instance.User.UserID;
                    CurrentInvoice.UserName = GlobalVariables.Instance.User.DisplayName;
                    // The return is dated now, not on the original invoice's start date.
                    CurrentInvoice.Started = DateTime.Now;
                    CurrentInvoice.Dated = CurrentInvoice.Started;
                    CurrentInvoice.InvoiceItems.ForEach(x => x.InvoiceNumber = CurrentInvoice.InvoiceNumber);
                    DependencyService.Get<CartViewModel>().CartItems = new ObservableCollection<CartItem>();

                    // Cart rows are built exactly as in CreateDraftInvoice, from the Sale-type
                    // items only.
                    foreach (var item in response.Item1.InvoiceItems.Where(x => x.Type == TransactionType.Sale))
                    {
                        item.IsTaxable = item.Tax == Decimal.Zero ? false : true;
                        var count = 1;
                        var discTaxList = new ObservableCollection<DiscountTax>();
                        if (item.Discounts != null && item.Discounts.Any())
                        {
                            if (item.Discounts.FirstOrDefault().DiscountType == DiscountType.Dollar)
                            {
                                discTaxList.Add(new DiscountTax { id = (count + 1), Name = item.Discounts.FirstOrDefault().Value.ToString("C") + " Discount", DiscountTaxType = DiscountTaxType.Discount });
                                count++;
                            }
                            else
                            {
                                discTaxList.Add(new DiscountTax { id = (count + 1), Name = item.Discounts.FirstOrDefault().Percent.ToString() + "% Discount", DiscountTaxType = DiscountTaxType.Discount });
                                count++;
                            }
                        }
                        var srcItem = new CartItem
                        {
                            SoldAs = item.SoldAs,
                            SellQuantity = item.SellQuantity,
                            CaseQty = item.CaseQty,
                            IsTaxable = item.IsTaxable,
                            Cost = item.Cost,
                            Image = item.Image,
                            InvoiceNumber = item.InvoiceNumber,
                            InvoiceType = item.Type,
                            ItemId = item.ItemId,
                            DepartmentId = item.DepartmentId,
                            CategoryId = item.CategoryId,
                            LinePrice = item.LinePrice,
                            SKUCode = item.SKUCode,
                            Discount = item.Discount,
                            Discounts = item.Discounts,
                            Tax = item.Tax,
                            TaxRate = item.TaxRate,
                            DiscountTax = discTaxList,
                            Id = item.InvoiceItemId,
                            ItemName = item.ItemName,
                            ItemImage = item.Image,
                            ItemSKU = item.SKUCode,
                            Price = item.Price,
                            Qty = item.Qty,
                        };
                        AddToCart(srcItem);
                        CalculateLineTotal(srcItem);
                    }
                    DependencyService.Get<CartViewModel>().PerformAction(CartActions.Calculate);
                    // The return invoice is saved to the server right away. Only after Success is
                    // its number stored as the draft and the dashboard opened.
                    var saveResponse = await DependencyService.Get<IInvoiceService>().SaveInvoice(CurrentInvoice, _cancellationTokenSource.Token);
                    if (saveResponse.Item2.ResponseCode == ResponseCode.UnAuthorized)
                    {
                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                        return;
                    }
                    else if (saveResponse.Item2.ResponseCode == ResponseCode.Success)
                    {
                        await DependencyService.Get<ISettingService>().SaveSetting(SettingKey.DraftInvoice, CurrentInvoice.InvoiceNumber);
                        DependencyService.Get<CartViewModel>().PerformAction(CartActions.RaiseAllMembers);
                        await _navigationService.NavigateShell(AppPages.DashboardPage);
                    }
                    else
                    {
                        // A failed save shows the server's message and stops, leaving the loaded
                        // return in the cart.
                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert", saveResponse.Item2.Message + ", Please try again", "Ok");
                        return;
                    }
                }
                else
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(response.Item2);
                }
            }
            catch (Exception ex)
            {
                //ignored
            }
            finally
            {
                DependencyService.Get<DashboardViewModel>().IsSpinner = false;
                IsBusy = false;
            }
        }

        /// <summary>
        /// This method create new invoice
        /// </summary>
        async Task CreateInvoice(bool isSilent = false)
        {
            try
            {
                // All PrQty baselines are deleted in one write transaction, so AddToCart records
                // fresh stock baselines for the new invoice.
                using (var trans = _realmDb.BeginWrite())
                {
                    _realmDb.RemoveAll<PrQty>();
                    trans.Commit();
                }
                DependencyService.Get<DashboardViewModel>().IsSpinner = true;
                InvDiscount = "";
                PerformAction(CartActions.SaleInvoice);
                DateTimeOffset dateTimeOffset = DateTimeOffset.Now;
                // The order number is the register id's digits followed by the current Unix time
                // in seconds, then passed through the ToBase36 extension to give the invoice
                // number.
                string orderNo = GlobalVariables.Instance.RegisterId + dateTimeOffset.ToUnixTimeSeconds().ToString();
                // The new invoice starts with the cash customer placeholders, which are replaced
                // just below when a customer is selected.
                CurrentInvoice = new CRSInvoices()
                {
                    Dated = DateTime.Now,
                    InvoiceType = TransactionType.Sale,
                    PartitionKey = GlobalVariables.Instance.Business.Location.LocationId.ToString(),
                    LocationId = GlobalVariables.Instance.Business.Location.LocationId.ToString(),
                    LocationName = GlobalVariables.Instance.Business.Location.LocationName,
                    RegisterId = GlobalVariables.Instance.Business.Register.RegisterId.ToString(),
                    RegisterName = GlobalVariables.Instance.Business.Register.RegisterName,
                    PostedStatus = PostedStatus.UnPosted,
                    CustomerId = "00000",
                    CustomerName = "Cash Customer",
                    CustomerPhone = "00000",
                    UserName = GlobalVariables.Instance.User.DisplayName,
                    UserId = GlobalVariables.Instance.User.UserID,
                    InvoiceNumber = orderNo.ToBase36()
                };
                if (DependencyService.Get<CustomerViewModel>().Customer != null)
                {
                    CurrentInvoice.CustomerId = DependencyService.Get<CustomerViewModel>().Customer.CustID;
                    CurrentInvoice.CustomerName = DependencyService.Get<CustomerViewModel>().Customer.FullName;
                    CurrentInvoice.CustomerPhone = DependencyService.Get<CustomerViewModel>().Customer.Phone;
                }
                else
                {
                    // This display line is sent only when no customer is selected.
                    VTIClient.SendDataOnComPort("Cash Customer Selected Clerk- " + GlobalVariables.Instance.User.DisplayName);
                }
                // ResetValues zeroes the totals and replaces CartItems. The invoice object just
                // built is left as it is.
                ResetValues();
                VTIClient.SendDataOnComPort($"{DateTime.Now.ToString()} Ticket Started#: " + CurrentInvoice.InvoiceNumber);
            }
            catch (Exception ex)
            {
                // The full exception text is shown in an alert unless the caller asked for
                // silence, as silent draft restores do.
                if (!isSilent)
                {
                    await DependencyService.Get<IDialogService>().DisplayAlert("Alert", ex.ToString(), "Ok");
                }
            }
            finally
            {
                DependencyService.Get<DashboardViewModel>().IsSpinner = false;
                RaiseAllMembers();
                DependencyService.Get<ProductViewModel>().FocusEntry();
                // After the reset, a product stock refresh is requested through the function view
                // model.
                DependencyService.Get<FunctionViewModel>().PerformAction(FunctionActions.GetProductStocks);
            }
        }

        public CRSInvoices CurrentInvoice
        {
            get => _currentInvoice;
            set
            {
                _currentInvoice = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This method calculate of individual invoice item line total
        /// </summary>
        public void CalculateLineTotal(CartItem item)
        {

            decimal lineTotal;
            decimal discount;
            decimal totalTax;
            // An invoice item whose InvoiceItemId equals item.Id must exist. Callers add the
            // invoice item before, or together with, its cart row.
            var invItem = CurrentInvoice.InvoiceItems.Where(x => x.InvoiceItemId == item.Id).FirstOrDefault();
            if (item.Discounts.Any())
            {
                // Each row discount is filled in both ways: a Dollar discount gets Percent = 100 ×
                // Value / Price, for example 2 on a price of 8 gives 25, and a Percent discount
                // gets Value = Price × Percent / 100. Each result is also written to the invoice
                // item's first discount only. A Dollar discount on a zero Price throws
                // DivideByZeroException, which goes back to the caller.
                foreach (var disc in item.Discounts)
                {
                    switch (disc.DiscountType)
                    {
                        case DiscountType.Dollar:
                            disc.Percent = 100 * (disc.Value / item.Price);
                            invItem.Discounts.FirstOrDefault().Percent = 100 * (disc.Value / item.Price);
                            break;
                        case DiscountType.Percent:
                            disc.Value = item.Price * (disc.Percent / 100);
                            invItem.Discounts.FirstOrDefault().Value = item.Price * (disc.Percent / 100);
                            break;
                        default:
                            break;
                    }

                }
            }
            // The invoice item's Discount is summed from its own Discounts list. The row's
            // Discount is summed from the row's list.
            invItem.Discount = invItem.Discounts.Sum(d => d.Value);
            item.Discount = item.Discounts.Sum(d => d.Value);
            // A per-unit discount above the price would make the line negative, so LinePrice is
            // held at zero. For example, Price 5 with a discount of 7 gives 0.
            lineTotal = item.Price * item.Qty;
            discount = item.Discount * item.Qty;
            item.LinePrice = (lineTotal - discount).IsNegative() ? Decimal.Zero : lineTotal - discount;
            // Tax is worked out on the discounted line and then divided back to a per-unit figure.
            // LineTax multiplies it by Qty again.
            item.Tax = item.LinePrice * item.TaxRate / 100 / item.Qty;
            invItem.Tax = item.Tax;
            totalTax = item.Tax * item.Qty;
            invItem.Qty = item.Qty;
            invItem.LinePrice = item.LinePrice;
            invItem.LineDiscount = discount;
            invItem.LineTax = totalTax;
            invItem.LineTotal = (item.LinePrice + totalTax);
            // Subtotal is the price × quantity before discounts. Calculation builds SubTotal from
            // it and subtracts the discounts separately.
            invItem.Subtotal = lineTotal;
        }

        /// <summary>
        /// This method calculate of all invoice total
        /// </summary>
        void Calculation()
        {
            try
            {
                decimal totalSaleDiscount = default(decimal);
                decimal billDiscount = 0;
                InvDiscount = "";
                SubTotal = Decimal.Zero;
                TotalAmount = Decimal.Zero;
                TotalDiscounts = Decimal.Zero;
                decimal totalBillDiscount = default(decimal);
                TotalTax = Decimal.Zero;
                // Line sums are taken only when the cart has rows, and only from Sale-type invoice
                // items, so Void and Return items add nothing. totalSaleDiscount collects the net
                // LinePrice of each line, and totalBillDiscount collects the line discounts.
                if (CartItems.Any())
                {
                    foreach (var item in CurrentInvoice?.InvoiceItems.Where(x => x.Type == TransactionType.Sale))
                    {
                        totalSaleDiscount += item.LinePrice;
                        SubTotal += item.Subtotal;
                        TotalDiscounts += item.LineDiscount;
                        totalBillDiscount += item.LineDiscount;
                        TotalTax += item.LineTax;
                    }
                }
                // Invoice discounts are applied even when the cart is empty. TotalDiscounts adds
                // up every one of them, while billDiscount keeps only the value set by the last
                // discount that sets it.
                foreach (var disc in CurrentInvoice.Discounts)
                {
                    switch (disc.DiscountType)
                    {
                        case DiscountType.InvoiceDollar:
                            // A dollar invoice discount larger than the net sale amount adds
                            // that net amount to TotalDiscounts. The grand total then comes to tax
                            // only, and billDiscount stays at zero, so tax is not recomputed.
                            if (disc.Value > totalSaleDiscount)
                            {
                                TotalDiscounts += totalSaleDiscount;
                            }
                            else
                            {
                                TotalDiscounts += disc.Value;
                                // billDiscount here is the dollar discount itself. It feeds the
                                // proportional tax recalculation below.
                                billDiscount = disc.Value;
                            }
                            InvDiscount = disc.Value.ToString("C");
                            break;
                        // Example: SubTotal 100 with line discounts of 10 gives a net of 90, so a
                        // 10% invoice discount brings TotalDiscounts to 10 + 9 = 19. billDiscount
                        // becomes (100 - 10) × 10 / 100 = 9.
                        case DiscountType.InvoicePercent:
                            TotalDiscounts += totalSaleDiscount * disc.Percent / 100;
                            InvDiscount = $"{disc.Percent}%";
                            billDiscount = (SubTotal - totalBillDiscount) * disc.Percent / 100;

                            break;
                        default:
                            break;
                    }

                }
                // An invoice discount spreads evenly over all sale units and reduces the taxable
                // base by the taxable units' share. Example: billDiscount 9, TaxableAmount 90, Qty
                // 3 and QtyForDiscount 3 give 3 per unit, a base of 81, and tax of 6.48 at a Tax1
                // rate of 8.
                if (billDiscount > 0)
                {
                    var totalTax = GetTotalTax();
                    var discountPerItem = billDiscount / totalTax.Qty;
                    // When nothing taxable remains, TotalTax keeps the sum of the line taxes. A
                    // negative recomputed tax is held at zero.
                    if (totalTax.TaxableAmount > 0)
                        TotalTax = ((totalTax.TaxableAmount - (discountPerItem * totalTax.QtyForDiscount)) * GlobalVariables.Instance.Business.Location.TaxConfig.Tax1 / 100).IsNegative() ? Decimal.Zero : (totalTax.TaxableAmount - (discountPerItem * totalTax.QtyForDiscount)) * GlobalVariables.Instance.Business.Location.TaxConfig.Tax1 / 100;
                }
                // Continuing the example: 100 - 19 + 6.48 = 87.48. Any negative result is held at
                // zero.
                TotalAmount = SubTotal - TotalDiscounts + TotalTax;
                if (TotalAmount.IsNegative())
                {
                    TotalAmount = Decimal.Zero;
                }

            }
            catch (Exception)
            {
                // ignored
            }
            finally
            {
                // Rounding happens on every path, including after a swallowed exception, to two
                // places with halves rounded away from zero: 2.345 becomes 2.35. Only the rounded
                // values are written to the invoice.
                TotalAmount = Math.Round(TotalAmount, 2, MidpointRounding.AwayFromZero);
                TotalDiscounts = Math.Round(TotalDiscounts, 2, MidpointRounding.AwayFromZero);
                TotalTax = Math.Round(TotalTax, 2, MidpointRounding.AwayFromZero);
                SubTotal = Math.Round(SubTotal, 2, MidpointRounding.AwayFromZero);
                CurrentInvoice.Discount = TotalDiscounts;
                CurrentInvoice.GrandTotal = TotalAmount;
                CurrentInvoice.SubTotal = SubTotal;
                CurrentInvoice.SalesTax = TotalTax;
                RaiseAllMembers();
            }
        }

        /// <summary>
        /// This method calculate of total tax included in total invoice
        /// </summary>
        (decimal TaxableAmount, decimal Qty, int QtyForDiscount) GetTotalTax()
        {
            var taxAmount = default(decimal);
            var qty = 0;
            var totalQty = CurrentInvoice.InvoiceItems.Where(x => x.Type == TransactionType.Sale).Sum(x => x.Qty);
            foreach (var item in CurrentInvoice?.InvoiceItems.Where(x => x.Type == TransactionType.Sale))
            {
                if (item.IsTaxable)
                {
                    var lineTotal = item.Price * item.Qty;
                    var discount = item.Discount * item.Qty;
                    if (item.SoldUnit == SellAs.Unit)
                    {
                        qty++;
                    }
                    else
                    {
                        // Rows not sold as Unit add their quantity rounded by Convert.ToInt32,
                        // which rounds halves to even: 2.5 adds 2.
                        qty += Convert.ToInt32(item.Qty);
                    }
                    taxAmount += (lineTotal - discount).IsNegative() ? Decimal.Zero : lineTotal - discount;
                }
            }
            return (taxAmount, totalQty, qty);
        }

        /// <summary>
        /// Set by Calculation, rounded to two places, and zeroed by ResetValues. SaveInvoice,
        /// VoidInvoice and Charge copy it onto the invoice.
        /// </summary>
        public decimal TotalDiscounts
        {
            get => _totalDiscounts;
            set
            {
                _totalDiscounts = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Held at zero or above by Calculation. RaiseAllMembers formats it into TotalAmountText.
        /// </summary>
        public decimal TotalAmount
        {
            get => _totalAmount;
            set
            {
                _totalAmount = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The sum of the pre-discount Subtotal of each sale line. Charge compares it with
        /// TotalDiscounts to warn about a zero total.
        /// </summary>
        public decimal SubTotal
        {
            get => _subTotal;
            set
            {
                _subTotal = value;
                OnPropertyChanged();
            }
        }

        public string OrderNo
        {
            get => _orderNo;
            set
            {
                _orderNo = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// AddToCart selects the row it just added. RemoveItem, SaveInvoice and VoidInvoice clear
        /// the selection.
        /// </summary>
        public CartItem SelectedItem
        {
            get => _selectedItem;
            set
            {
                _selectedItem = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Zeroes the four totals and replaces the cart list without touching CurrentInvoice. Its
        /// invoice items and totals keep their values until the next Calculation.
        /// </summary>
        void ResetValues()
        {
            try
            {
                TotalAmount = 0;
                CartItems = new ObservableCollection<CartItem>();
                TotalDiscounts = 0;
                TotalTax = 0;
                SubTotal = 0;
            }
            catch (Exception)
            {
                //ignored
            }
            finally
            {
                RaiseAllMembers();

            }
        }

        /// <summary>
        /// Holds either the sum of the line taxes or the figure recomputed from an invoice discount
        /// in Calculation.
        /// </summary>
        public decimal TotalTax
        {
            get => _totalTax;
            set
            {
                _totalTax = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This method voids the current invoice and saves it
        /// </summary>
        async void VoidInvoice()
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                var delInvoice = await DependencyService.Get<IDialogService>().DisplayConfirm("Alert", "You sure want to void invoice?", "Yes", "No");
                if (delInvoice)
                {
                    if (await DependencyService.Get<UserViewModel>().CheckRight(AppRights.VoidSale))
                    {

                        DependencyService.Get<DashboardViewModel>().IsSpinner = true;
                        // Loops over a snapshot of Tenders and reverses only tenders with an
                        // electronic entry of the same Id. The first reversal that returns false
                        // stops the void before anything is saved.
                        foreach (var item in CurrentInvoice.Tenders.ToList())
                        {
                            var electTender = CurrentInvoice.ElectronicTenders.Where(x => x.Id == item.Id).FirstOrDefault();
                            if (electTender == null) continue;
                            var resultResponse = await DependencyService.Get<CheckOutViewModel>().ProcessTransaction(CashType.Any, item, electTender);
                            if (resultResponse == false)
                            {
                                return;
                            }
                        }
                        CurrentInvoice.Discount = TotalDiscounts;
                        CurrentInvoice.GrandTotal = TotalAmount;
                        CurrentInvoice.SubTotal = SubTotal;
                        // On a return invoice, the Sale items are relabelled as Return before the
                        // invoice becomes Void, so the stock-return loop below finds no Sale items
                        // for returns.
                        if (CurrentInvoice.InvoiceType == TransactionType.Return)
                        {
                            CurrentInvoice?.InvoiceItems.Where(x => x.Type == TransactionType.Sale).ForEach(x => x.Type = TransactionType.Return);
                        }
                        CurrentInvoice.InvoiceType = TransactionType.Void;
                        CurrentInvoice.SalesTax = TotalTax;
                        CurrentInvoice.Ended = DateTime.Now;
                        // Totals use Subtotal as in SaveInvoice. Void items go to
                        // NonTaxableTotals.
                        CurrentInvoice.TaxableTotals = CurrentInvoice.InvoiceItems.Where(x => x.IsTaxable && x.Type != TransactionType.Void).Sum(x => x.Subtotal);
                        CurrentInvoice.NonTaxableTotals = CurrentInvoice.InvoiceItems.Where(x => !x.IsTaxable || x.Type == TransactionType.Void).Sum(x => x.Subtotal);
                        CurrentInvoice.PostedStatus = PostedStatus.Posted;
                        CurrentInvoice.PaymentFinalized = true;
                        CurrentInvoice.TaxRate = Convert.ToDecimal(GlobalVariables.Instance.Business.Location.TaxConfig.Tax1);
                        // Every item counts as voided, whatever its type: Unit rows count once
                        // each and other rows add their rounded Qty. TotalSaleItems is set to
                        // zero.
                        CurrentInvoice.TotalVoidItems = CurrentInvoice.InvoiceItems.Where(x => x.SoldUnit == SellAs.Unit).Count()
                            + CurrentInvoice.InvoiceItems.Where(x => x.SoldUnit != SellAs.Unit).Sum(x => Convert.ToInt32(x.Qty));
                        CurrentInvoice.TotalSaleItems = 0;
                        VTIClient.SendDataOnComPort("Ticket Deleted #:" + CurrentInvoice.InvoiceNumber);

                        var saveResponse = await DependencyService.Get<IInvoiceService>().SaveInvoice(CurrentInvoice, _cancellationTokenSource.Token);
                        if (saveResponse.Item2.ResponseCode == ResponseCode.UnAuthorized)
                        {
                            DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                            return;
                        }
                        else if (saveResponse.Item2.ResponseCode == ResponseCode.Success)
                        {
                            foreach (var item in CurrentInvoice.InvoiceItems.Where(x => x.Type == TransactionType.Sale))
                            {
                                // Each remaining Sale item returns its stock through its
                                // ItemSKUCode, using the item's Qty with no CaseQty factor.
                                DependencyService.Get<ProductViewModel>().RefreshProductCollection(item.ItemSKUCode, item.Qty, "plus");
                            }
                            // A summary is added to the invoice list only when that list is
                            // already loaded and not empty. Otherwise the server refresh below
                            // fills it.
                            if (DependencyService.Get<InvoiceViewModel>().Invoices != null && DependencyService.Get<InvoiceViewModel>().Invoices.Any())
                            {
                                DependencyService.Get<InvoiceViewModel>().AddInvoice(new PurchaseHistory
                                {
                                    Cashier = CurrentInvoice.UserName,
                                    Customer = CurrentInvoice.CustomerName,
                                    Date = CurrentInvoice.Dated.ToShortDateString(),
                                    Discount = CurrentInvoice.Discount,
                                    InvoiceNumber = CurrentInvoice.InvoiceNumber,
                                    Location = CurrentInvoice.LocationName,
                                    LoyaltyAward = CurrentInvoice.LoyaltyAward,
                                    Payment = CurrentInvoice.TenderedAmount,
                                    Purchase = CurrentInvoice.GrandTotal,
                                    ReceiptURL = "",
                                    Register = CurrentInvoice.RegisterName,
                                    SalesTax = CurrentInvoice.SalesTax,
                                    SubTotal = CurrentInvoice.SubTotal,
                                    Time = CurrentInvoice.Dated.ToShortTimeString(),
                                    TransactionType = CurrentInvoice.InvoiceType
                                });
                            }
                            // The stored draft number is cleared so that the voided invoice is
                            // never restored.
                            await DependencyService.Get<ISettingService>().SaveSetting(SettingKey.DraftInvoice, "");
                            // A receipt is printed only when electronic tenders were reversed and
                            // receipt printing is enabled on the register.
                            if (CurrentInvoice.ElectronicTenders.Any() && GlobalVariables.Instance.Business.Register.PrintingConfig.EnableRecieptPrinting)
                            {
                                DependencyService.Get<IPrintingService>().PrintInvoice(CurrentInvoice);
                            }
                            // CreateInvoice finishes before the next line, so the "Ticket Started"
                            // line shows the new invoice number.
                            PerformAction(CartActions.CreateInvoice);
                            VTIClient.SendDataOnComPort($"{DateTime.Now.ToString()} Ticket Started#: " + CurrentInvoice.InvoiceNumber);
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                DependencyService.Get<InvoiceViewModel>().GetDataFromServer(true);
                            });
                            DependencyService.Get<CheckOutViewModel>().PerformAction(CheckOutPageActions.ResetTenders);
                            DependencyService.Get<CustomerViewModel>().PerformAction(CustomerPageActions.SelectCashCustomer);
                            DependencyService.Get<ProductViewModel>().PerformAction(ProductActions.ShowFunctionButtons);
                            DependencyService.Get<FunctionViewModel>().PerformAction(FunctionActions.SelectFirstTab);
                            CartItems = new ObservableCollection<CartItem>();
                        }
                        else
                        {
                            await DependencyService.Get<IErrorReportingService>().GetError(saveResponse.Item2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //ignored
            }
            finally
            {
                DependencyService.Get<DashboardViewModel>().IsSpinner = false;
                IsBusy = false;
                SelectedItem = null;
                DependencyService.Get<ProductViewModel>().FocusEntry();
            }
        }

        /// <summary>
        /// This method is to charge from cart
        /// </summary>
        private async void Charge()
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                // An invoice is created first if none exists yet, so the item check below always
                // has an invoice to read.
                if (CurrentInvoice == null)
                {
                    await CreateInvoice();
                }
                // Only non-void items count. A cart whose items have all been removed gets the
                // "Your cart is empty" alert.
                if (CurrentInvoice.InvoiceItems.Where(x => x.Type != TransactionType.Void).ToList().Count > 0)
                {
                    // Discounts equal to or above SubTotal leave a zero grand total, which needs
                    // confirmation. For example, SubTotal 20 with 20 in discounts asks the
                    // question.
                    if (TotalDiscounts >= SubTotal)
                    {
                        var result = await DependencyService.Get<IDialogService>().DisplayConfirm("Alert", "Grand total for current invoice is zero. Are you sure you want to exceed?", "Yes", "No");
                        if (!result)
                        {
                            return;
                        }
                    }
                    // A disconnected printer needs confirmation before checkout. The message names
                    // the register's default printer type.
                    if (!GlobalVariables.Instance.IsPrinterConnected)
                    {
                        var resultPrinter = await DependencyService.Get<IDialogService>().DisplayConfirm("Alert", $"Your {GlobalVariables.Instance.Business.Register.DefaultPrinter.PrinterType} printer is not connected. Do you still want to continue?", "Yes", "No");
                        if (!resultPrinter)
                        {
                            return;
                        }
                    }
                    CRSCustomers customer = DependencyService.Get<CustomerViewModel>().Customer;
                    if (customer != null)
                    {
                        CurrentInvoice.CustomerId = customer.CustID;
                        CurrentInvoice.CustomerName = customer.FullName;
                        CurrentInvoice.CustomerPhone = customer.Phone;
                    }
                    else
                    {
                        // With no customer selected, the cash customer placeholders are used, with
                        // the phone set to "N/A" here and not the "00000" that CreateInvoice uses.
                        CurrentInvoice.CustomerId = "00000";
                        CurrentInvoice.CustomerName = "Cash Customer";
                        CurrentInvoice.CustomerPhone = "N/A";
                    }
                    CurrentInvoice.Discount = TotalDiscounts;
                    CurrentInvoice.GrandTotal = TotalAmount;
                    CurrentInvoice.SubTotal = SubTotal;
                    CurrentInvoice.SalesTax = TotalTax;

                    // The text set by the ReturnInvoice or SaleInvoice action decides the type the
                    // invoice carries into checkout.
                    if (ChargeReturnText == "Charge")
                    {
                        CurrentInvoice.InvoiceType = TransactionType.Sale;
                    }
                    else
                    {
                        CurrentInvoice.InvoiceType = TransactionType.Return;
                    }
                    VTIClient.SendDataOnComPort("Transaction Proceeded ");
                    VTIClient.SendDataOnComPort("Invoice Subtotal " + CurrentInvoice.SubTotal.ToString("C"));
                    VTIClient.SendDataOnComPort("Invoice Discount " + CurrentInvoice.Discount.ToString("C"));
                    VTIClient.SendDataOnComPort("Total Tax  " + CurrentInvoice.SalesTax.ToString("C"));
                    VTIClient.SendDataOnComPort("Invoice Total " + CurrentInvoice.GrandTotal.ToString("C"));
                    // The checkout page opens modally only after the display lines have been sent.
                    await _navigationService.NavigateModal(AppPages.CheckOutModel);
                }
                else
                {
                    await DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Your cart is empty", "Ok");
                }
            }
            catch (Exception ex)
            {
                //ignored
            }
            finally
            {
                IsBusy = false;
                RaiseAllMembers();
            }
        }

        /// <summary>
        /// Raises change events for every bound total and the mode text, and rebuilds
        /// TotalAmountText with the "F" format. For example, a total of 87.48 in charge mode gives
        /// "Charge : $87.48".
        /// </summary>
        void RaiseAllMembers()
        {
            OnPropertyChanged(nameof(CurrentInvoice));
            OnPropertyChanged("InvoiceItems");
            OnPropertyChanged(nameof(TotalAmount));
            OnPropertyChanged(nameof(ChargeReturnText));
            TotalAmountText = ChargeReturnText + " : $" + TotalAmount.ToString("F");
            OnPropertyChanged(nameof(TotalAmountText));
            OnPropertyChanged(nameof(CartItems));
            OnPropertyChanged(nameof(TotalDiscounts));
            OnPropertyChanged(nameof(TotalTax));
            OnPropertyChanged(nameof(SubTotal));
            OnPropertyChanged(nameof(InvDiscount));
        }
    }
}
