/*
 * Drives the cash-drop and pay-out screens: a keypad builds the cash-drop amount, and each action
 * takes two presses, the first optionally opening the cash drawer and the second saving a
 * negative-amount drawer record through the invoice service. PerformAction dispatches on
 * CashDrawerPageActions, uses DrawerState as the step marker, IsBusy as a re-entry guard and
 * IsSpinner around the save. On a successful save it may print a receipt, sends a line through
 * VTIClient's COM port, resets the inputs and closes the modal, and for cash drops it also
 * replaces the locally stored TodayMoney total. RaiseAllMembers re-notifies the bound inputs after
 * they are swapped for new instances.
 */
using POSCrossApp.Enums;
using POSCrossApp.Utilities;
using POSCrossApp.Utilities.Validators;
using Xamarin.Forms;
using System.Windows.Input;
using System;
using POSCrossApp.Extensions;
using System.Threading.Tasks;
using POSCrossApp.Utilities.Validators.Rules;
using CommonModel.Entities.SaleProcessing;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Interfaces;
using POSCrossApp.Services;
using Realms;

namespace POSCrossApp.ViewModels
{
    /// <summary>
    /// Members such as _langService, _navigationService, _realmDb, _cancellationTokenSource, IsBusy
    /// and IsSpinner are not declared here and come from CrudVMBase.
    /// </summary>
    public class CashDrawerViewModel : CrudVMBase
    {
        private CashDrawer _drawer;
        /// <summary>
        /// Step marker for both flows: "Open Drawer" means the next press opens the drawer,
        /// "Submit" means it saves. PerformAction matches these exact literals, so every assignment
        /// must use the same strings.
        /// </summary>
        private string _drawerState = "Open Drawer";
        private Command<CashDrawerPageActions> _actionCommand;
        private string _invoiceNo = "";

        /// <summary>
        /// Keypad decimal state: isDot is set once "." is pressed, and dotCount counts the digits
        /// typed after it, which Calculator caps at two.
        /// </summary>
        bool isDot = false;
        int dotCount = 0;

        private bool _isDisableHideCancel;
        public bool IsDisableHideCancel
        {
            get => _isDisableHideCancel;
            set
            {
                _isDisableHideCancel = value;
                OnPropertyChanged("IsDisableHideCancel");
            }
        }

        public string InvoiceNo
        {
            get { return _invoiceNo; }
            set
            {
                _invoiceNo = value;
                OnPropertyChanged("InvoiceNo");
            }
        }


        public CashDrawer Drawer
        {
            get => _drawer;
            set
            {
                _drawer = value;
                OnPropertyChanged("Drawer");
            }
        }
        public string DrawerState
        {
            get => _drawerState;
            set
            {
                _drawerState = value;
                OnPropertyChanged("DrawerState");
            }
        }


        /// <summary>
        /// A new ActionCommand is built on every read, and its parameter goes to Calculator, which
        /// expects a string.
        /// </summary>
        public ICommand CalculatorCommand
        {
            get { return new ActionCommand(p => Calculator(p)); }
        }
        public Command<CashDrawerPageActions> ActionCommand => _actionCommand;
        /// <summary>
        /// These inputs are auto-properties that raise no change notification, so after they are
        /// replaced with new instances RaiseAllMembers must run for bindings to see them.
        /// CashAmount is the cash-drop amount and CashAmount1 the pay-out amount.
        /// </summary>
        public ValidatableObject<string> Reason { get; set; } = new ValidatableObject<string>();
        public ValidatableObject<decimal> CashAmount { get; set; } = new ValidatableObject<decimal>();
        public ValidatableObject<decimal> CashAmount1 { get; set; } = new ValidatableObject<decimal>();

