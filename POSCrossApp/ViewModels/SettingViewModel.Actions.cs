/*
 * Routes each SettingPageActions value from the settings page to a save handler, a modal page or a
 * selection popup, then raises property-change notifications so bound views re-read the affected
 * forms. Picker cases show string options through INavigationService.NavigateToSelectPopUpModal
 * and map the returned index back to a list or an enum value. Most picker cases write into
 * Register, the form for the register being edited; one writes into AddEditRegister, the form
 * shown in the add-register modal. Many picker cases also clear GlobalVariables.Instance.IsSetTab
 * after the popup closes. Exceptions raised anywhere in the switch are logged with the action name
 * and are not rethrown.
 */
using CommonModel;
using CommonModel.Entities.Account;
using Newtonsoft.Json;
using POSCrossApp.Enums;
using POSCrossApp.Extensions;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Services;
using POSCrossApp.Utilities;
using POSCrossApp.Utilities.Validators;
using POSCrossApp.Views;
using Realms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using LoggerHelper;
using DeviceInfo = Xamarin.Essentials.DeviceInfo;
using Color = Xamarin.Forms.Color;
using System.Data.SqlTypes;
using PrinterInfo = CommonModel.Entities.Account.PrinterInfo;

namespace POSCrossApp.ViewModels
{
    public partial class SettingViewModel : CrudVMBase
    {
        #region [Methods]
        /// <summary>
        /// Declared async void, so callers cannot await it or observe when a save finishes. The
        /// outer try/catch is where failures from the awaited handlers end up.
        /// </summary>
        public async void PerformAction(SettingPageActions action)
        {
            try
            {
                // The Save cases await their handler and do not look at any result. Any success or
                // error reporting has to happen inside those handlers.
                switch (action)
                {

                    case SettingPageActions.SaveCashDrawerConfig:
                        await cashDrawerCommand();
                        break;
                    case SettingPageActions.SaveCCTenderConfig:
                        await electornicTenderCommand();
                        break;
                    case SettingPageActions.SaveCashDropConfig:
                        await cashDropCommand();
                        break;
                    case SettingPageActions.SavePrintingConfig:
                        await SetReceiptConfig();
                        break;
                    case SettingPageActions.SaveTenderScreenConfig:
                        await SaveTender();
                        break;
                    case SettingPageActions.SaveCashHandlingConfig:
                        await cashHandlingCommand();
                        break;
                    case SettingPageActions.SaveRegister:
                        // AddRegister runs only when the name passes its validator. The
                        // notification below is raised either way, so the modal's bindings re-read
                        // the form after a failed validation too.
                        if (AddEditRegister.RegisterName.Validate())
                            await AddRegister();

                        OnPropertyChanged(nameof(AddEditRegister));
                        break;
                    case SettingPageActions.SaveRegisterConfig:
                        await EditRegister();
                        break;
                    case SettingPageActions.SaveTaxConfig:
                        await SaveTax();
                        break;
                    case SettingPageActions.SaveSecurityConfig:
                        await SaveSecurity();
                        break;
                    case SettingPageActions.OpenAddRegisterModel:
                        // Gives the add page a fresh, empty form before the modal opens, so values
                        // typed for the previous register do not carry over.
                        AddEditRegister = new RegisterForm();
                        await _navigationService.NavigateModal(AppPages.AddEditRegisterModel);
                        break;
                    case SettingPageActions.GetRegisters:
                        await GetRegisters(true);
                        break;
                    case SettingPageActions.OpenRegisterList:
                        try
                        {
                        // The register list is fetched only when it is null or empty. Otherwise
                        // the cached list is reused.
                        if (Registers is null || !Registers.Any())
                            await GetRegisters(true);

                            // The sorted list is assigned back to Registers, so later index
                            // lookups use the same order as the popup options built from it.
                            Registers = Registers.OrderBy(x => x.RegisterName).ToList();
                            var selectOptions = Registers.Select(x => x.RegisterName).ToArray();
                            // NavigateToSelectPopUpModal returns an index into the popup's option
                            // list, and -1 when nothing is picked; the options and Registers are in
                            // the same (name) order.
                            var selected = await Xamarin.Forms.DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(selectOptions);
                            if (selected != -1)
                            {
                                // Builds a new form from the chosen register, with new VTISetting
                                // and PrinterInfo objects. Editing Register's printer or VTI
                                // fields therefore does not touch the entry held in Registers. The
                                // name is wrapped in a new ValidatableObject so it can be
                                // validated on save. If the chosen entry has a null VTISetting or
                                // DefaultPrinter, this line throws before the assignment, Register
                                // keeps its old value, and control goes to the catch below.
                                Register = new RegisterForm
                                {
                                    VTISetting = new CommonModel.Entities.Account.VTISetting { Id = Registers[selected].VTISetting.Id, IpAddress = Registers[selected].VTISetting.IpAddress, Port = Registers[selected].VTISetting.Port },
                                    AddedBy = Registers[selected].AddedBy,
                                    ApiKey = Registers[selected].ApiKey,
                                    ApiSignature = Registers[selected].ApiSignature,
                                    CashierMachine = Registers[selected].CashierMachine,
                                    DefaultBarcode = Registers[selected].DefaultBarcode,
                                    DefaultBiometric = Registers[selected].DefaultBiometric,
                                    DefaultCreditCard = Registers[selected].DefaultCreditCard,
                                    DefaultPrinter = new PrinterInfo { Id = Registers[selected].DefaultPrinter.Id, IpAddress = Registers[selected].DefaultPrinter.IpAddress, Port = Registers[selected].DefaultPrinter.Port, PrinterName = Registers[selected].DefaultPrinter.PrinterName, PrinterTypeKey = Registers[selected].DefaultPrinter.PrinterTypeKey },
                                    InstallLocation = Registers[selected].InstallLocation,
                                    IsCurrentRegister = Registers[selected].IsCurrentRegister,
                                    RegisterId = Registers[selected].RegisterId,
                                    RegisterName = new ValidatableObject<string> { Value = Registers[selected].RegisterName },
                                    RegisterNo = Registers[selected].RegisterNo,
                                    UniqueIdentificationCode = Registers[selected].UniqueIdentificationCode,
                                    UseCashDrawer = Registers[selected].UseCashDrawer
                                };
                            }
                        }
                        catch (Exception ex)
                        {

                            // Failures in loading or copying are logged here and do not reach the
                            // outer catch. The notifications after this block still run.
                            Helpers.NLogHelper.Error("Error While SettingViewModel -> SettingPageActions.OpenRegisterList : Exception : {0}", ex);

                        }

                        // These run whether or not a register was picked, so the page refreshes
                        // even when the popup was dismissed.
                        RaiseAllMembers();
                        OnPropertyChanged(nameof(AddEditRegister));
                        OnPropertyChanged(nameof(Register));
                        break;
                    case SettingPageActions.OpenPrinterTypes:

                        // USB is offered only on Android. On other platforms the popup has three
                        // options, so index 3 can only come back on Android.
                        string[] options;

                        if (DeviceInfo.Platform == DevicePlatform.Android)
                        {
                            options = new string[] { "Default", "Bluetooth", "Network", "USB" };
                        }
                        else
                        {
                            options = new string[] { "Default", "Bluetooth", "Network" };
                        }


                        var selected1 = await Xamarin.Forms.DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(options);

                        // The index maps by position to the option array above. A dismissed popup
                        // (-1) matches no case, leaves the printer type as it was, and still
                        // reaches the IsSetTab reset and the notification below.
                        switch (selected1)
                        {
                            case 0:
                                Register.DefaultPrinter.PrinterType = CommonModel.Entities.Account.PrinterType.Default;
                                SelectPrinterType(0);
                                break;
                            case 1:
                                // Each branch sets two things: the printer type on Register's
                                // default printer, and the matching printer type through
                                // SelectPrinterType.
                                Register.DefaultPrinter.PrinterType = CommonModel.Entities.Account.PrinterType.Bluetooth;
                                SelectPrinterType(Utilities.PrinterTypeNew.Bluetooth);
                                break;
                            case 2:
                                Register.DefaultPrinter.PrinterType = CommonModel.Entities.Account.PrinterType.Network;
                                SelectPrinterType(Utilities.PrinterTypeNew.Network);
                                break;
                            case 3:
                                Register.DefaultPrinter.PrinterType = CommonModel.Entities.Account.PrinterType.USB;
                                SelectPrinterType(Utilities.PrinterTypeNew.USB);
                                // After USB is chosen, the code tries to open the USB printer. If
                                // OpenDevice returns false, the alert is awaited, but the printer
                                // type stays set to USB.
                                if (!Xamarin.Forms.DependencyService.Get<ISNBCUSBPrintService>().OpenDevice())
                                {
                                    await Xamarin.Forms.DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Please make sure Printer is connected via Usb Corectly.", "Ok");
                                }
                                break;
                        }

                        // Reset after every outcome of the picker, including a dismissed one.
                        GlobalVariables.Instance.IsSetTab = false;
                        OnPropertyChanged(nameof(Register));


                        break;
                    // Same picker as above, but it targets the add-register form. It only sets the
                    // printer type and does not call SelectPrinterType.
                    case SettingPageActions.OpenPrinterTypes1:

                        string[] options1;

                        if (DeviceInfo.Platform == DevicePlatform.Android)
                        {
                            options1 = new string[] { "Default", "Bluetooth", "Network", "USB" };
                        }
                        else
                        {
                            options1 = new string[] { "Default", "Bluetooth", "Network" };
                        }


                        var selected2 = await Xamarin.Forms.DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(options1);

                        switch (selected2)
                        {
                            case 0:
                                AddEditRegister.DefaultPrinter.PrinterType = CommonModel.Entities.Account.PrinterType.Default;
                                break;
                            case 1:
                                AddEditRegister.DefaultPrinter.PrinterType = CommonModel.Entities.Account.PrinterType.Bluetooth;
                                break;
                            case 2:
                                AddEditRegister.DefaultPrinter.PrinterType = CommonModel.Entities.Account.PrinterType.Network;
                                break;
                            case 3:
                                AddEditRegister.DefaultPrinter.PrinterType = CommonModel.Entities.Account.PrinterType.USB;
                                // If opening the USB printer fails, the alert here is started
                                // without await, so the method continues while it is still shown.
                                if (!Xamarin.Forms.DependencyService.Get<ISNBCUSBPrintService>().OpenDevice())
                                {
                                    Xamarin.Forms.DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Please make sure Printer is connected via Usb Corectly.", "Ok");
                                }
                                break;
                        }

                        GlobalVariables.Instance.IsSetTab = false;
                        OnPropertyChanged(nameof(AddEditRegister));


                        break;
                    case SettingPageActions.OpenLanguages:

                        // Only one language is offered, so the popup returns 0 or -1. On 0, the
                        // choice is stored through ISettingService and also copied onto
                        // Register.SelectedLanguage for the page to show.
                        var options3 = new string[] { "English" };
                        var selected3 = await Xamarin.Forms.DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(options3);

                        switch (selected3)
                        {
                            case 0:
                                await Xamarin.Forms.DependencyService.Get<ISettingService>().SaveSetting(SettingKey.AppLanguage, "English");
                                Register.SelectedLanguage = "English";
                                break;
                            case 1:
                                await Xamarin.Forms.DependencyService.Get<ISettingService>().SaveSetting(SettingKey.AppLanguage, "Espanol");
                                Register.SelectedLanguage = "Espanol";
                                break;
                            // A dismissed popup changes neither the stored setting nor
                            // Register.SelectedLanguage.
                            default:

                                break;
                        }

                        OnPropertyChanged(nameof(Register));

                        GlobalVariables.Instance.IsSetTab = false;

                        break;
                    case SettingPageActions.SaveLanguageConfig:
                        // Maps the language name on Register to an AppLang value for GetLanguage.
                        // Any other value falls to the default case, including a null string,
                        // which a C# string switch sends there, and English is applied.
                        switch (Register.SelectedLanguage)
                        {
                            case "English":
                                GetLanguage(AppLang.English);
                                break;
                            case "Espanol":
                                GetLanguage(AppLang.Espanol);
                                break;
                            default:
                                GetLanguage(AppLang.English);
                                break;
                        }
                        break;
                    case SettingPageActions.OpenBlueToothDevices:
                        try
                        {
                            // Errors opening the Bluetooth modal are logged here. IsSetTab is
                            // still reset afterwards.
                            await _navigationService.NavigateModal(AppPages.BluetoothDevicesModel);
                        }
                        catch (Exception ex)
                        {

                            Helpers.NLogHelper.Error("Error on OpenBlueToothDevices SettingViewModel : Exception : {0}", ex);
                        }
                        GlobalVariables.Instance.IsSetTab = false;

                        break;
                    case SettingPageActions.OpenSecureDevices:
                        // The options are the device names in ElectronicSecureDevices order, so
                        // the returned index selects the same entry. Only that entry's Name is
                        // stored on Register.CCProcessConfig.SecureDevice.
                        string[] secureDeviceOptions = ElectronicSecureDevices.Select(x=>x.Name).ToArray();

                        var selectedSD = await Xamarin.Forms.DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(secureDeviceOptions);
                        // -1 means no choice was made, and the current secure device is left as it
                        // was.
                        if (selectedSD != -1)
                            Register.CCProcessConfig.SecureDevice = ElectronicSecureDevices[selectedSD].Name;

                        GlobalVariables.Instance.IsSetTab = false;
                        OnPropertyChanged(nameof(Register));
                        break;
                    case SettingPageActions.DiscoverDevice:
                        Discover(false);
                        break;
                    case SettingPageActions.SetFirstTab:
                        // Navigates to the first entry of NavList. An empty list throws here, and
                        // the exception is logged by the outer catch.
                        NavigateCommand(NavList[0]);
                        break;
                    case SettingPageActions.GetDataFromLocal:
                        GetDataFromLocal(true, true);
                        break;
                    case SettingPageActions.ChangePassword:
                        ChangePassword();
                        break;
                    case SettingPageActions.GetDataFromServer:
                        GetDataFromServer(false, true);
                        break;
                    case SettingPageActions.RaiseAllMembers:
                        RaiseAllMembers();
                        break;
                    case SettingPageActions.GetSettings:
                        GetSettings();
                        break;
                    case SettingPageActions.GetStates:
                        await GetUSStates();
                        break;
                }
            }
            catch (Exception exc)
            {
                // Logs the action name with the exception. The return only ends the method and
                // nothing is reported back to the caller.
                Helpers.NLogHelper.Error("Error while PerformAction [{0}]: Exception Occured: {1}", action.ToString(), exc);
                return;
            }
        }


        #endregion

    }
}
