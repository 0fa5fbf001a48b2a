/*
 * Drives a multi-tab business setup wizard. OnNext takes the current tab number and validates that
 * tab's inputs. It then sends the matching slice of a location or register setup to IUserService,
 * and on success copies the accepted values into BusinessSetup and advances SelectedTab. Tab 0
 * snapshots an existing location and register into the AddEditLocation and AddEditRegister forms;
 * tabs 8 and 9 create a location or register and return to tab 0; tabs 1 to 7 then save cash
 * handling, tax, printing, cash drawer, cash drop, security and tender settings in that order, and
 * tab 10 saves card processing. Later tabs read BusinessSetup.Location, BusinessSetup.Register and
 * the two forms, so tab 0, or tabs 8 and 9, must run first. Each tab that calls the service
 * handles responses the same way: UnAuthorized opens logout, other failures go to
 * IErrorReportingService, and the outer finally re-raises every bound property.
 */
using CommonModel.Entities.Account;
using EMVPaymentProcessor;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Services;
using POSCrossApp.Utilities;
using POSCrossApp.Utilities.Validators;
using POSCrossApp.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace POSCrossApp.ViewModels
{
    public partial class BusinessSetupViewModel : CrudVMBase
    {        
        /// <summary>
        /// Runs one wizard step, picked by the tab number in parameter, and completes after that
        /// step's request and UI update finish. It is the single entry point for all tabs, so the
        /// case numbers below must match the tab indexes the view sends; pressing Next on the tax
        /// tab, for example, must pass 2 to reach the tax branch. Results are reported only through
        /// bound properties, BusinessSetup and SelectedTab, since the Task carries no value.
        /// </summary>
        async Task OnNext(object parameter)
        {
            // Blocks a second tap while an earlier call is still awaiting a service response; the
            // second call returns at once and changes nothing. IsBusy is cleared only in the outer
            // finally, so it stays set for the whole awaited step.
            if (IsBusy)
                return;

            // Tab 0 has no inner try, so anything it throws, as well as anything thrown outside an
            // inner try, lands in the outer catch and leaves SelectedTab where it was.
            try
            {
                // Set inside the try so the outer finally resets it on every exit, including the
                // early returns after an UnAuthorized response.
                IsBusy = true;
                
                // Convert.ToInt32 accepts a boxed int or a numeric string, so a command parameter
                // of "3" selects the printing branch. A null parameter converts to 0 and runs the
                // tab 0 branch, while a non-numeric string throws FormatException, which the outer
                // catch absorbs with no step taken.
                int tab = Convert.ToInt32(parameter);

                // Case labels are tab indexes, not a running sequence. The normal path is 0, 1, 2,
                // 3, 4, 5, 6, 7 and then 10, while 8 and 9 are the add or edit forms for a
                // location and a register, which hand control back to tab 0 after a successful
                // save. A number with no case, such as 11, reaches default and only triggers the
                // refresh in the outer finally.
                switch (tab)
                {
                    // Tab 0 is the selection step. It checks the business, location and register
                    // pickers, copies the chosen location and register into the editable forms
                    // that every later tab reads, and then moves to tab 1. Its only service call
                    // is the fingerprint setting saved when a location matches.
                    case 0:

                        // All three entries must pass their own validation. Because &&
                        // short-circuits, a failing BusinessEntry stops the location and register
                        // entries from being validated on this press. If any check fails, nothing
                        // in this block runs and the tab stays at 0.
                        if (BusinessEntry.Validate() && LocationEntry.Validate() && RegisterEntry.Validate())
                        {
                            // Clearing both flags changes what tabs 8 and 9 do if they are reached
                            // afterwards: they send no add request and instead move straight on to
                            // tab 2 or tab 3, treating the copied location and register as already
                            // saved.
                            IsAddEditLocationEnable = false;
                            // Both flags are cleared before the lookups, so they stay cleared even
                            // when neither the location nor the register name matches anything.
                            IsAddEditRegisterEnable = false;

                            //SAVE FOR LATER USE                             
                            var location = Locations.Where(x => x.LocationName == LocationEntry.Value).FirstOrDefault();
                            // Locations is searched by exact LocationName match against the picker
                            // text; with duplicate names the first match wins. With no match this
                            // whole block is skipped, leaving AddEditLocation, TaxEntry and
                            // BusinessSetup.Location exactly as they were before this press.
                            if (location != null)
                            {
                                // AddEditLocation is rebuilt field by field, and each nested
                                // config section is created as a new CommonModel object from the
                                // stored location's section. Edits made on later tabs therefore
                                // change the form and not the entries held in Locations. Text
                                // fields are wrapped in ValidatableObject instances that hold only
                                // a Value. Every nested section of the stored location is read
                                // directly, so all eight sections must be present on it.
                                AddEditLocation = new LocationForm
                                {
                                    Address = new ValidatableObject<string> { Value = location.Address },
                                    City = new ValidatableObject<string> { Value = location.City },
                                    Country = new ValidatableObject<string> { Value = location.Country },
                                    LocationName = new ValidatableObject<string> { Value = location.LocationName },
                                    Phone = new ValidatableObject<string> { Value = location.Phone },
                                    State = new ValidatableObject<string> { Value = location.State },
                                    Zip = new ValidatableObject<string> { Value = location.Zip },
                                    CashDrawerConfig = new CommonModel.Entities.Account.CashDrawerConfig
                                    {
                                        OpenCashDrawerCashDrop = location.CashDrawerConfig.OpenCashDrawerCashDrop,
                                        OpenCashDrawerOnCashTransaction = location.CashDrawerConfig.OpenCashDrawerOnCashTransaction,
                                        OpenCashDrawerOnPayOut = location.CashDrawerConfig.OpenCashDrawerOnPayOut,
                                        UseCashDrawer = location.CashDrawerConfig.UseCashDrawer
                                    },
                                    CashDropConfig = new CommonModel.Entities.Account.CashDropConfig
                                    {
                                        UseCashDropWarningLimit = location.CashDropConfig.UseCashDropWarningLimit,
                                        CashDropThreshhold = location.CashDropConfig.CashDropThreshhold,
                                        CashDropWarningLimit = location.CashDropConfig.CashDropWarningLimit,
                                        LockInvoiceCreationAt = location.CashDropConfig.LockInvoiceCreationAt,
                                        TodayCashDrawerMoney = location.CashDropConfig.TodayCashDrawerMoney
                                    },
                                    CashHandlingConfig = new CommonModel.Entities.Account.CashHandlingConfig
                                    {
                                        AllowInvoiceDiscount = location.CashHandlingConfig.AllowInvoiceDiscount,
                                        AllowItemDiscount = location.CashHandlingConfig.AllowItemDiscount,
                                        CashVoidLimit = location.CashHandlingConfig.CashVoidLimit,
                                        MaxDiscountFlat = location.CashHandlingConfig.MaxDiscountFlat,
                                        MaxDiscountPer = location.CashHandlingConfig.MaxDiscountPer,
                                        MaxLineItemPrice = location.CashHandlingConfig.MaxLineItemPrice,
                                        OverrideItemDiscountIfInvoiceDiscount = location.CashHandlingConfig.OverrideItemDiscountIfInvoiceDiscount
                                    },                                    
                                    PrintingConfig = new CommonModel.Entities.Account.PrintingConfig
                                    {
                                        EnableCashDropPrinting = location.PrintingConfig.EnableCashDropPrinting,
                                        EnableElectricPaymentPrinting = location.PrintingConfig.EnableElectricPaymentPrinting,
                                        EnablePayOutPrinting = location.PrintingConfig.EnablePayOutPrinting,
                                        EnableRecieptPrinting = location.PrintingConfig.EnableRecieptPrinting,
                                        FooterText = location.PrintingConfig.FooterText,
                                        IsShowVoidItemsOnReciept = location.PrintingConfig.IsShowVoidItemsOnReciept
                                    },
                                    SecurityConfig = new CommonModel.Entities.Account.SecurityConfig
                                    {
                                        EnableLogInByCard = location.SecurityConfig.EnableLogInByCard,
                                        EnableLogInByFingerPrint = location.SecurityConfig.EnableLogInByFingerPrint,
                                        EnableLogInByUsernamePassword = location.SecurityConfig.EnableLogInByUsernamePassword,
                                        ExpirePasswordsTime = location.SecurityConfig.ExpirePasswordsTime,
                                        IdleScreenLockTime = location.SecurityConfig.IdleScreenLockTime
                                    },
                                    TaxConfig = new CommonModel.Entities.Account.TaxConfig
                                    {
                                        AllowTaxFreeWeek = location.TaxConfig.AllowTaxFreeWeek,
                                        Tax1 = location.TaxConfig.Tax1,
                                        Tax2 = location.TaxConfig.Tax2,
                                        Tax3 = location.TaxConfig.Tax3,
                                        TaxFreeWeekEndDate = location.TaxConfig.TaxFreeWeekEndDate,
                                        TaxFreeWeekStartDate = location.TaxConfig.TaxFreeWeekStartDate
                                    },
                                    TenderScreenConfig = new CommonModel.Entities.Account.TenderScreenConfig
                                    {
                                        EnableCashPayment = location.TenderScreenConfig.EnableCashPayment,
                                        EnableCheckPayment = location.TenderScreenConfig.EnableCheckPayment,
                                        EnableCreditCardPayment = location.TenderScreenConfig.EnableCreditCardPayment,
                                        EnableDebitCartPayment = location.TenderScreenConfig.EnableDebitCartPayment,
                                        EnableGiftCardPayment = location.TenderScreenConfig.EnableGiftCardPayment,
                                        EnableManualCCPayment = location.TenderScreenConfig.EnableManualCCPayment,
                                        EnableEvlavelCCPayment = location.TenderScreenConfig.EnableEvlavelCCPayment
                                    },
                                    LocationNo = location.LocationNo,
                                    ManageInventory = location.ManageInventory,
                                    LocationId = location.LocationId
                                };

                                // Registers are appended to the Registers collection the new form
                                // already holds rather than assigned. Each register copy gets its
                                // VTISetting and DefaultPrinter as new objects built from the
                                // stored register's values, with PrinterTypeKey carried over for
                                // the printer.
                                location.Registers.ForEach(x =>
                                {
                                    // Only the listed register fields are copied into the form's
                                    // register list; RegisterId, RegisterNo and the config
                                    // sections of each stored register are not part of this copy.
                                    AddEditLocation.Registers.Add(new Register
                                    {
                                        VTISetting = new VTISetting
                                        {
                                            Id = x.VTISetting.Id,
                                            IpAddress = x.VTISetting.IpAddress,
                                            Port = x.VTISetting.Port
                                        },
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
                                    });                                                                      
                                });
                                
                                // Languages are copied as new CommonModel Language objects holding
                                // only Id and Title; an empty language list on the stored location
                                // adds nothing to the form.
                                location.Languages.ForEach(x =>
                                {
                                    AddEditLocation.Languages.Add(new CommonModel.Entities.Account.Language
                                    {
                                        Id = x.Id,
                                        Title = x.Title
                                    });
                                });

                                // TaxEntry is the editable first tax rate shown on tab 2. Seeding
                                // it from Tax1 means tab 2 opens with the stored rate. Tab 2 later
                                // sends TaxEntry.Value as Tax1, while Tax2 and Tax3 pass through
                                // from AddEditLocation.TaxConfig. AddValidations(1) runs after
                                // TaxEntry is replaced, and like the fingerprint setting saved
                                // after it, only when a location matched.
                                TaxEntry = new ValidatableObject<decimal> { Value = location.TaxConfig.Tax1 };


                                //ADD VALIDATION
                                AddValidations(1);

                                //SAVE ISFINGERPRINT FLAG
                                await DependencyService.Get<ISettingService>().SaveSetting(SettingKey.IsFingerPrint, location.SecurityConfig.EnableLogInByFingerPrint);

                                // BusinessSetup.Location becomes the stored location object
                                // itself, not the form copy.
                                BusinessSetup.Location = location;
                                // BusinessSetup.Register is reset to an empty register so a
                                // register chosen for an earlier location cannot carry into this
                                // one. If the register lookup below finds no match, tabs 1 to 7
                                // send the default RegisterId and RegisterName of this empty
                                // object.
                                BusinessSetup.Register = new POSCrossApp.Models.RealmModels.Register();
                            }

                            //SAVE FOR LATER USE
                            var regestier = Regesters.Where(x => x.RegisterName == RegisterEntry.Value).FirstOrDefault<POSCrossApp.Models.RealmModels.Register>();
                            // The register is looked up the same way, by exact RegisterName match
                            // in Regesters, with the first match winning. The order matters: the
                            // CCProcessConfig built below reads MerchantId from
                            // BusinessSetup.Location, which was replaced just above whenever a
                            // location matched.
                            if (regestier != null)
                            {
                                // AddEditRegister is built like the location form: each config
                                // section is a fresh CommonModel object filled from the stored
                                // register, so later tabs edit the form and leave the stored
                                // register alone until a save succeeds. RegisterName is wrapped in
                                // a ValidatableObject because tab 9 validates it. In
                                // CCProcessConfig, MerchantId comes from the location and every
                                // other field comes from the register, so tab 7 and tab 10 start
                                // from the location's merchant id and the register's own terminal
                                // and device values.
                                AddEditRegister = new RegisterForm
                                {
                                    VTISetting = new VTISetting
                                    {
                                        Id = regestier.VTISetting.Id,
                                        IpAddress = regestier.VTISetting.IpAddress,
                                        Port = regestier.VTISetting.Port
                                    },
                                    AddedBy = regestier.AddedBy,
                                    ApiKey = regestier.ApiKey,
                                    ApiSignature = regestier.ApiSignature,
                                    CashierMachine = regestier.CashierMachine,
                                    DefaultBarcode = regestier.DefaultBarcode,
                                    DefaultBiometric = regestier.DefaultBiometric,
                                    DefaultCreditCard = regestier.DefaultCreditCard,
                                    DefaultPrinter = new PrinterInfo
                                    {
                                        Id = regestier.DefaultPrinter.Id,
                                        IpAddress = regestier.DefaultPrinter.IpAddress,
                                        Port = regestier.DefaultPrinter.Port,
                                        PrinterName = regestier.DefaultPrinter.PrinterName,
                                        PrinterTypeKey = regestier.DefaultPrinter.PrinterTypeKey
                                    },
                                    InstallLocation = regestier.InstallLocation,
                                    IsCurrentRegister = regestier.IsCurrentRegister,
                                    RegisterId = regestier.RegisterId,
                                    RegisterName = new ValidatableObject<string> { Value = regestier.RegisterName },
                                    RegisterNo = regestier.RegisterNo,
                                    UniqueIdentificationCode = regestier.UniqueIdentificationCode,
                                    UseCashDrawer = regestier.UseCashDrawer,
                                    CashHandlingConfig = new CommonModel.Entities.Account.CashHandlingConfig
                                    {
                                        AllowInvoiceDiscount = regestier.CashHandlingConfig.AllowInvoiceDiscount,
                                        OverrideItemDiscountIfInvoiceDiscount = regestier.CashHandlingConfig.OverrideItemDiscountIfInvoiceDiscount,
                                        MaxLineItemPrice = regestier.CashHandlingConfig.MaxLineItemPrice,
                                        MaxDiscountPer = regestier.CashHandlingConfig.MaxDiscountPer,
                                        MaxDiscountFlat = regestier.CashHandlingConfig.MaxDiscountFlat,
                                        AllowItemDiscount = regestier.CashHandlingConfig.AllowItemDiscount,
                                        CashVoidLimit = regestier.CashHandlingConfig.CashVoidLimit
                                    },
                                    CashDrawerConfig = new CommonModel.Entities.Account.CashDrawerConfig
                                    {
                                        OpenCashDrawerCashDrop = regestier.CashDrawerConfig.OpenCashDrawerCashDrop,
                                        OpenCashDrawerOnCashTransaction = regestier.CashDrawerConfig.OpenCashDrawerOnCashTransaction,
                                        OpenCashDrawerOnPayOut = regestier.CashDrawerConfig.OpenCashDrawerOnPayOut,
                                        UseCashDrawer = regestier.CashDrawerConfig.UseCashDrawer
                                    },
                                    CashDropConfig = new CommonModel.Entities.Account.CashDropConfig
                                    {
                                        CashDropThreshhold = regestier.CashDropConfig.CashDropThreshhold,
                                        CashDropWarningLimit = regestier.CashDropConfig.CashDropWarningLimit,                                        
                                        LockInvoiceCreationAt = regestier.CashDropConfig.LockInvoiceCreationAt,
                                        TodayCashDrawerMoney = regestier.CashDropConfig.TodayCashDrawerMoney,                                        
                                        UseCashDropWarningLimit = regestier.CashDropConfig.UseCashDropWarningLimit
                                    },
                                    SecurityConfig = new CommonModel.Entities.Account.SecurityConfig
                                    {
                                        EnableLogInByCard = regestier.SecurityConfig.EnableLogInByCard,
                                        EnableLogInByFingerPrint = regestier.SecurityConfig.EnableLogInByFingerPrint,
                                        EnableLogInByUsernamePassword = regestier.SecurityConfig.EnableLogInByUsernamePassword,
                                        ExpirePasswordsTime = regestier.SecurityConfig.ExpirePasswordsTime,
                                        IdleScreenLockTime = regestier.SecurityConfig.IdleScreenLockTime
                                    },
                                    TenderScreenConfig = new CommonModel.Entities.Account.TenderScreenConfig
                                    {
                                        EnableCashPayment = regestier.TenderScreenConfig.EnableCashPayment,
                                        EnableCheckPayment = regestier.TenderScreenConfig.EnableCheckPayment,
                                        EnableCreditCardPayment = regestier.TenderScreenConfig.EnableCreditCardPayment,
                                        EnableDebitCartPayment = regestier.TenderScreenConfig.EnableDebitCartPayment,
                                        EnableGiftCardPayment = regestier.TenderScreenConfig.EnableGiftCardPayment,
                                        EnableManualCCPayment = regestier.TenderScreenConfig.EnableManualCCPayment,
                                        EnableEvlavelCCPayment = regestier.TenderScreenConfig.EnableEvlavelCCPayment
                                    },
                                    PrintingConfig = new CommonModel.Entities.Account.PrintingConfig
                                    {
                                        EnableCashDropPrinting = regestier.PrintingConfig.EnableCashDropPrinting,
                                        EnableElectricPaymentPrinting = regestier.PrintingConfig.EnableElectricPaymentPrinting,
                                        EnablePayOutPrinting = regestier.PrintingConfig.EnablePayOutPrinting,
                                        EnableRecieptPrinting = regestier.PrintingConfig.EnableRecieptPrinting,
                                        FooterText = regestier.PrintingConfig.FooterText,
                                        IsShowVoidItemsOnReciept = regestier.PrintingConfig.IsShowVoidItemsOnReciept
                                    },      
                                    CCProcessConfig = new CCProcessConfig
                                    {                                    
                                        MerchantId = BusinessSetup.Location.CCProcessConfig.MerchantId, //BASIC SETTINGS,
                                        DeviceSerialNumber = regestier.CCProcessConfig.DeviceSerialNumber,
                                        ElectronicTenderTypeText = regestier.CCProcessConfig.ElectronicTenderTypeText,
                                        IpAddress = regestier.CCProcessConfig.IpAddress,
                                        Port = regestier.CCProcessConfig.Port,
                                        SecureDevice = regestier.CCProcessConfig.SecureDevice,
                                        TerminalId = regestier.CCProcessConfig.TerminalId
                                    }
                                };

                                // BusinessSetup.Register now refers to the stored register,
                                // replacing the empty one set above. Tabs 1 to 7 assign new Realm
                                // config objects to it after each successful save, so those
                                // changes land on this same object held in Regesters.
                                BusinessSetup.Register = regestier;
                            }

                            // The three bound objects were replaced by new instances, so their
                            // changes are raised before the tab switches and before the message
                            // below loads the next view. The outer finally raises them again
                            // anyway.
                            OnPropertyChanged("AddEditLocation");
                            OnPropertyChanged("TaxEntry");
                            OnPropertyChanged("AddEditRegister");

                            // Moves to tab 1 (cash handling) and then sends "InvLazyView2". Each
                            // step sends the message whose number is one above its target tab: tab
                            // 2 gets InvLazyView3, tab 3 gets InvLazyView4, and tab 10 gets
                            // InvLazyView11.
                            SelectedTab = 1;

                            //UPDATE UI
                            SetSelectedTab(SelectedTab);

                            //LOAD NEXT VIEW
                            MessagingCenter.Send(this, "InvLazyView2");
                        }
                        
                        // A failed validation on tab 0 reaches this break with no state changed.
                        break;
                    // Tab 8 is the location form. What happens after validation depends on
                    // IsAddEditLocationEnable. When it is set, the form is sent to AddLocation.
                    // When it is cleared, as it is after tab 0, no request is made and the wizard
                    // jumps to tab 2.
                    case 8:
                        // The seven text fields are validated in this order with short-circuiting,
                        // so the first failing field stops the rest from being checked on this
                        // press; LocationNo, ManageInventory and the config sections have no
                        // validation here.
                        if (AddEditLocation.LocationName.Validate() &&
                            AddEditLocation.Phone.Validate() &&
                            AddEditLocation.Address.Validate() &&
                            AddEditLocation.City.Validate() &&
                            AddEditLocation.State.Validate() &&
                            AddEditLocation.Zip.Validate() &&
                            AddEditLocation.Country.Validate())
                        {
                            // The request carries AddEditLocation.LocationId, which for a form
                            // copied on tab 0 is the stored location's id. The id kept after a
                            // successful save, though, is the one AddLocation returns.
                            if (IsAddEditLocationEnable)
                            {
                                //CHECK IF NEW LOCATION / UPDATE LOCATION
                                try
                                {
                                    // IsSpinner is separate from IsBusy and is reset in this
                                    // branch's own finally, so the spinner stops once the request
                                    // ends, while IsBusy stays set until the outer finally.
                                    IsSpinner = true;

                                    // LocationSetup here is the CommonModel request type, distinct
                                    // from the RealmModels LocationSetup stored in
                                    // BusinessSetup.Location. Its Languages list is created up
                                    // front because the loop below adds to it.
                                    LocationSetup loc = new LocationSetup
                                    {
                                        Languages = new List<CommonModel.Entities.Account.Language>()
                                    };
                                    
                                    // Text values are taken from each ValidatableObject's Value.
                                    // The config sections further down are passed as the form's
                                    // own objects rather than copies.
                                    loc.Address = this.AddEditLocation.Address.Value;
                                    loc.City = AddEditLocation.City.Value;
                                    loc.Country = AddEditLocation.Country.Value;
                                    // Each form language becomes a new request Language with the
                                    // same Id and Title; an empty form list sends an empty,
                                    // non-null list.
                                    AddEditLocation.Languages.ForEach(x =>
                                   {
                                       loc.Languages.Add(new CommonModel.Entities.Account.Language
                                       {
                                           Id = x.Id,
                                           Title = x.Title
                                       });
                                   });
                                   loc.LocationId = AddEditLocation.LocationId;
                                    loc.LocationName = this.AddEditLocation.LocationName.Value;
                                    loc.LocationNo = this.AddEditLocation.LocationNo;
                                    loc.ManageInventory = this.AddEditLocation.ManageInventory;
                                    loc.Phone = this.AddEditLocation.Phone.Value;
                                    loc.State = this.AddEditLocation.State.Value;
                                    loc.Zip = this.AddEditLocation.Zip.Value;
                                    // The seven sections assigned here are the form's instances.
                                    // The success branch builds separate Realm objects from them,
                                    // so BusinessSetup.Location does not hold these CommonModel
                                    // objects.
                                    loc.CashDrawerConfig = this.AddEditLocation.CashDrawerConfig;
                                    loc.CashDropConfig = this.AddEditLocation.CashDropConfig;
                                    loc.CashHandlingConfig = this.AddEditLocation.CashHandlingConfig;
                                    loc.PrintingConfig = this.AddEditLocation.PrintingConfig;
                                    loc.SecurityConfig = this.AddEditLocation.SecurityConfig;
                                    loc.TaxConfig = this.AddEditLocation.TaxConfig;
                                    loc.TenderScreenConfig = this.AddEditLocation.TenderScreenConfig;

                                    // The US state list is loaded on the first save that finds it
                                    // null or empty. States is queried right after, so it must be
                                    // non-null once GetUSStates returns.
                                    if (States == null || States.Count <= 0)
                                    {
                                        await GetUSStates();
                                    }

                                    // The typed state is compared with each entry's Name. A match
                                    // swaps in that entry's Abbreviation before sending: an entry
                                    // with Name "Ohio" and Abbreviation "OH" turns the typed
                                    // "Ohio" into "OH". A value with no match, such as an
                                    // abbreviation already typed, is sent as entered.
                                    var temp = States.Where(x => x.Name == AddEditLocation.State.Value).FirstOrDefault();

                                    if(temp != null)
                                    {
                                        loc.State = temp.Abbreviation;
                                    }

                                    // AddLocation returns a pair: Item1 is the new location id and
                                    // Item2 the response status. The id is only used on the
                                    // success path.
                                    CustomResponse apiResponse;
                                    long locationId = 0;

                                    // The business name from BusinessSetup.Business is passed with
                                    // every request in this method, along with the token of the
                                    // shared _cancellationTokenSource, so cancelling that source
                                    // abandons whichever request is pending.
                                    var response = await DependencyService.Get<IUserService>().AddLocation(loc, BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);
                                    apiResponse = response.Item2;
                                    locationId = response.Item1;

                                    // An UnAuthorized status opens logout through
                                    // MainShellViewModel and returns at once. Both the inner and
                                    // outer finally blocks still run, clearing IsSpinner and
                                    // IsBusy and refreshing bindings. The same check and return
                                    // follow every IUserService call in this method.
                                    if (apiResponse.ResponseCode == ResponseCode.UnAuthorized)
                                    {
                                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                        return;
                                    }

                                    //HANDLE USER STATUS
                                    if (apiResponse.ResponseCode == ResponseCode.Success)
                                    {
                                        //DISABLE ADD EDIT LOCATION
                                        IsAddEditLocationEnable = false;

                                        //SAVE TO UI
                                        this.BusinessSetup.Location = new POSCrossApp.Models.RealmModels.LocationSetup
                                        {
                                            IsNewLocation = true,
                                            IsDefaultSet = false,
                                            Address = this.AddEditLocation.Address.Value,
                                            City = loc.City,
                                            Country = loc.Country,
                                            LocationId = loc.LocationId,
                                            LocationName = loc.LocationName,
                                            LocationNo = loc.LocationNo,
                                            ManageInventory = loc.ManageInventory,
                                            Phone = loc.Phone,
                                            State = loc.State,
                                            Zip = loc.Zip,
                                            CashDrawerConfig = new POSCrossApp.Models.RealmModels.CashDrawerConfig
                                            {
                                                OpenCashDrawerCashDrop = loc.CashDrawerConfig.OpenCashDrawerCashDrop,
                                                OpenCashDrawerOnCashTransaction = loc.CashDrawerConfig.OpenCashDrawerOnCashTransaction,
                                                OpenCashDrawerOnPayOut = loc.CashDrawerConfig.OpenCashDrawerOnPayOut,
                                                UseCashDrawer = loc.CashDrawerConfig.UseCashDrawer
                                            },
                                            CashDropConfig = new POSCrossApp.Models.RealmModels.CashDropConfig
                                            {
                                                UseCashDropWarningLimit = loc.CashDropConfig.UseCashDropWarningLimit,
                                                CashDropThreshhold = loc.CashDropConfig.CashDropThreshhold,
                                                CashDropWarningLimit = loc.CashDropConfig.CashDropWarningLimit,
                                                LockInvoiceCreationAt = loc.CashDropConfig.LockInvoiceCreationAt,
                                                TodayCashDrawerMoney = loc.CashDropConfig.TodayCashDrawerMoney
                                            },
                                            CashHandlingConfig = new POSCrossApp.Models.RealmModels.CashHandlingConfig
                                            {
                                                AllowInvoiceDiscount = loc.CashHandlingConfig.AllowInvoiceDiscount,
                                                AllowItemDiscount = loc.CashHandlingConfig.AllowItemDiscount,
                                                CashVoidLimit = loc.CashHandlingConfig.CashVoidLimit,
                                                MaxDiscountFlat = loc.CashHandlingConfig.MaxDiscountFlat,
                                                MaxDiscountPer = loc.CashHandlingConfig.MaxDiscountPer,
                                                MaxLineItemPrice = loc.CashHandlingConfig.MaxLineItemPrice,
                                                OverrideItemDiscountIfInvoiceDiscount = loc.CashHandlingConfig.OverrideItemDiscountIfInvoiceDiscount
                                            },                                            
                                            PrintingConfig = new POSCrossApp.Models.RealmModels.PrintingConfig
                                            {
                                                EnableCashDropPrinting = loc.PrintingConfig.EnableCashDropPrinting,
                                                EnableElectricPaymentPrinting = loc.PrintingConfig.EnableElectricPaymentPrinting,
                                                EnablePayOutPrinting = loc.PrintingConfig.EnablePayOutPrinting,
                                                EnableRecieptPrinting = loc.PrintingConfig.EnableRecieptPrinting,
                                                FooterText = loc.PrintingConfig.FooterText,
                                                IsShowVoidItemsOnReciept = loc.PrintingConfig.IsShowVoidItemsOnReciept
                                            },
                                            SecurityConfig = new POSCrossApp.Models.RealmModels.SecurityConfig
                                            {
                                                EnableLogInByCard = loc.SecurityConfig.EnableLogInByCard,
                                                EnableLogInByFingerPrint = loc.SecurityConfig.EnableLogInByFingerPrint,
                                                EnableLogInByUsernamePassword = loc.SecurityConfig.EnableLogInByUsernamePassword,
                                                ExpirePasswordsTime = loc.SecurityConfig.ExpirePasswordsTime,
                                                IdleScreenLockTime = loc.SecurityConfig.IdleScreenLockTime
                                            },
                                            TaxConfig = new POSCrossApp.Models.RealmModels.TaxConfig
                                            {
                                                AllowTaxFreeWeek = loc.TaxConfig.AllowTaxFreeWeek,
                                                Tax1 = loc.TaxConfig.Tax1,
                                                Tax2 = loc.TaxConfig.Tax2,
                                                Tax3 = loc.TaxConfig.Tax3,
                                                TaxFreeWeekEndDate = loc.TaxConfig.TaxFreeWeekEndDate,
                                                TaxFreeWeekStartDate = loc.TaxConfig.TaxFreeWeekStartDate
                                            },
                                            TenderScreenConfig = new POSCrossApp.Models.RealmModels.TenderScreenConfig
                                            {
                                                EnableCashPayment = loc.TenderScreenConfig.EnableCashPayment,
                                                EnableCheckPayment = loc.TenderScreenConfig.EnableCheckPayment,
                                                EnableCreditCardPayment = loc.TenderScreenConfig.EnableCreditCardPayment,
                                                EnableDebitCartPayment = loc.TenderScreenConfig.EnableDebitCartPayment,
                                                EnableGiftCardPayment = loc.TenderScreenConfig.EnableGiftCardPayment,
                                                EnableManualCCPayment = loc.TenderScreenConfig.EnableManualCCPayment,
                                                EnableEvlavelCCPayment = loc.TenderScreenConfig.EnableEvlavelCCPayment
                                            }
                                        };

                                        // The Realm location above is built with IsNewLocation
                                        // true and IsDefaultSet false. Its State is loc.State,
                                        // which may be the abbreviation, rather than the form
                                        // text. Its Languages are then appended as Realm Language
                                        // objects to the list the new object already holds.
                                        loc.Languages.ForEach(x =>
                                        {
                                            this.BusinessSetup.Location.Languages.Add(new POSCrossApp.Models.RealmModels.Language
                                            {
                                                Id = x.Id,
                                                Title = x.Title
                                            });
                                        });
                                        
                                        // The id from AddLocation replaces the LocationId copied
                                        // from the form, so later steps send the server's id. A
                                        // form holding LocationId 0 that is saved as id 12 leaves
                                        // BusinessSetup.Location.LocationId at 12.
                                        this.BusinessSetup.Location.LocationId = locationId;
                                        // Adding the location to Locations and pointing
                                        // LocationEntry at its name makes the tab 0 picker show
                                        // it. The next tab 0 press then finds it by name and
                                        // copies it back into the forms.
                                        this.Locations.Add(this.BusinessSetup.Location);
                                        LocationEntry = new ValidatableObject<string> { Value = this.BusinessSetup.Location.LocationName };
                                        // RegisterEntry is cleared and Regesters replaced with an
                                        // empty list because a newly added location has no
                                        // registers. The tab 0 register lookup can match nothing
                                        // until tab 9 adds one. AddValidations(4) runs after both
                                        // entries are replaced.
                                        RegisterEntry = new ValidatableObject<string>();

                                        //validation
                                        AddValidations(4);

                                        //REGISTERS
                                        this.BusinessSetup.Register = new POSCrossApp.Models.RealmModels.Register();
                                        this.Regesters = new List<POSCrossApp.Models.RealmModels.Register>();

                                        //NEXT SAVE
                                        NextSaveText = "Next";
                                        // The wizard returns to tab 0 with NextSaveText reset to
                                        // "Next", so the business, location and register pickers
                                        // are confirmed there again before the config tabs start.
                                        SelectedTab = 0;
                                        //UPDATE UI
                                        SetSelectedTab(SelectedTab);
                                    }
                                    else
                                    {
                                        //GET ERROR
                                        await DependencyService.Get<IErrorReportingService>().GetError(apiResponse);
                                    }


                                }
                                catch (System.Exception ex)
                                {

                                }
                                finally
                                {
                                    // Runs on success, on a failed status, on the UnAuthorized
                                    // return and after an exception alike.
                                    IsSpinner = false;
                                }    
                            }
                            else
                            {
                                // With the flag cleared, nothing is sent and the wizard goes
                                // straight to tab 2 (tax). No lazy view message is sent on this
                                // path.
                                SelectedTab = 2;
                                //UPDATE UI
                                SetSelectedTab(SelectedTab);
                            }

                            //SET LOCATION ENTRY

                            OnPropertyChanged("LocationEntry");
                        }
  
                        break;
                    // Tab 9 is the register form and mirrors tab 8. Only RegisterName is
                    // validated. A set IsAddEditRegisterEnable sends the register to AddRegister
                    // under the current BusinessSetup.Location, while a cleared flag jumps to tab
                    // 3 without a request.
                    case 9:

                        if (AddEditRegister.RegisterName.Validate())
                        {
                            if (IsAddEditRegisterEnable)
                            {
                                //CHECK IF NEW REGISTER / UPDATE LOCATION
                                try
                                {
                                    // Same spinner handling as tab 8: shown for the request and
                                    // cleared in this branch's own finally.
                                    IsSpinner = true;
                                    // The request carries only the location's id and name plus a
                                    // one-item Registers list holding the new register; no
                                    // location config sections are sent with it.
                                    LocationSetup loc = new LocationSetup
                                    {
                                        Registers = new List<CommonModel.Entities.Account.Register>()
                                    };
                                    loc.LocationId = this.BusinessSetup.Location.LocationId;
                                    loc.LocationName = this.BusinessSetup.Location.LocationName;

                                    // AddedBy is the logged-in user's Username from
                                    // GlobalVariables, not a form value. DefaultPrinter is sent
                                    // with PrinterType, while the Realm copy built on success
                                    // stores PrinterTypeKey.
                                    loc.Registers.Add(new CommonModel.Entities.Account.Register
                                    {
                                        VTISetting = new VTISetting
                                        {
                                            Id = this.AddEditRegister.VTISetting.Id,
                                            IpAddress = this.AddEditRegister.VTISetting.IpAddress,
                                            Port = this.AddEditRegister.VTISetting.Port
                                        },                                        
                                        AddedBy = GlobalVariables.Instance.User.Username,
                                        ApiKey = this.AddEditRegister.ApiKey,
                                        ApiSignature = this.AddEditRegister.ApiSignature,
                                        CashierMachine = this.AddEditRegister.CashierMachine,
                                        DefaultBarcode = this.AddEditRegister.DefaultBarcode,
                                        DefaultBiometric = this.AddEditRegister.DefaultBiometric,
                                        DefaultCreditCard = this.AddEditRegister.DefaultCreditCard,
                                        DefaultPrinter = new CommonModel.Entities.Account.PrinterInfo
                                        {
                                            Id = AddEditRegister.DefaultPrinter.Id,
                                            IpAddress = AddEditRegister.DefaultPrinter.IpAddress,
                                            Port = AddEditRegister.DefaultPrinter.Port,
                                            PrinterName = AddEditRegister.DefaultPrinter.PrinterName,
                                            PrinterType = AddEditRegister.DefaultPrinter.PrinterType
                                        },
                                        InstallLocation = this.AddEditRegister.InstallLocation,
                                        IsCurrentRegister = this.AddEditRegister.IsCurrentRegister,                                        
                                        RegisterName = this.AddEditRegister.RegisterName.Value,
                                        UniqueIdentificationCode = this.AddEditRegister.UniqueIdentificationCode,
                                        UseCashDrawer = this.AddEditRegister.UseCashDrawer
                                    });

                                    // Item1 of the result is the new register id and Item2 the
                                    // status. Only Item2 is checked here; Item1 is read after the
                                    // Realm copy is built.
                                    var response = await DependencyService.Get<IUserService>().AddRegister(loc, BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);
                                    var apiResponse = response.Item2;

                                    // Same UnAuthorized handling as tab 8: logout opens and the
                                    // method returns with both finally blocks still running.
                                    if (apiResponse.ResponseCode == ResponseCode.UnAuthorized)
                                    {
                                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                        return;
                                    }

                                    //HANDLE USER STATUS
                                    if (apiResponse.ResponseCode == ResponseCode.Success)
                                    {
                                        //DISABLE ADD EDIT REGISTER
                                        AddEditRegister.CashDrawerConfig = new CommonModel.Entities.Account.CashDrawerConfig
                                        {
                                            OpenCashDrawerCashDrop = this.BusinessSetup.Location.CashDrawerConfig.OpenCashDrawerCashDrop,
                                            OpenCashDrawerOnCashTransaction = this.BusinessSetup.Location.CashDrawerConfig.OpenCashDrawerOnCashTransaction,
                                            OpenCashDrawerOnPayOut = this.BusinessSetup.Location.CashDrawerConfig.OpenCashDrawerOnPayOut,
                                            UseCashDrawer = this.BusinessSetup.Location.CashDrawerConfig.UseCashDrawer
                                        };

                                        // On success, the form's CashDrawerConfig above and the
                                        // sections that follow are replaced with CommonModel
                                        // copies of the current location's sections. Tabs 1 and 3
                                        // to 7 therefore open for the new register with the
                                        // location's settings as starting values. TaxConfig gets
                                        // no register copy here, since tab 2 saves tax on the
                                        // location.
                                        AddEditRegister.CashDropConfig = new CommonModel.Entities.Account.CashDropConfig
                                        {
                                            CashDropThreshhold = this.BusinessSetup.Location.CashDropConfig.CashDropThreshhold,
                                            CashDropWarningLimit = this.BusinessSetup.Location.CashDropConfig.CashDropWarningLimit,
                                            LockInvoiceCreationAt = this.BusinessSetup.Location.CashDropConfig.LockInvoiceCreationAt,
                                            TodayCashDrawerMoney = this.BusinessSetup.Location.CashDropConfig.TodayCashDrawerMoney,
                                            UseCashDropWarningLimit = this.BusinessSetup.Location.CashDropConfig.UseCashDropWarningLimit
                                        };

                                        AddEditRegister.CashHandlingConfig = new CommonModel.Entities.Account.CashHandlingConfig
                                        {
                                            AllowInvoiceDiscount = this.BusinessSetup.Location.CashHandlingConfig.AllowInvoiceDiscount,
                                            AllowItemDiscount = this.BusinessSetup.Location.CashHandlingConfig.AllowItemDiscount,
                                            CashVoidLimit = this.BusinessSetup.Location.CashHandlingConfig.CashVoidLimit,
                                            MaxDiscountFlat = this.BusinessSetup.Location.CashHandlingConfig.MaxDiscountFlat,
                                            MaxDiscountPer = this.BusinessSetup.Location.CashHandlingConfig.MaxDiscountPer,
                                            MaxLineItemPrice = this.BusinessSetup.Location.CashHandlingConfig.MaxLineItemPrice,
                                            OverrideItemDiscountIfInvoiceDiscount = this.BusinessSetup.Location.CashHandlingConfig.OverrideItemDiscountIfInvoiceDiscount
                                        };

                                        AddEditRegister.PrintingConfig = new CommonModel.Entities.Account.PrintingConfig
                                        {
                                            EnableCashDropPrinting = this.BusinessSetup.Location.PrintingConfig.EnableCashDropPrinting,
                                            EnableElectricPaymentPrinting = this.BusinessSetup.Location.PrintingConfig.EnableElectricPaymentPrinting,
                                            EnablePayOutPrinting = this.BusinessSetup.Location.PrintingConfig.EnablePayOutPrinting,
                                            EnableRecieptPrinting = this.BusinessSetup.Location.PrintingConfig.EnableRecieptPrinting,
                                            IsShowVoidItemsOnReciept = this.BusinessSetup.Location.PrintingConfig.IsShowVoidItemsOnReciept,
                                            FooterText = this.BusinessSetup.Location.PrintingConfig.FooterText
                                        };

                                        AddEditRegister.SecurityConfig = new CommonModel.Entities.Account.SecurityConfig
                                        {
                                            EnableLogInByCard = this.BusinessSetup.Location.SecurityConfig.EnableLogInByCard,
                                            EnableLogInByFingerPrint = this.BusinessSetup.Location.SecurityConfig.EnableLogInByFingerPrint,
                                            EnableLogInByUsernamePassword = this.BusinessSetup.Location.SecurityConfig.EnableLogInByUsernamePassword,
                                            ExpirePasswordsTime = this.BusinessSetup.Location.SecurityConfig.ExpirePasswordsTime,
                                            IdleScreenLockTime = this.BusinessSetup.Location.SecurityConfig.IdleScreenLockTime
                                        };
                                        AddEditRegister.TenderScreenConfig = new CommonModel.Entities.Account.TenderScreenConfig
                                        {
                                            EnableCashPayment = this.BusinessSetup.Location.TenderScreenConfig.EnableCashPayment,
                                            EnableCheckPayment = this.BusinessSetup.Location.TenderScreenConfig.EnableCheckPayment,
                                            EnableCreditCardPayment = this.BusinessSetup.Location.TenderScreenConfig.EnableCreditCardPayment,
                                            EnableDebitCartPayment = this.BusinessSetup.Location.TenderScreenConfig.EnableDebitCartPayment,
                                            EnableGiftCardPayment = this.BusinessSetup.Location.TenderScreenConfig.EnableGiftCardPayment,
                                            EnableManualCCPayment = this.BusinessSetup.Location.TenderScreenConfig.EnableManualCCPayment,
                                            EnableEvlavelCCPayment = this.BusinessSetup.Location.TenderScreenConfig.EnableEvlavelCCPayment
                                        };

                                        // Clearing the flag makes a later visit to tab 9 skip the
                                        // request and move to tab 3. In the Realm register below,
                                        // the six config sections are assigned straight from the
                                        // location's Realm sections rather than built new, while
                                        // VTISetting and DefaultPrinter are built as new Realm
                                        // objects from the form.
                                        IsAddEditRegisterEnable = false;
                                        //SAVE TO UI
                                        this.BusinessSetup.Register = new POSCrossApp.Models.RealmModels.Register
                                        {
                                            CashDrawerConfig = this.BusinessSetup.Location.CashDrawerConfig,
                                            CashDropConfig = this.BusinessSetup.Location.CashDropConfig,
                                            CashHandlingConfig = this.BusinessSetup.Location.CashHandlingConfig,
                                            PrintingConfig = this.BusinessSetup.Location.PrintingConfig,
                                            SecurityConfig = this.BusinessSetup.Location.SecurityConfig,
                                            TenderScreenConfig = this.BusinessSetup.Location.TenderScreenConfig,
                                            VTISetting = new POSCrossApp.Models.RealmModels.VTISetting
                                            {
                                                Id = this.AddEditRegister.VTISetting.Id,
                                                IpAddress = this.AddEditRegister.VTISetting.IpAddress,
                                                Port = this.AddEditRegister.VTISetting.Port
                                            },                                            
                                            AddedBy = GlobalVariables.Instance.User.Username,
                                            ApiKey = this.AddEditRegister.ApiKey,
                                            ApiSignature = this.AddEditRegister.ApiSignature,
                                            CashierMachine = AddEditRegister.CashierMachine,
                                            DefaultBarcode = this.AddEditRegister.DefaultBarcode,
                                            DefaultBiometric = this.AddEditRegister.DefaultBiometric,
                                            DefaultCreditCard = this.AddEditRegister.DefaultCreditCard,
                                            DefaultPrinter = new POSCrossApp.Models.RealmModels.PrinterInfo
                                            {
                                                Id = this.AddEditRegister.DefaultPrinter.Id,
                                                IpAddress = this.AddEditRegister.DefaultPrinter.IpAddress,
                                                Port = this.AddEditRegister.DefaultPrinter.Port,
                                                PrinterName = this.AddEditRegister.DefaultPrinter.PrinterName,
                                                PrinterTypeKey = this.AddEditRegister.DefaultPrinter.PrinterTypeKey
                                            },
                                            InstallLocation = this.AddEditRegister.InstallLocation,
                                            IsCurrentRegister = this.AddEditRegister.IsCurrentRegister,                                            
                                            RegisterId = AddEditRegister.RegisterId,
                                            RegisterName = AddEditRegister.RegisterName.Value,
                                            RegisterNo = this.AddEditRegister.RegisterNo,
                                            UniqueIdentificationCode = this.AddEditRegister.UniqueIdentificationCode,
                                            UseCashDrawer = this.AddEditRegister.UseCashDrawer

                                        };
                                        // RegisterId starts as the form's id and is then replaced
                                        // with the id AddRegister returned, which is the id tabs 1
                                        // to 7 send afterwards through BusinessSetup.Register.
                                        this.BusinessSetup.Register.RegisterId = response.Item1;
                                        // The new register is added to the location's Registers,
                                        // to Regesters and named in RegisterEntry. The next tab 0
                                        // press then finds this same object by RegisterName and
                                        // sets BusinessSetup.Register to it.
                                        this.BusinessSetup.Location.Registers.Add(BusinessSetup.Register);
                                        RegisterEntry = new ValidatableObject<string> { Value = this.BusinessSetup.Register.RegisterName };
                                        this.Regesters.Add(this.BusinessSetup.Register);

                                        //NEXT SAVE
                                        NextSaveText = "Next";
                                        // As on tab 8, a successful save returns to tab 0 with
                                        // NextSaveText set to "Next".
                                        SelectedTab = 0;
                                        //UPDATE UI
                                        SetSelectedTab(SelectedTab);

                                    }
                                    else
                                    {
                                        //GET ERROR
                                        await DependencyService.Get<IErrorReportingService>().GetError(apiResponse);
                                    }
                                }
                                catch (System.Exception ex)
                                {

                                }
                                finally
                                {
                                    IsSpinner = false;
                                }
                            }
                            else
                            {
                                // With the flag cleared, no request is made and the wizard goes
                                // straight to tab 3 (printing).
                                SelectedTab = 3;
                                //UPDATE UI
                                SetSelectedTab(SelectedTab);
                            }

                            // Raised after either path, so the register picker and the location
                            // form reflect the added register or the unchanged state.
                            OnPropertyChanged("RegisterEntry");
                            OnPropertyChanged("AddEditLocation");
                        }
                        break;
                    // Tab 1 saves cash handling and sets the shape tabs 3 to 7 reuse. One request
                    // carries the location's section from AddEditLocation plus a single register
                    // entry. That entry's id and name come from BusinessSetup.Register and its
                    // section from AddEditRegister, so both levels are saved together. On success
                    // only BusinessSetup.Register gets a new Realm copy; BusinessSetup.Location
                    // keeps its earlier section.
                    case 1:
                        try
                        {
                            IsSpinner = true;

                            // A fresh request object holds only the fields set below, so every
                            // other config section on it stays at its default and only cash
                            // handling is filled.
                            LocationSetup loc = new LocationSetup
                            {
                            };
                            loc.LocationId = this.BusinessSetup.Location.LocationId;
                            // IsNewLocation is forwarded from BusinessSetup.Location: true for a
                            // location just created on tab 8, otherwise whatever the stored
                            // location holds.
                            loc.IsNewLocation = this.BusinessSetup.Location.IsNewLocation;
                            loc.LocationName = this.BusinessSetup.Location.LocationName;
                            loc.CashHandlingConfig = this.AddEditLocation.CashHandlingConfig;

                            loc.Registers = new List<CommonModel.Entities.Account.Register>
                            {
                                new CommonModel.Entities.Account.Register
                                {
                                    // If tab 0 found no register, RegisterId and RegisterName are
                                    // the defaults of the empty register set there.
                                    RegisterId = this.BusinessSetup.Register.RegisterId,
                                    RegisterName = this.BusinessSetup.Register.RegisterName,
                                    CashHandlingConfig = this.AddEditRegister.CashHandlingConfig
                                }
                            };

                            // SetCashHandlingConfig and the other config setters return the status
                            // object directly, not an id and status pair as AddLocation and
                            // AddRegister do.
                            var response = await DependencyService.Get<IUserService>().SetCashHandlingConfig(loc, BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);
                            var apiResponse = response;

                            if (apiResponse.ResponseCode == ResponseCode.UnAuthorized)
                            {
                                DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                return;
                            }

                            //HANDLE USER STATUS
                            if (apiResponse.ResponseCode == ResponseCode.Success)
                            {
                                //SAVE
                                this.BusinessSetup.Register.CashHandlingConfig = new POSCrossApp.Models.RealmModels.CashHandlingConfig
                                {
                                    AllowInvoiceDiscount = this.AddEditRegister.CashHandlingConfig.AllowInvoiceDiscount,
                                    AllowItemDiscount = this.AddEditRegister.CashHandlingConfig.AllowItemDiscount,
                                    CashVoidLimit = this.AddEditRegister.CashHandlingConfig.CashVoidLimit,
                                    MaxDiscountFlat = this.AddEditRegister.CashHandlingConfig.MaxDiscountFlat,
                                    MaxDiscountPer = this.AddEditRegister.CashHandlingConfig.MaxDiscountPer,
                                    MaxLineItemPrice = this.AddEditRegister.CashHandlingConfig.MaxLineItemPrice,
                                    OverrideItemDiscountIfInvoiceDiscount = this.AddEditRegister.CashHandlingConfig.OverrideItemDiscountIfInvoiceDiscount
                                };

                                // Moves to tab 2 (tax) and sends "InvLazyView3". A failed status
                                // or an exception leaves the tab at 1.
                                SelectedTab = 2;
                                //UPDATE UI
                                SetSelectedTab(SelectedTab);
                                MessagingCenter.Send(this, "InvLazyView3");
                            }
                            else
                            {
                                //GET ERROR
                                await DependencyService.Get<IErrorReportingService>().GetError(apiResponse);
                            }
                        }
                        catch (System.Exception ex)
                        {

                        }
                        finally
                        {
                            IsSpinner = false;
                        }

                        break;
                    // Tab 2 saves tax at location level only. TaxEntry must validate; its value is
                    // sent as Tax1, and the other tax fields pass through from
                    // AddEditLocation.TaxConfig. No register entry or IsNewLocation is sent. On
                    // success BusinessSetup.Location.TaxConfig gets the Realm copy, so a TaxEntry
                    // of 8.25 with a form Tax2 of 0 stores Tax1 8.25 and Tax2 0.
                    case 2:
                        if (TaxEntry.Validate())
                        {
                            try
                            {
                                IsSpinner = true;
                                LocationSetup loc = new LocationSetup
                                {
                                };
                                loc.LocationId = this.BusinessSetup.Location.LocationId;
                                loc.LocationName = this.BusinessSetup.Location.LocationName;
                                // Tax1 comes from TaxEntry instead of
                                // AddEditLocation.TaxConfig.Tax1, so this step leaves the form's
                                // own Tax1 unchanged; the entry is the only source of the first
                                // rate sent and stored.
                                loc.TaxConfig = new CommonModel.Entities.Account.TaxConfig
                                {
                                    AllowTaxFreeWeek = this.AddEditLocation.TaxConfig.AllowTaxFreeWeek,
                                    Tax1 = TaxEntry.Value,
                                    Tax2 = this.AddEditLocation.TaxConfig.Tax2,
                                    Tax3 = this.AddEditLocation.TaxConfig.Tax3,
                                    TaxFreeWeekEndDate = this.AddEditLocation.TaxConfig.TaxFreeWeekEndDate,
                                    TaxFreeWeekStartDate = this.AddEditLocation.TaxConfig.TaxFreeWeekStartDate
                                };

                                // Same status handling as the other config tabs; only the success
                                // branch touches BusinessSetup.
                                var response = await DependencyService.Get<IUserService>().SetTaxConfig(loc, BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);
                                var apiResponse = response;

                                if (apiResponse.ResponseCode == ResponseCode.UnAuthorized)
                                {
                                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                    return;
                                }

                                //HANDLE USER STATUS
                                if (apiResponse.ResponseCode == ResponseCode.Success)
                                {
                                    //NEXT STEP
                                    this.BusinessSetup.Location.TaxConfig = new POSCrossApp.Models.RealmModels.TaxConfig
                                    {
                                        AllowTaxFreeWeek = this.AddEditLocation.TaxConfig.AllowTaxFreeWeek,
                                        Tax1 = TaxEntry.Value,
                                        Tax2 = this.AddEditLocation.TaxConfig.Tax2,
                                        Tax3 = this.AddEditLocation.TaxConfig.Tax3,
                                        TaxFreeWeekEndDate = this.AddEditLocation.TaxConfig.TaxFreeWeekEndDate,
                                        TaxFreeWeekStartDate = this.AddEditLocation.TaxConfig.TaxFreeWeekStartDate
                                    };

                                    // Moves to tab 3 (printing) and sends "InvLazyView4". A
                                    // TaxEntry that fails validation skips the whole block and
                                    // leaves the tab at 2.
                                    SelectedTab = 3;
                                    //UPDATE UI
                                    SetSelectedTab(SelectedTab);
                                    MessagingCenter.Send(this, "InvLazyView4");
                                }
                                else
                                {
                                    //GET ERROR
                                    await DependencyService.Get<IErrorReportingService>().GetError(apiResponse);
                                }
                            }
                            catch (System.Exception ex)
                            {

                            }
                            finally
                            {
                                IsSpinner = false;
                            }
                        }
                        break;
                    // Tab 3 saves printing settings in the same two-level request as tab 1. It
                    // then stores a Realm copy of the register's printing section, including
                    // FooterText, on BusinessSetup.Register.
                    case 3:
                        try
                        {
                            IsSpinner = true;
                            LocationSetup loc = new LocationSetup
                            {
                            };
                            loc.LocationId = this.BusinessSetup.Location.LocationId;
                            loc.IsNewLocation = this.BusinessSetup.Location.IsNewLocation;
                            loc.LocationName = this.BusinessSetup.Location.LocationName;
                            // The location's printing section goes in as the AddEditLocation
                            // object, while the register's section comes from AddEditRegister, so
                            // the two levels can differ in one request.
                            loc.PrintingConfig = this.AddEditLocation.PrintingConfig;
                            loc.Registers = new List<CommonModel.Entities.Account.Register>
                            {
                                new CommonModel.Entities.Account.Register
                                {
                                    RegisterId = this.BusinessSetup.Register.RegisterId,
                                    RegisterName = this.BusinessSetup.Register.RegisterName,
                                    PrintingConfig = this.AddEditRegister.PrintingConfig
                                }
                            };

                            var response = await DependencyService.Get<IUserService>().SetPrintingConfig(loc, BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);
                            var apiResponse = response;

                            if (apiResponse.ResponseCode == ResponseCode.UnAuthorized)
                            {
                                DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                return;
                            }

                            //HANDLE USER STATUS
                            if (apiResponse.ResponseCode == ResponseCode.Success)
                            {
                                //NEXT STEP

                                //SAVE
                                this.BusinessSetup.Register.PrintingConfig = new POSCrossApp.Models.RealmModels.PrintingConfig
                                {
                                    EnableCashDropPrinting = this.AddEditRegister.PrintingConfig.EnableCashDropPrinting,
                                    EnableElectricPaymentPrinting = this.AddEditRegister.PrintingConfig.EnableElectricPaymentPrinting,
                                    EnablePayOutPrinting = this.AddEditRegister.PrintingConfig.EnablePayOutPrinting,
                                    EnableRecieptPrinting = this.AddEditRegister.PrintingConfig.EnableRecieptPrinting,
                                    FooterText = this.AddEditRegister.PrintingConfig.FooterText,
                                    IsShowVoidItemsOnReciept = this.AddEditRegister.PrintingConfig.IsShowVoidItemsOnReciept
                                };

                                // Moves to tab 4 (cash drawer) and sends "InvLazyView5".
                                SelectedTab = 4;
                                //UPDATE UI
                                SetSelectedTab(SelectedTab);
                                MessagingCenter.Send(this, "InvLazyView5");
                            }
                            else
                            {
                                //GET ERROR
                                await DependencyService.Get<IErrorReportingService>().GetError(apiResponse);
                            }
                        }
                        catch (System.Exception ex)
                        {

                        }
                        finally
                        {
                            IsSpinner = false;
                        }
                        break;
                    // Tab 4 saves the cash drawer section in the same shape as tabs 1 and 3. The
                    // register entry's CashDrawerConfig comes from AddEditRegister, which after a
                    // tab 9 save starts as a copy of the location's section.
                    case 4:

                        try
                        {
                            IsSpinner = true;
                            LocationSetup loc = new LocationSetup
                            {
                            };
                            loc.LocationId = this.BusinessSetup.Location.LocationId;
                            loc.IsNewLocation = this.BusinessSetup.Location.IsNewLocation;
                            loc.LocationName = this.BusinessSetup.Location.LocationName;
                            loc.CashDrawerConfig = this.AddEditLocation.CashDrawerConfig;
                            loc.Registers = new List<CommonModel.Entities.Account.Register>
                            {
                                new CommonModel.Entities.Account.Register
                                {
                                    RegisterId = this.BusinessSetup.Register.RegisterId,
                                    RegisterName = this.BusinessSetup.Register.RegisterName,
                                    CashDrawerConfig = this.AddEditRegister.CashDrawerConfig,
                                }
                            };

                            var response = await DependencyService.Get<IUserService>().SetCashDrawerConfig(loc, BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);
                            var apiResponse = response;

                            if (apiResponse.ResponseCode == ResponseCode.UnAuthorized)
                            {
                                DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                return;
                            }

                            //HANDLE USER STATUS
                            if (apiResponse.ResponseCode == ResponseCode.Success)
                            {
                                //NEXT STEP

                                //SAVE
                                this.BusinessSetup.Register.CashDrawerConfig = new POSCrossApp.Models.RealmModels.CashDrawerConfig
                                {
                                    OpenCashDrawerCashDrop = this.AddEditRegister.CashDrawerConfig.OpenCashDrawerCashDrop,
                                    OpenCashDrawerOnCashTransaction = this.AddEditRegister.CashDrawerConfig.OpenCashDrawerOnCashTransaction,
                                    OpenCashDrawerOnPayOut = this.AddEditRegister.CashDrawerConfig.OpenCashDrawerOnPayOut,
                                    UseCashDrawer = this.AddEditRegister.CashDrawerConfig.UseCashDrawer
                                };

                                // Moves to tab 5 (cash drop) and sends "InvLazyView6". A failed
                                // status leaves the tab at 4 after the error is reported.
                                SelectedTab = 5;
                                //UPDATE UI
                                SetSelectedTab(SelectedTab);
                                MessagingCenter.Send(this, "InvLazyView6");
                            }
                            else
                            {
                                //GET ERROR
                                await DependencyService.Get<IErrorReportingService>().GetError(apiResponse);
                            }
                        }
                        catch (System.Exception ex)
                        {

                        }
                        finally
                        {
                            IsSpinner = false;
                        }
                        break;
                    // Tab 5 saves the cash drop section at both levels in one request. On success
                    // the register's five cash drop fields, including TodayCashDrawerMoney, are
                    // copied into a new Realm object on BusinessSetup.Register.
                    case 5:
                        try
                        {
                            IsSpinner = true;
                            LocationSetup loc = new LocationSetup
                            {
                            };
                            loc.LocationId = this.BusinessSetup.Location.LocationId;
                            loc.IsNewLocation = this.BusinessSetup.Location.IsNewLocation;
                            loc.LocationName = this.BusinessSetup.Location.LocationName;
                            loc.CashDropConfig = this.AddEditLocation.CashDropConfig;
                            loc.Registers = new List<CommonModel.Entities.Account.Register>
                            {
                                new CommonModel.Entities.Account.Register
                                {
                                    RegisterId = this.BusinessSetup.Register.RegisterId,
                                    RegisterName = this.BusinessSetup.Register.RegisterName,
                                    CashDropConfig = this.AddEditRegister.CashDropConfig
                                }
                            };

                            var response = await DependencyService.Get<IUserService>().SetCashDropConfig(loc, BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);
                            var apiResponse = response;

                            if (apiResponse.ResponseCode == ResponseCode.UnAuthorized)
                            {
                                DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                return;
                            }

                            //HANDLE USER STATUS
                            if (apiResponse.ResponseCode == ResponseCode.Success)
                            {
                                //NEXT STEP

                                //SAVE
                                this.BusinessSetup.Register.CashDropConfig = new POSCrossApp.Models.RealmModels.CashDropConfig
                                {
                                    UseCashDropWarningLimit = this.AddEditRegister.CashDropConfig.UseCashDropWarningLimit,
                                    CashDropThreshhold = this.AddEditRegister.CashDropConfig.CashDropThreshhold,
                                    CashDropWarningLimit = this.AddEditRegister.CashDropConfig.CashDropWarningLimit,
                                    LockInvoiceCreationAt = this.AddEditRegister.CashDropConfig.LockInvoiceCreationAt,
                                    TodayCashDrawerMoney = this.AddEditRegister.CashDropConfig.TodayCashDrawerMoney
                                };

                                // Moves to tab 6 (security) and sends "InvLazyView7".
                                SelectedTab = 6;
                                //UPDATE UI
                                SetSelectedTab(SelectedTab);
                                MessagingCenter.Send(this, "InvLazyView7");
                            }
                            else
                            {
                                //GET ERROR
                                await DependencyService.Get<IErrorReportingService>().GetError(apiResponse);
                            }
                        }
                        catch (System.Exception ex)
                        {

                        }
                        finally
                        {
                            IsSpinner = false;
                        }
                        break;
                    // Tab 6 saves security settings in the same two-level shape. After success it
                    // also stores the IsFingerPrint setting. That flag is taken from the location
                    // section in AddEditLocation rather than from the register section just saved,
                    // just as tab 0 stores the stored location's flag.
                    case 6:
                        try
                        {
                            IsSpinner = true;
                            LocationSetup loc = new LocationSetup
                            {
                            };
                            loc.LocationId = this.BusinessSetup.Location.LocationId;
                            loc.IsNewLocation = this.BusinessSetup.Location.IsNewLocation;
                            loc.LocationName = this.BusinessSetup.Location.LocationName;
                            loc.SecurityConfig = this.AddEditLocation.SecurityConfig;
                            loc.Registers = new List<CommonModel.Entities.Account.Register>
                            {
                                new CommonModel.Entities.Account.Register
                                {
                                    RegisterId = this.BusinessSetup.Register.RegisterId,
                                    RegisterName = this.BusinessSetup.Register.RegisterName,
                                    SecurityConfig = this.AddEditRegister.SecurityConfig
                                }
                            };

                            var response = await DependencyService.Get<IUserService>().SetSecurityConfig(loc, BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);
                            var apiResponse = response;

                            if (apiResponse.ResponseCode == ResponseCode.UnAuthorized)
                            {
                                DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                return;
                            }

                            //HANDLE USER STATUS
                            if (apiResponse.ResponseCode == ResponseCode.Success)
                            {
                                //NEXT STEP

                                //SAVE
                                this.BusinessSetup.Register.SecurityConfig = new POSCrossApp.Models.RealmModels.SecurityConfig
                                {
                                    EnableLogInByCard = this.AddEditRegister.SecurityConfig.EnableLogInByCard,
                                    EnableLogInByFingerPrint = this.AddEditRegister.SecurityConfig.EnableLogInByFingerPrint,
                                    EnableLogInByUsernamePassword = this.AddEditRegister.SecurityConfig.EnableLogInByUsernamePassword,
                                    ExpirePasswordsTime = this.AddEditRegister.SecurityConfig.ExpirePasswordsTime,
                                    IdleScreenLockTime = this.AddEditRegister.SecurityConfig.IdleScreenLockTime
                                };

                                //SAVE ISFINGERPRINT FLAG
                                await DependencyService.Get<ISettingService>().SaveSetting(SettingKey.IsFingerPrint, this.AddEditLocation.SecurityConfig.EnableLogInByFingerPrint);

                                //NEXT STEP
                                SelectedTab = 7;
                                //UPDATE UI
                                SetSelectedTab(SelectedTab);
                                // SaveSetting is awaited before the tab changes, so an exception
                                // from it reaches the catch and leaves the wizard on tab 6 even
                                // though the security save returned Success.
                                MessagingCenter.Send(this, "InvLazyView8");


                            }
                            else
                            {
                                //GET ERROR
                                await DependencyService.Get<IErrorReportingService>().GetError(apiResponse);
                            }
                        }
                        catch (System.Exception ex)
                        {

                        }
                        finally
                        {
                            IsSpinner = false;
                        }
                        break;                    
                    // Tab 7 saves tender screen settings in the same two-level shape, and the flow
                    // splits afterwards. When NextSaveText is "Save", the wizard finishes through
                    // OnButtonClicked. Otherwise it prepares the card processing form and moves to
                    // tab 10.
                    case 7:
                        try
                        {
                            IsSpinner = true;
                            LocationSetup loc = new LocationSetup
                            {
                            };
                            loc.LocationId = this.BusinessSetup.Location.LocationId;
                            loc.IsNewLocation = this.BusinessSetup.Location.IsNewLocation;
                            loc.LocationName = this.BusinessSetup.Location.LocationName;
                            loc.TenderScreenConfig = this.AddEditLocation.TenderScreenConfig;
                            loc.Registers = new List<CommonModel.Entities.Account.Register>
                            {
                                new CommonModel.Entities.Account.Register
                                {
                                    RegisterId = this.BusinessSetup.Register.RegisterId,
                                    RegisterName = this.BusinessSetup.Register.RegisterName,
                                    TenderScreenConfig = this.AddEditRegister.TenderScreenConfig
                                }
                            };

                            var response = await DependencyService.Get<IUserService>().SetTenderScreenConfig(loc, BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);
                            var apiResponse = response;

                            if (apiResponse.ResponseCode == ResponseCode.UnAuthorized)
                            {
                                DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                return;
                            }

                            //HANDLE USER STATUS
                            if (apiResponse.ResponseCode == ResponseCode.Success)
                            {
                                //NEXT STEP

                                //SAVE
                                this.BusinessSetup.Register.TenderScreenConfig = new POSCrossApp.Models.RealmModels.TenderScreenConfig
                                {
                                    EnableCashPayment = this.AddEditRegister.TenderScreenConfig.EnableCashPayment,
                                    EnableCheckPayment = this.AddEditRegister.TenderScreenConfig.EnableCheckPayment,
                                    EnableCreditCardPayment = this.AddEditRegister.TenderScreenConfig.EnableCreditCardPayment,
                                    EnableDebitCartPayment = this.AddEditRegister.TenderScreenConfig.EnableDebitCartPayment,
                                    EnableGiftCardPayment = this.AddEditRegister.TenderScreenConfig.EnableGiftCardPayment,
                                    EnableManualCCPayment = this.AddEditRegister.TenderScreenConfig.EnableManualCCPayment,
                                    EnableEvlavelCCPayment = this.AddEditRegister.TenderScreenConfig.EnableEvlavelCCPayment
                                };

                                // The comparison is exact and case-sensitive, so only the literal
                                // "Save" finishes here. Tabs 8 and 9 set the text to "Next", which
                                // leads on to tab 10.
                                if (NextSaveText == "Save")
                                {
                                    //FINISH
                                    OnButtonClicked(this);
                                }
                                else
                                {
                                    //ADD VALIDATION
                                    AddValidations(5);

                                    // A blank SecureDevice defaults to the Name of the third entry
                                    // in ElectronicSecureDevices, so that list needs at least
                                    // three items when this runs. A register that already has a
                                    // device keeps it.
                                    if (string.IsNullOrWhiteSpace(AddEditRegister.CCProcessConfig.SecureDevice))
                                        AddEditRegister.CCProcessConfig.SecureDevice = ElectronicSecureDevices[2].Name;
                                    // A blank TerminalId defaults to the register id as text:
                                    // AddEditRegister.RegisterId 42 gives "42".
                                    if (string.IsNullOrWhiteSpace(AddEditRegister.CCProcessConfig.TerminalId))
                                        AddEditRegister.CCProcessConfig.TerminalId = AddEditRegister.RegisterId.ToString();
                                    // The form's tender type text and number are overwritten on
                                    // every pass through this branch, whatever the register held.
                                    // Tab 10 sends its own DCDirect type and text from the Realm
                                    // enum and does not read these two fields.
                                    AddEditRegister.CCProcessConfig.ElectronicTenderTypeText = CommonModel.Entities.Account.ElectronicTenderType.DCDirectNoPinPad.ToString();
                                    AddEditRegister.CCProcessConfig.ElectronicTenderType = 0;

                                    // MerchantIdEntry is replaced only when the location has a
                                    // non-blank merchant id; a blank location value leaves
                                    // whatever MerchantIdEntry already held, which tab 10 then
                                    // validates.
                                    if (!string.IsNullOrWhiteSpace(BusinessSetup.Location.CCProcessConfig.MerchantId))
                                    {
                                        MerchantIdEntry = new ValidatableObject<string>
                                        {
                                            Value = BusinessSetup.Location.CCProcessConfig.MerchantId
                                        };
                                    }                                    

                                    // AddEditRegister was changed in place rather than replaced,
                                    // so its change is raised here before tab 10 is shown.
                                    OnPropertyChanged("AddEditRegister");

                                    // Moves to tab 10 (card processing), skipping indexes 8 and 9,
                                    // which belong to the add or edit forms, and sends
                                    // "InvLazyView11".
                                    SelectedTab = 10;
                                    //UPDATE UI
                                    SetSelectedTab(SelectedTab);
                                    MessagingCenter.Send(this, "InvLazyView11");
                                }
                            }
                            else
                            {
                                //GET ERROR
                                await DependencyService.Get<IErrorReportingService>().GetError(apiResponse);
                            }
                        }
                        catch (System.Exception ex)
                        {

                        }
                        finally
                        {
                            IsSpinner = false;
                        }
                        break;
                    // Tab 10 validates MerchantIdEntry and sends a CCProcessConfig built from the
                    // register form and that entry. On success it stores a Realm copy on
                    // BusinessSetup.Register and finishes through OnButtonClicked, the same call
                    // tab 7 makes when NextSaveText is "Save". A failed validation leaves the tab
                    // at 10 with no request.
                    case 10:
                        if (MerchantIdEntry.Validate())
                        {
                            try
                            {
                                IsSpinner = true;

                                // The request is a CommonModel CCProcessConfig despite the
                                // variable name loc.
                                var loc = new CCProcessConfig();

                                loc.DeviceSerialNumber = AddEditRegister.CCProcessConfig.DeviceSerialNumber;
                                // The type is sent as 0 and the text below as "DCDirect", both from the
                                // Realm ElectronicTenderType enum's DCDirect.
                                loc.ElectronicTenderType = (int)POSCrossApp.Models.RealmModels.ElectronicTenderType.DCDirect;
                                loc.IpAddress = AddEditRegister.CCProcessConfig.IpAddress;
                                loc.Port = AddEditRegister.CCProcessConfig.Port;
                                // MerchantId comes from the validated entry, not from
                                // AddEditRegister.CCProcessConfig, so the value shown on tab 10 is
                                // the one sent and stored.
                                loc.MerchantId = MerchantIdEntry.Value;
                                loc.SecureDevice = AddEditRegister.CCProcessConfig.SecureDevice;
                                loc.TerminalId = AddEditRegister.CCProcessConfig.TerminalId;
                                // LocationId ties the settings to the current location, while
                                // RegisterId is the form's AddEditRegister.RegisterId. StageLevel
                                // is sent as the integer value of StageLevel.Register, and
                                // PartitionKey repeats the register id as text, so register 42
                                // gives "42".
                                loc.LocationId = this.BusinessSetup.Location.LocationId;
                                loc.RegisterId = this.AddEditRegister.RegisterId;
                                loc.StageLevel = (int)StageLevel.Register;
                                loc.PartitionKey = this.AddEditRegister.RegisterId.ToString();
                                // The text is the name of the same Realm enum member used for the
                                // numeric type above, so the two fields sent always agree.
                                loc.ElectronicTenderTypeText = POSCrossApp.Models.RealmModels.ElectronicTenderType.DCDirect.ToString();

                                // SetElectronicTender returns the status directly; its
                                // UnAuthorized and failure handling match the config tabs.
                                var response = await DependencyService.Get<IUserService>().SetElectronicTender(loc, BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);

                                var apiResponse = response;

                                if (apiResponse.ResponseCode == ResponseCode.UnAuthorized)
                                {
                                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                    return;
                                }

                                //HANDLE USER STATUS
                                if (apiResponse.ResponseCode == ResponseCode.Success)
                                {

                                    //TEMP SET MERCHANT ID
                                    this.BusinessSetup.Register.CCProcessConfig = new POSCrossApp.Models.RealmModels.CCProcessConfig
                                    {
                                        ElectronicTenderType = loc.ElectronicTenderType,
                                        DeviceSerialNumber = loc.DeviceSerialNumber,
                                        ElectronicTenderTypeText = loc.ElectronicTenderTypeText,
                                        IpAddress = loc.IpAddress,
                                        MerchantId = loc.MerchantId,
                                        Port = loc.Port,
                                        SecureDevice = loc.SecureDevice,
                                        TerminalId = loc.TerminalId
                                    };

                                    // The Realm copy is built from the request object, so it
                                    // records exactly what was sent, including the DCDirect type
                                    // and text and the entry's MerchantId, before OnButtonClicked
                                    // finishes the wizard.
                                    OnButtonClicked(this);
                                }
                                else
                                {
                                    //GET ERROR
                                    await DependencyService.Get<IErrorReportingService>().GetError(apiResponse);
                                }                                                            
                            }
                            catch (System.Exception ex)
                            {

                            }
                            finally
                            {
                                IsSpinner = false;
                            }
                        }

                        break;
                    // Any other tab number does nothing here; the outer finally still clears
                    // IsBusy and raises the property changes.
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {

            }
            finally
            {
                // The outer finally runs on every path, including early returns and exceptions. It
                // releases IsBusy and re-announces all bound properties together: the tab, the tax
                // and merchant entries, the three pickers, both forms, the three connection-type
                // flags and the button text.
                IsBusy = false;
                OnPropertyChanged("SelectedTab");

                OnPropertyChanged("TaxEntry");
                OnPropertyChanged("MerchantIdEntry");

                OnPropertyChanged("BusinessEntry");
                OnPropertyChanged("LocationEntry");
                OnPropertyChanged("AddEditLocation");
                OnPropertyChanged("RegisterEntry");
                OnPropertyChanged("AddEditRegister");
                OnPropertyChanged("IsUSB");
                OnPropertyChanged("IsNetwork");
                OnPropertyChanged("IsBluetooth");
                OnPropertyChanged("NextSaveText");
            }


        }

    }
    
}