        public CashDrawerViewModel()
        {
            _actionCommand = new Command<CashDrawerPageActions>(PerformAction);
            // Attaches rules to all three fresh inputs, using id 0.
            AddValidations();
        }
        /// <summary>
        /// Attaches validation rules to the current input instances: 0 adds them to all three, 1 to
        /// CashAmount, 2 to Reason, 3 to CashAmount1, and any other id adds nothing. Rules belong
        /// to the instance, so this must run again whenever an input is replaced, and .Result
        /// blocks until the localized message comes back.
        /// </summary>
        private void AddValidations(int validationId = 0)
        {
            switch (validationId)
            {
                case 0:
                    Reason.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = _langService.GetResource(ResourceKey.REASONREQVALIDATION).Result });
                    CashAmount.Validations.Add(new IsDecimalZeroRule<decimal> { ValidationMessage = _langService.GetResource(ResourceKey.VALUENOTZEROVALIDATION).Result });
                    CashAmount1.Validations.Add(new IsDecimalZeroRule<decimal> { ValidationMessage = _langService.GetResource(ResourceKey.VALUENOTZEROVALIDATION).Result });
                    break;
                case 1:
                    CashAmount.Validations.Add(new IsDecimalZeroRule<decimal> { ValidationMessage = _langService.GetResource(ResourceKey.VALUENOTZEROVALIDATION).Result });
                    break;
                case 2:
                    Reason.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = _langService.GetResource(ResourceKey.REASONREQVALIDATION).Result });
                    break;
                case 3:
                    CashAmount1.Validations.Add(new IsDecimalZeroRule<decimal> { ValidationMessage = _langService.GetResource(ResourceKey.VALUENOTZEROVALIDATION).Result });
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Applies one keypad key to CashAmount by editing its text form and parsing it back. A
        /// bare trailing dot does not survive that round trip: "125." parses to 125, which is shown
        /// again as "125". The pending dot is therefore held in isDot and written only when the
        /// first decimal digit arrives.
        /// </summary>
        private void Calculator(object p)
        {
            string valueString = CashAmount.Value.ToString();
            string value;
            try
            {
                // A non-string parameter throws on this cast, and a null one throws on ToLower.
                // Both are swallowed, and the finally block re-parses the unchanged text, so the
                // amount stays as it was.
                value = (string)p;
                switch (value.ToLower())
                {
                    // Preset keys replace the whole amount and end decimal entry instead of
                    // appending digits.
                    case "10":
                        isDot = false;
                        dotCount = 0;
                        valueString = value;
                        break;
                    case "20":
                        isDot = false;
                        dotCount = 0;
                        valueString = value;
                        break;
                    case "50":
                        isDot = false;
                        dotCount = 0;
                        valueString = value;
                        break;
                    case "100":
                        isDot = false;
                        dotCount = 0;
                        valueString = value;
                        break;
                    case "clear":
                        isDot = false;
                        dotCount = 0;
                        valueString = "0";
                        break;
                    // Backspace with a pending dot but no decimal digits only cancels the dot;
                    // otherwise it drops the last character and, in decimal mode, one decimal
                    // digit. Example: 125.53 with dotCount 2 becomes 125.5 (dotCount 1), then text
                    // "125." parsed as 125 (dotCount 0), then only isDot is cleared, then "12".
                    case "back":
                        if (isDot)
                        {
                            if (dotCount == 0)
                            {
                                isDot = false;
                            }
                            else
                            {
                                dotCount--;
                                valueString = valueString.TrimLastCharacter();
                            }
                        }
                        else
                        {
                            valueString = valueString.TrimLastCharacter();
                        }
                        break;
                    // Enters decimal mode and appends the dot only if the text has none. With
                    // 125.5 already shown, dotCount is left unchanged, so just one more decimal
                    // digit is accepted.
                    case ".":
                        isDot = true;
                        if (!valueString.Contains(value))
                        {
                            dotCount = 0;
                            valueString += value;
                        }
                        break;
                    default:
                        // In decimal mode, the first digit also writes the held-back dot (125 then
                        // 5 gives "125.5"), the second is appended, and any further digit is
                        // ignored, which limits entry to two decimal places. Outside decimal mode
                        // digits simply append, so "0" then 7 gives "07", parsed as 7.
                        if (isDot)
                        {
                            if (dotCount == 0)
                            {
                                valueString += "." + value;
                                dotCount++;
                            }

                            else if (dotCount == 1)
                            {
                                valueString += value;
                                dotCount++;
                            }
                        }
                        else
                        {
                            valueString += value;
                        }
                        break;
                }


            }
            catch (Exception)
            {

            }
            finally
            {
                // A failed parse yields 0, so text that does not parse as a decimal resets the
                // amount to zero before all bound members are re-notified.
                decimal.TryParse(valueString, out decimal num);
                CashAmount.Value = num;
                RaiseAllMembers();
            }

        }
        /// <summary>
        /// Entry point for page actions. It is async void, so callers cannot await it. IsBusy drops
        /// any action that arrives while one is running, and the outer finally always clears the
        /// flag and re-notifies bindings, even after the unauthorized early return.
        /// </summary>
        public async void PerformAction(CashDrawerPageActions obj)
        {
            if (IsBusy)
                return;
            try
            {
                IsBusy = true;
                switch (obj)
                {
                    case CashDrawerPageActions.OpenSubmitCashDrop:
                        // The amount must pass its non-zero rule on both presses, before the
                        // drawer opens as well as before the save.
                        if (!CashAmount.Validate())
                            break;
                        try
                        {
                            IsSpinner = true;
                            switch (DrawerState)
                            {
                                case "Open Drawer":
                                    // Opening the physical drawer depends on the register config;
                                    // the step advances to Submit either way.
                                    if (GlobalVariables.Instance.Business.Register.CashDrawerConfig.OpenCashDrawerCashDrop)
                                    {
                                        DependencyService.Get<IPrintingService>().OpenCashDrawer(GlobalVariables.Instance.Business.Register.DefaultPrinter.PrinterType);
                                    }

                                    DrawerState = "Submit";

                                    break;
                                case "Submit":

                                    // A cash drop is saved as a negative amount with a fixed
                                    // reason and no invoice number. Its id combines the register
                                    // id with the current Unix time in seconds.
                                    Drawer = new CashDrawer
                                    {
                                        CashDrawerId = GlobalVariables.Instance.RegisterId + DateTimeOffset.Now.ToUnixTimeSeconds(),
                                        Reason = "Cash Drop",
                                        PartitionKey = GlobalVariables.Instance.Business.Location.LocationId.ToString(),
                                        Amount = -CashAmount.Value,
                                        LocationId = GlobalVariables.Instance.Business.Location.LocationId.ToString(),
                                        UserId = GlobalVariables.Instance.User.UserID,
                                        Type = CashDrawerType.CASH_DROP,
                                        RegisterId = GlobalVariables.Instance.Business.Register.RegisterId.ToString(),
                                        Time = DateTime.Now.TimeOfDay,
                                        Dated = DateTime.Now
                                    };
                                    var res = await DependencyService.Get<IInvoiceService>().SaveDrawer(Drawer, _cancellationTokenSource.Token);
                                    // An unauthorized response triggers logout and returns; the
                                    // inner and outer finally blocks still reset IsSpinner and
                                    // IsBusy.
                                    if (res.Item2.ResponseCode == ResponseCode.UnAuthorized)
                                    {
                                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                        return;
                                    }
                                    if (res.Item2.ResponseCode == ResponseCode.Success)
                                    {
                                        if (GlobalVariables.Instance.Business.Register.PrintingConfig.EnableCashDropPrinting)
                                        {
                                            // The drop record never sets an invoice number, so
                                            // when printing is enabled it takes the id returned by
                                            // the save.
                                            if (string.IsNullOrWhiteSpace(Drawer.InvoiceNumber))
                                            {
                                                Drawer.InvoiceNumber = res.Item1.Id;
                                            }
                                            DependencyService.Get<IPrintingService>().CashDropInvoicePrint(Drawer, GlobalVariables.Instance.Business.Register.DefaultPrinter.PrinterType);
                                        }

                                        // The COM-port text reads CashAmount before the next line
                                        // replaces it; swapping the two lines would lose the
                                        // entered amount.
                                        VTIClient.SendDataOnComPort($"${CashAmount.Value} Cash Dropped", "");
                                        // Resets for the next drop: a new amount object, cleared
                                        // decimal state, re-attached rules and the step back to
                                        // Open Drawer.
                                        CashAmount = new ValidatableObject<decimal>();
                                        isDot = false;
                                        dotCount = 0;
                                        AddValidations();
                                        DrawerState = "Open Drawer";
                                        await _navigationService.GoBackModal(false);
                                        await Task.Delay(TimeSpan.FromMilliseconds(500));


                                        // The local TodayMoney store is cleared and then refilled
                                        // with the server's total cash drops, so it keeps a single
                                        // row. The clear and the add run as two separate write
                                        // transactions.
                                        _realmDb.Write(() =>
                                        {
                                            _realmDb.RemoveAll<TodayMoney>();
                                        });


                                        var todayMoney = new TodayMoney
                                        {
                                            LastUpdateDate = DateTime.Now,
                                            Money = res.Item1.TotalCashDrops,
                                        };

                                        _realmDb.Write(() =>
                                        {
                                            _realmDb.Add(todayMoney, update: true);
                                        });


                                        // Asks HomeViewModel to run its CheckTodayMoney action now
                                        // that the stored total has changed.
                                        DependencyService.Get<HomeViewModel>().PerformAction(HomePageActions.CheckTodayMoney);
                                    }
                                    else
                                    {
                                        // Any other response code goes to the error reporting
                                        // service and leaves the step at Submit with inputs
                                        // intact, so the next press resubmits the same values.
                                        await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                                    }

                                    break;
                                default:
                                    break;
                            }
                        }
                        catch (Exception exc)
                        {
                            // Exceptions from opening the drawer, saving or printing are shown as
                            // an alert, and the step is not reset.
                            await DependencyService.Get<IDialogService>().DisplayAlert("Alert", exc.Message + ", Please try again", "Ok");
                        }
                        finally
                        {
                            IsSpinner = false;
                        }

                        break;
                    case CashDrawerPageActions.OpenSubmitPayOut:
                        // A pay-out needs a non-empty reason and a non-zero amount before either
                        // step. The || short-circuits, so when the reason fails, the amount's rule
                        // is not run on that press.
                        if (!Reason.Validate() || !CashAmount1.Validate())
                            break;

                        try
                        {
                            IsSpinner = true;
                            switch (DrawerState)
                            {
                                case "Open Drawer":
                                    if (GlobalVariables.Instance.Business.Register.CashDrawerConfig.OpenCashDrawerOnPayOut)
                                    {
                                        DependencyService.Get<IPrintingService>().OpenCashDrawer(GlobalVariables.Instance.Business.Register.DefaultPrinter.PrinterType);
                                    }
                                    DrawerState = "Submit";

                                    break;
                                case "Submit":

                                    // A pay-out carries the typed reason and any typed invoice
                                    // number, is also stored as a negative amount, and has type
                                    // CASH_DRAWER.
                                    Drawer = new CashDrawer
                                    {
                                        CashDrawerId = GlobalVariables.Instance.RegisterId + DateTimeOffset.Now.ToUnixTimeSeconds(),
                                        PartitionKey = GlobalVariables.Instance.Business.Location.LocationId.ToString(),
                                        InvoiceNumber = InvoiceNo,
                                        Reason = Reason.Value,
                                        Amount = -CashAmount1.Value,
                                        LocationId = GlobalVariables.Instance.Business.Location.LocationId.ToString(),
                                        UserId = GlobalVariables.Instance.User.UserID,
                                        Type = CashDrawerType.CASH_DRAWER,
                                        RegisterId = GlobalVariables.Instance.Business.Register.RegisterId.ToString(),
                                        Time = DateTime.Now.TimeOfDay,
                                        Dated = DateTime.Now
                                    };
                                    var res = await DependencyService.Get<IInvoiceService>().SaveDrawer(Drawer, _cancellationTokenSource.Token);
                                    if (res.Item2.ResponseCode == ResponseCode.UnAuthorized)
                                    {
                                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                        return;
                                    }
                                    if (res.Item2.ResponseCode == ResponseCode.Success)
                                    {
                                        if (GlobalVariables.Instance.Business.Register.PrintingConfig.EnablePayOutPrinting)
                                        {
                                            // A blank typed invoice number is replaced by the
                                            // saved record's id before printing.
                                            if (string.IsNullOrWhiteSpace(Drawer.InvoiceNumber))
                                            {
                                                Drawer.InvoiceNumber = res.Item1.Id;
                                            }
                                            DependencyService.Get<IPrintingService>().PayOutInvoicePrint(Drawer, GlobalVariables.Instance.Business.Register.DefaultPrinter.PrinterType);
                                        }

                                        VTIClient.SendDataOnComPort($"${CashAmount1.Value} Payout", "");
                                        // Unlike a cash drop, a successful pay-out leaves
                                        // TodayMoney and the keypad decimal state untouched.
                                        CashAmount1 = new ValidatableObject<decimal>();
                                        DrawerState = "Open Drawer";
                                        InvoiceNo = "";
                                        Reason = new ValidatableObject<string>();
                                        AddValidations();
                                        await _navigationService.GoBackModal(false);

                                    }
                                    else
                                    {
                                        await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                                    }

                                    break;
                                default:
                                    break;
                            }
                        }
                        catch (Exception exc)
                        {
                            await DependencyService.Get<IDialogService>().DisplayAlert("Alert", exc.Message + ", Please try again", "Ok");
                        }
                        finally
                        {
                            IsSpinner = false;
                        }

                        break;
                    // The full reset writes the _drawerState and _invoiceNo backing fields
                    // directly, skipping their own notifications, and relies on the single
                    // RaiseAllMembers call that follows.
                    case CashDrawerPageActions.ResetValues:
                        Reason = new ValidatableObject<string>();
                        CashAmount = new ValidatableObject<decimal>();
                        CashAmount1 = new ValidatableObject<decimal>();
                        _drawerState = "Open Drawer";
                        _invoiceNo = "";
                        isDot = false;
                        dotCount = 0;
                        AddValidations();
                        RaiseAllMembers();
                        break;
                    case CashDrawerPageActions.RaiseAllMembers:
                        RaiseAllMembers();
                        break;
                    default:
                        break;
                }

            }
            catch (Exception)
            {
            }
            finally
            {
                // Whatever the outer catch swallowed, this always releases the busy guard so later
                // actions are accepted.
                IsBusy = false;
                RaiseAllMembers();
            }
        }
        /// <summary>
        /// Notifies the three inputs plus DrawerState and InvoiceNo. Drawer and IsDisableHideCancel
        /// are not included and notify only through their own setters.
        /// </summary>
        private void RaiseAllMembers()
        {
            OnPropertyChanged("CashAmount1");
            OnPropertyChanged("CashAmount");
            OnPropertyChanged("Reason");
            OnPropertyChanged("DrawerState");
            OnPropertyChanged("InvoiceNo");
        }
    }
}
