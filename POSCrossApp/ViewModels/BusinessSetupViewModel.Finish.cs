/*
 * Holds two command handlers of the business setup view model. The finish handler copies the
 * chosen business, location and register names and ids into the GlobalVariables singleton and
 * saves each through the ISettingService dependency. It then records the location id in Realm,
 * replaces the stored BusinessInfo with a new one and swaps the main page. The edit handler copies
 * a stored LocationSetup into a fresh LocationForm of validatable fields and new config objects,
 * then opens the add/edit location modal. Both handlers end by calling RaiseAllMembers to refresh
 * every bound property, whether or not a step threw.
 */
using CommonModel.Entities.Account;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.RequestModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Services;
using POSCrossApp.Utilities;
using POSCrossApp.Utilities.Validators;
using POSCrossApp.Views.PopUps;
using Realms;
using System;
using System.Diagnostics;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace POSCrossApp.ViewModels
{
    public partial class BusinessSetupViewModel : CrudVMBase
    {
        /// <summary>
        /// Reads everything from the BusinessSetup property. Because the method is async void, the
        /// catch below is the only place its failures are handled. Each step awaits the previous
        /// one, so a failure stops the sequence where it happened, and settings saved before that
        /// point stay saved.
        /// </summary>
        private async void OnButtonClicked(BusinessSetupViewModel businessSetup)
        {


            try
            {
                // Each value is put on the singleton first and then saved, so the saved setting
                // always equals the in-memory value. The DependencyService lookup is repeated for
                // every save.
                POSCrossApp.Utilities.GlobalVariables.Instance.BusinessName = BusinessSetup.Business.BusinessName;
                await Xamarin.Forms.DependencyService.Get<POSCrossApp.Interfaces.ISettingService>().SaveSetting(POSCrossApp.Enums.SettingKey.BusinessName, POSCrossApp.Utilities.GlobalVariables.Instance.BusinessName);

                POSCrossApp.Utilities.GlobalVariables.Instance.LocationName = BusinessSetup.Location.LocationName;
                await Xamarin.Forms.DependencyService.Get<POSCrossApp.Interfaces.ISettingService>().SaveSetting(POSCrossApp.Enums.SettingKey.LocationName, POSCrossApp.Utilities.GlobalVariables.Instance.LocationName);


                POSCrossApp.Utilities.GlobalVariables.Instance.RegisterName = BusinessSetup.Register.RegisterName;
                await Xamarin.Forms.DependencyService.Get<POSCrossApp.Interfaces.ISettingService>().SaveSetting(POSCrossApp.Enums.SettingKey.RegisterName, POSCrossApp.Utilities.GlobalVariables.Instance.RegisterName);


                // Ids are kept as strings, both on the singleton and in settings, via ToString on
                // the location's and register's ids.
                POSCrossApp.Utilities.GlobalVariables.Instance.LocationId = BusinessSetup.Location.LocationId.ToString();
                await Xamarin.Forms.DependencyService.Get<POSCrossApp.Interfaces.ISettingService>().SaveSetting(POSCrossApp.Enums.SettingKey.LocationId, POSCrossApp.Utilities.GlobalVariables.Instance.LocationId);
                // The location entry keys the user's cached time attendance (UserService.GetTimeAttendance).
                _realmDb.Write(() => _realmDb.Add(new POSCrossApp.Models.RealmModels.SQLConfig { Key = MagicStrings.LocationId, Value = GlobalVariables.Instance.LocationId, PartitionKey = GlobalVariables.Instance.LocationId, Modified = DateTime.UtcNow }, true));


                POSCrossApp.Utilities.GlobalVariables.Instance.RegisterId = BusinessSetup.Register.RegisterId.ToString();
                await Xamarin.Forms.DependencyService.Get<POSCrossApp.Interfaces.ISettingService>().SaveSetting(POSCrossApp.Enums.SettingKey.RegisterId, POSCrossApp.Utilities.GlobalVariables.Instance.RegisterId);

                // The completion flag is set and saved only after every name and id has been
                // saved. If any earlier save throws, control jumps to the catch and the flag is
                // not persisted as true.
                POSCrossApp.Utilities.GlobalVariables.Instance.IsSetupComplete = true;
                await Xamarin.Forms.DependencyService.Get<POSCrossApp.Interfaces.ISettingService>().SaveSetting(POSCrossApp.Enums.SettingKey.IsCompleteSetup, POSCrossApp.Utilities.GlobalVariables.Instance.IsSetupComplete);

                // Runs an explicit transaction that deletes every stored BusinessInfo, so the Add
                // below leaves exactly the new one. If RemoveAll throws, Commit is skipped, and
                // disposing the uncommitted transaction rolls it back.
                var realm = _realmDb.BeginWrite();
                try
                {
                    _realmDb.RemoveAll<POSCrossApp.Models.RealmModels.BusinessInfo>();
                    realm.Commit();
                }
                finally
                {
                    realm.Dispose();
                }



                // The new record refers to the same Business, Location and Register objects held
                // by BusinessSetup, together with its identification code.
                var businessInfo = new POSCrossApp.Models.RealmModels.BusinessInfo { 
                Business =BusinessSetup.Business,
                Location =BusinessSetup.Location,
                Register =BusinessSetup.Register,
                UniqueIdentificationCode =BusinessSetup.UniqueIdentificationCode
                };
                // Passing true makes Add update an object with a matching primary key instead of
                // failing on a duplicate.
                _realmDb.Write(() => _realmDb.Add(businessInfo, true));

                // The singleton holds the same instance that was just added to Realm, so later
                // reads through GlobalVariables see the persisted record.
                POSCrossApp.Utilities.GlobalVariables.Instance.Business = businessInfo;
                // Navigation happens only after every save and write above has succeeded; any
                // exception earlier leaves the user on this page.
                await _navigationService.ReplaceMainPage(AppPages.MainPage);
                }
                catch (Exception e)
                {
                    // The error message is written to debug output and also shown to the user in
                    // an alert. Work done before the failure is not undone.
                    Debug.WriteLine(e.Message);
                    await DependencyService.Get<IDialogService>().DisplayAlert("Alert", e.Message, "Ok");

                }
                finally
                {
                    // Runs on both success and failure, so the bindings reflect whatever state the
                    // singleton and view model ended up in.
                    RaiseAllMembers();
                }
            
        }
        /// <summary>
        /// Opens the location editor for the LocationSetup passed as the command parameter.
        /// </summary>
        private async void OnAddEditClicked(object p)
        {
            // Returns at once while a previous call is still in progress, for example awaiting the
            // modal navigation, so repeated taps cannot open the form twice.
            if (IsBusy) return;
            try
            {
                // The as cast yields null for any parameter that is not a LocationSetup. In that
                // case only the spinner flags are set and then cleared again in finally.
                var response = p as POSCrossApp.Models.RealmModels.LocationSetup;
                IsSpinner = true;
                IsBusy = true;
                if (response != null)
                {
                    IsLocationEdit = true;
                    // Builds a new form rather than binding to the Realm object. Every config
                    // section is a newly created object filled field by field. Each section of
                    // response is dereferenced without a check, so a null one throws; the catch
                    // logs it and the modal is not opened.
                    AddEditLocation = new LocationForm
                    {
                        Address = new ValidatableObject<string> { Value = response.Address },
                        City = new ValidatableObject<string> { Value = response.City },
                        Country = new ValidatableObject<string> { Value = response.Country },
                        LocationName = new ValidatableObject<string> { Value = response.LocationName },
                        Phone = new ValidatableObject<string> { Value = response.Phone },
                        State = new ValidatableObject<string> { Value = response.State },
                        Zip = new ValidatableObject<string> { Value = response.Zip },
                        CashDrawerConfig = new CashDrawerConfig
                        {
                            OpenCashDrawerCashDrop = response.CashDrawerConfig.OpenCashDrawerCashDrop,
                            OpenCashDrawerOnCashTransaction = response.CashDrawerConfig.OpenCashDrawerOnCashTransaction,
                            OpenCashDrawerOnPayOut = response.CashDrawerConfig.OpenCashDrawerOnPayOut,
                            UseCashDrawer = response.CashDrawerConfig.UseCashDrawer,
                        },
                        CashDropConfig = new CashDropConfig
                        {
                            UseCashDropWarningLimit = response.CashDropConfig.UseCashDropWarningLimit,
                            CashDropThreshhold = response.CashDropConfig.CashDropThreshhold,
                            CashDropWarningLimit = response.CashDropConfig.CashDropWarningLimit,
                            LockInvoiceCreationAt = response.CashDropConfig.LockInvoiceCreationAt,
                            TodayCashDrawerMoney = response.CashDropConfig.TodayCashDrawerMoney
                        },
                        CashHandlingConfig = new CashHandlingConfig
                        {
                            AllowInvoiceDiscount = response.CashHandlingConfig.AllowInvoiceDiscount,
                            AllowItemDiscount = response.CashHandlingConfig.AllowItemDiscount,
                            CashVoidLimit = response.CashHandlingConfig.CashVoidLimit,
                            MaxDiscountFlat = response.CashHandlingConfig.MaxDiscountFlat,
                            MaxDiscountPer = response.CashHandlingConfig.MaxDiscountPer,
                            MaxLineItemPrice = response.CashHandlingConfig.MaxLineItemPrice,
                            OverrideItemDiscountIfInvoiceDiscount = response.CashHandlingConfig.OverrideItemDiscountIfInvoiceDiscount
                        },
                        PrintingConfig = new PrintingConfig
                        {
                            EnableCashDropPrinting = response.PrintingConfig.EnableCashDropPrinting,
                            EnableElectricPaymentPrinting = response.PrintingConfig.EnableElectricPaymentPrinting,
                            EnablePayOutPrinting = response.PrintingConfig.EnablePayOutPrinting,
                            EnableRecieptPrinting = response.PrintingConfig.EnableRecieptPrinting,
                            FooterText = response.PrintingConfig.FooterText,
                            IsShowVoidItemsOnReciept = response.PrintingConfig.IsShowVoidItemsOnReciept
                        },
                        SecurityConfig = new SecurityConfig
                        {
                            EnableLogInByCard = response.SecurityConfig.EnableLogInByCard,
                            EnableLogInByFingerPrint = response.SecurityConfig.EnableLogInByFingerPrint,
                            EnableLogInByUsernamePassword = response.SecurityConfig.EnableLogInByUsernamePassword,
                            ExpirePasswordsTime = response.SecurityConfig.ExpirePasswordsTime,
                            IdleScreenLockTime = response.SecurityConfig.IdleScreenLockTime
                        },
                        TaxConfig = new TaxConfig
                        {
                            AllowTaxFreeWeek = response.TaxConfig.AllowTaxFreeWeek,
                            Tax1 = response.TaxConfig.Tax1,
                            Tax2 = response.TaxConfig.Tax2,
                            Tax3 = response.TaxConfig.Tax3,
                            TaxFreeWeekEndDate = response.TaxConfig.TaxFreeWeekEndDate,
                            TaxFreeWeekStartDate = response.TaxConfig.TaxFreeWeekStartDate
                        },
                        TenderScreenConfig = new TenderScreenConfig
                        {
                            EnableCashPayment = response.TenderScreenConfig.EnableCashPayment,
                            EnableCheckPayment = response.TenderScreenConfig.EnableCheckPayment,
                            EnableCreditCardPayment = response.TenderScreenConfig.EnableCreditCardPayment,
                            EnableDebitCartPayment = response.TenderScreenConfig.EnableDebitCartPayment,
                            EnableGiftCardPayment = response.TenderScreenConfig.EnableGiftCardPayment,
                            EnableManualCCPayment = response.TenderScreenConfig.EnableManualCCPayment,
                            EnableOfgliceCCPayment = response.TenderScreenConfig.EnableOfgliceCCPayment,
                        },
                        LocationNo = response.LocationNo,
                        ManageInventory = response.ManageInventory,
                        LocationId = response.LocationId,


                    };

                    // Each register is rebuilt with new VTISetting and DefaultPrinter objects and
                    // appended to the new form's Registers collection. A register whose VTISetting
                    // or DefaultPrinter is null throws here and ends the whole edit.
                    response.Registers.ForEach(x =>
                    {
                        AddEditLocation.Registers.Add(new Register
                        {
                            VTISetting = new VTISetting
                            {
                                Id = x.VTISetting.Id,
                                IpAddress = x.VTISetting.IpAddress,
                                Port = x.VTISetting.Port,
                            },
                            AddedBy = x.AddedBy,
                            ApiKey = x.ApiKey,
                            ApiSignature = x.ApiSignature,
                            CashierMachine = x.CashierMachine,
                            DefaultBarcode = x.DefaultBarcode,
                            DefaultBiometric = x.DefaultBiometric,
                            DefaultCreditCard = x.DefaultCreditCard,
                            DefaultPrinter = new CommonModel.Entities.Account.PrinterInfo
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
                            UseCashDrawer = x.UseCashDrawer,

                        });
                    });
                    // Languages are copied with only their Id and Title.
                    response.Languages.ForEach(x =>
                    {
                        AddEditLocation.Languages.Add(new Language
                        {
                            Id = x.Id,
                            Title = x.Title
                        });
                    });
                    // The separate tax entry field is seeded from Tax1 alone; Tax2 and Tax3 are
                    // carried only inside TaxConfig.
                    TaxEntry = new ValidatableObject<decimal> { Value = response.TaxConfig.Tax1 };
                    // The validations chosen by ValidationsType.Other are registered on the
                    // freshly created fields before the modal is shown, and the enum is passed as
                    // its integer value.
                    AddValidations((int)ValidationsType.Other);
                    // The modal is opened with a null parameter, so the form reaches it only
                    // through this view model's AddEditLocation and TaxEntry properties.
                    await _navigationService.NavigateModal(AppPages.AddEditLocationModel, null);
                }


            }
            catch (Exception e) { Debug.WriteLine(e.Message); }

            finally
            {
                // Both flags are cleared whether the form opened, the cast failed or an exception
                // was caught, which lifts the IsBusy guard for the next call.
                IsSpinner = IsBusy = false;
                // Refreshes every bound property so the view picks up the new AddEditLocation,
                // TaxEntry and IsLocationEdit values and the cleared flags.
                RaiseAllMembers();
            }
        }
    }
}
