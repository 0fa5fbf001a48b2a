/*
 * Loads the business's saved configuration when the setup wizard reaches the location step, and
 * fills the location editor's form from it. The single method blocks re-entry with IsBusy and
 * calls the user service with the view model's shared cancellation token. It then branches on the
 * response code: an unauthorized reply logs the user out, success fills AddEditLocation,
 * BusinessSetup.Location and TaxEntry, and any other code is handed to the error reporting
 * service. Except after logout or an exception, it then switches to tab 8 and sends a message. The
 * finally block resets the busy flags and raises change notifications on every exit from the try.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using POSCrossApp.Interfaces;
using POSCrossApp.Utilities.Validators;
using POSCrossApp.Enums;
using CommonModel.Entities.Account;
using POSCrossApp.Utilities;
using POSCrossApp.Models;
using POSCrossApp.Models.RequestModels;

namespace POSCrossApp.ViewModels
{
    public partial class BusinessSetupViewModel : CrudVMBase
    {
        #region Methods
        /// <summary>
        /// Being async void, nothing can await this handler, so every exception must be handled
        /// inside it. The outer try/finally and inner try/catch below do that.
        /// </summary>
        public async void OnNextSaveCommandClickedAsync(object p)
        {
            // A second tap while a load is still running returns here. This return sits outside
            // the try, so the finally block does not run for that call and the first call's flags
            // are left alone.
            if (IsBusy)
                return;

            try
            {
                // Any exception in the conversion, the service call or the copying is logged and
                // swallowed. The finally block then still resets the flags.
                try
                {
                    // The converted value is discarded, so this line only checks p. A p that
                    // cannot convert to int throws, and the catch skips everything after it. A
                    // null p converts to 0 and passes.
                    Convert.ToInt32(p);

                    // These flags are set before the await so the spinner shows during the call.
                    // IsAddEditLocationEnable and NextSaveText stay changed even if the call fails
                    // or throws.
                    IsBusy = true;
                    IsSpinner = true;
                    IsAddEditLocationEnable = true;
                    NextSaveText = "Save";
                    // Location is reset to an empty LocationSetup before the call. It only gets
                    // the server data on success, so on an error code or exception it stays empty.
                    BusinessSetup.Location = new POSCrossApp.Models.RealmModels.LocationSetup();

                    // Item1 holds the configuration and Item2 holds the response status. The
                    // request is keyed by the business name entered earlier in the wizard.
                    var businessConfigResult = await DependencyService.Get<IUserService>().GetBusinessConfig(BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);

                    if (businessConfigResult.Item2.ResponseCode == ResponseCode.UnAuthorized)
                    {
                        // An unauthorized reply ends the flow here. SelectedTab is not changed,
                        // but the finally block still clears the flags and raises notifications.
                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                        return;
                    }
                    else if (businessConfigResult.Item2.ResponseCode == ResponseCode.Success)
                    {
                        // Each config section is rebuilt as a new object, field by field. Edits in
                        // the form therefore change these new objects, not Item1's sub-objects. A
                        // null section in Item1 throws NullReferenceException, which is logged,
                        // and the tab does not advance.
                        AddEditLocation = new LocationForm()
                        {
                            CashDrawerConfig = new CashDrawerConfig
                            {
                                OpenCashDrawerCashDrop = businessConfigResult.Item1.CashDrawerConfig.OpenCashDrawerCashDrop,
                                OpenCashDrawerOnCashTransaction = businessConfigResult.Item1.CashDrawerConfig.OpenCashDrawerOnCashTransaction,
                                OpenCashDrawerOnPayOut = businessConfigResult.Item1.CashDrawerConfig.OpenCashDrawerOnPayOut,
                                UseCashDrawer = businessConfigResult.Item1.CashDrawerConfig.UseCashDrawer
                            },
                            CashDropConfig = new CashDropConfig
                            {
                                UseCashDropWarningLimit = businessConfigResult.Item1.CashDropConfig.UseCashDropWarningLimit,
                                CashDropThreshhold = businessConfigResult.Item1.CashDropConfig.CashDropThreshhold,
                                CashDropWarningLimit = businessConfigResult.Item1.CashDropConfig.CashDropWarningLimit,
                                LockInvoiceCreationAt = businessConfigResult.Item1.CashDropConfig.LockInvoiceCreationAt,
                                TodayCashDrawerMoney = businessConfigResult.Item1.CashDropConfig.TodayCashDrawerMoney
                            },
                            CashHandlingConfig = new CashHandlingConfig
                            {
                                AllowInvoiceDiscount = businessConfigResult.Item1.CashHandlingConfig.AllowInvoiceDiscount,
                                AllowItemDiscount = businessConfigResult.Item1.CashHandlingConfig.AllowItemDiscount,
                                CashVoidLimit = businessConfigResult.Item1.CashHandlingConfig.CashVoidLimit,
                                MaxDiscountFlat = businessConfigResult.Item1.CashHandlingConfig.MaxDiscountFlat,
                                MaxDiscountPer = businessConfigResult.Item1.CashHandlingConfig.MaxDiscountPer,
                                MaxLineItemPrice = businessConfigResult.Item1.CashHandlingConfig.MaxLineItemPrice,
                                OverrideItemDiscountIfInvoiceDiscount = businessConfigResult.Item1.CashHandlingConfig.OverrideItemDiscountIfInvoiceDiscount
                            },
                            PrintingConfig = new PrintingConfig
                            {
                                EnableCashDropPrinting = businessConfigResult.Item1.PrintingConfig.EnableCashDropPrinting,
                                EnableElectricPaymentPrinting = businessConfigResult.Item1.PrintingConfig.EnableElectricPaymentPrinting,
                                EnablePayOutPrinting = businessConfigResult.Item1.PrintingConfig.EnablePayOutPrinting,
                                EnableRecieptPrinting = businessConfigResult.Item1.PrintingConfig.EnableRecieptPrinting,
                                FooterText = businessConfigResult.Item1.PrintingConfig.FooterText,
                                IsShowVoidItemsOnReciept = businessConfigResult.Item1.PrintingConfig.IsShowVoidItemsOnReciept
                            },
                            SecurityConfig = new SecurityConfig
                            {
                                EnableLogInByCard = businessConfigResult.Item1.SecurityConfig.EnableLogInByCard,
                                EnableLogInByFingerPrint = businessConfigResult.Item1.SecurityConfig.EnableLogInByFingerPrint,
                                EnableLogInByUsernamePassword = businessConfigResult.Item1.SecurityConfig.EnableLogInByUsernamePassword,
                                ExpirePasswordsTime = businessConfigResult.Item1.SecurityConfig.ExpirePasswordsTime,
                                IdleScreenLockTime = businessConfigResult.Item1.SecurityConfig.IdleScreenLockTime
                            },
                            TaxConfig = new TaxConfig
                            {
                                AllowTaxFreeWeek = businessConfigResult.Item1.TaxConfig.AllowTaxFreeWeek,
                                Tax1 = businessConfigResult.Item1.TaxConfig.Tax1,
                                Tax2 = businessConfigResult.Item1.TaxConfig.Tax2,
                                Tax3 = businessConfigResult.Item1.TaxConfig.Tax3,
                                TaxFreeWeekEndDate = businessConfigResult.Item1.TaxConfig.TaxFreeWeekEndDate,
                                TaxFreeWeekStartDate = businessConfigResult.Item1.TaxConfig.TaxFreeWeekStartDate
                            },
                            TenderScreenConfig = new TenderScreenConfig
                            {
                                EnableCashPayment = businessConfigResult.Item1.TenderScreenConfig.EnableCashPayment,
                                EnableCheckPayment = businessConfigResult.Item1.TenderScreenConfig.EnableCheckPayment,
                                EnableCreditCardPayment = businessConfigResult.Item1.TenderScreenConfig.EnableCreditCardPayment,
                                EnableDebitCartPayment = businessConfigResult.Item1.TenderScreenConfig.EnableDebitCartPayment,
                                EnableGiftCardPayment = businessConfigResult.Item1.TenderScreenConfig.EnableGiftCardPayment,
                                EnableManualCCPayment = businessConfigResult.Item1.TenderScreenConfig.EnableManualCCPayment,
                                EnableOfgliceCCPayment = businessConfigResult.Item1.TenderScreenConfig.EnableOfgliceCCPayment
                            },
                            LocationNo = businessConfigResult.Item1.LocationNo,
                            ManageInventory = businessConfigResult.Item1.ManageInventory,
                            LocationId = businessConfigResult.Item1.LocationId
                        };
                        // Registers are appended to the collection the new LocationForm already
                        // holds, so that collection must be non-null after construction. Each
                        // register's VTISetting and DefaultPrinter are rebuilt too, so a register
                        // missing either one throws and stops the loop partway.
                        businessConfigResult.Item1.Registers.ForEach(x => AddEditLocation.Registers.Add(new Register
                        {
                            VTISetting = new VTISetting { Id = x.VTISetting.Id, IpAddress = x.VTISetting.IpAddress, Port = x.VTISetting.Port },
                            AddedBy = x.AddedBy,
                            ApiKey = x.ApiKey,
                            ApiSignature = x.ApiSignature,
                            CashierMachine = x.CashierMachine,
                            DefaultBarcode = x.DefaultBarcode,
                            DefaultBiometric = x.DefaultBiometric,
                            DefaultCreditCard = x.DefaultCreditCard,
                            DefaultPrinter = new PrinterInfo
                            {
                                Id = x.DefaultPrinter.Id,
                                IpAddress = x.DefaultPrinter.IpAddress,
                                Port = x.DefaultPrinter.Port,
                                PrinterName = x.DefaultPrinter.PrinterName,
                                PrinterTypeKey = x.DefaultPrinter.PrinterTypeKey
                            },
                            InstallLocation = x.InstallLocation,
                            IsCurrentRegister = x.IsCurrentRegister,
                            RegisterName = x.RegisterName,
                            UniqueIdentificationCode = x.UniqueIdentificationCode,
                            UseCashDrawer = x.UseCashDrawer
                        }));
                        // Only Id and Title are carried over for each language. An empty Languages
                        // list simply adds nothing.
                        businessConfigResult.Item1.Languages.ForEach(x => AddEditLocation.Languages.Add(new Language
                        {
                            Id = x.Id,
                            Title = x.Title
                        }));
                        // BusinessSetup.Location takes the service object itself, while
                        // AddEditLocation holds the copies made above. The two are separate
                        // objects after this point.
                        BusinessSetup.Location = businessConfigResult.Item1;
                        // A new ValidatableObject replaces any earlier TaxEntry, seeded with Tax1
                        // only; Tax2 and Tax3 reach the form only through TaxConfig.
                        // AddValidations(1) runs after this assignment.
                        TaxEntry = new ValidatableObject<decimal>
                        {
                            Value = businessConfigResult.Item1.TaxConfig.Tax1,
                        };

                        AddValidations(1);
                    }
                    else
                        await DependencyService.Get<IErrorReportingService>().GetError(businessConfigResult.Item2);

                    // This runs after both a successful load and an error code that was reported.
                    // On an error code, the tab advances with the empty Location set earlier.
                    SelectedTab = 8;
                    MessagingCenter.Send(this, "InvLazyView9");
                }
                catch (Exception ex)
                {
                    // Logged exceptions are not shown to the user here. The method falls through
                    // to the finally block without advancing the tab.
                    ex.Log();
                }
            }
            finally
            {
                // Runs after success, error codes, the logout return and caught exceptions. This
                // keeps the spinner from staying on screen.
                IsBusy = false;
                IsSpinner = false;

                // Notifications are raised here, in the finally block, so bound views refresh on
                // every exit path. That includes paths that replaced BusinessSetup.Location or
                // AddEditLocation without their own notification.
                OnPropertyChanged(nameof(SelectedTab));
                OnPropertyChanged(nameof(BusinessSetup));
                OnPropertyChanged(nameof(AddEditLocation));
                OnPropertyChanged(nameof(IsAddEditLocationEnable));
                OnPropertyChanged(nameof(NextSaveText));
            }
        }
        #endregion
    }
}
