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

namespace POSCrossApp.ViewModels
{
    public partial class SettingViewModel : CrudVMBase
    {
        #region [Methods]
        public async void OnCommandMessage(SettingPageActions action)
        {
            try
            {
                switch (action)
                {

                    case SettingPageActions.SaveCashDrawerConfig:
                        await SaveCashDrawerConfig();
                        break;
                    case SettingPageActions.SaveCCTenderConfig:
                        await SaveCCTenderConfig();
                        break;
                    case SettingPageActions.SaveCashDropConfig:
                        await SaveCashDropConfig();
                        break;
                    case SettingPageActions.SavePrintingConfig:
                        await SavePrintingConfig();
                        break;
                    case SettingPageActions.SaveTenderScreenConfig:
                        await SaveTenderScreenConfig();
                        break;
                    case SettingPageActions.SaveCashHandlingConfig:
                        await SaveCashHandlingConfig();
                        break;
                    case SettingPageActions.SaveRegister:
                        if (AddEditRegister.RegisterName.Validate())
                            await SaveRegister();

                        OnPropertyChanged(nameof(AddEditRegister));
                        break;
                    case SettingPageActions.SaveRegisterConfig:
                        await SaveRegisterConfig();
                        break;
                    case SettingPageActions.SaveTaxConfig:
                        await SaveTaxConfig();
                        break;
                    case SettingPageActions.SaveSecurityConfig:
                        await SaveSecurityConfig();
                        break;
                    case SettingPageActions.OpenAddRegisterModel:
                        AddEditRegister = new RegisterForm();
                        await _navigationService.NavigateModal(AppPages.AddEditRegisterModel);
                        break;
                    case SettingPageActions.GetRegisters:
                        await GetRegisters(true);
                        break;
                    case SettingPageActions.OpenRegisterList:
                        try
                        {
                        // The register list is fetched only when it is null or empty. A list
                        // loaded earlier is reused without going back to the server.
                        if (Registers is null || !Registers.Any())
                            await GetRegisters(true);

                            var selectOptions = Registers.OrderBy(x => x.RegisterName).Select(x => x.RegisterName).ToArray();
                            // NavigateToSelectPopUpModal returns an index into the popup's option
                            // list, and -1 when nothing is picked. The options are sorted by name,
                            // but the index is then used on the unsorted Registers list. When
                            // Registers is not already in name order, the index can point at a
                            // different register than the one the user tapped.
                            var selected = await Xamarin.Forms.DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(selectOptions);
                            if (selected != -1)
                            {
                                // Register is rebuilt field by field instead of holding the list
                                // entry itself. Edits on the settings screen then stay off the
                                // Registers item until a save runs. VTISetting and DefaultPrinter
                                // are also rebuilt, so a null VTISetting or DefaultPrinter on the
                                // chosen register throws here and falls into the catch below.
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

                            Helpers.NLogHelper.Error("Error While SettingViewModel -> SettingPageActions.OpenRegisterList : Exception : {0}", ex);

                        }

                        // These notifications run whether or not the selection succeeded, so the
                        // page redraws even after an exception or a cancelled popup.
                        RaiseAllMembers();
                        OnPropertyChanged(nameof(AddEditRegister));
                        OnPropertyChanged(nameof(Register));
                        break;
                    case SettingPageActions.OpenPrinterTypes:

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

                        // The case numbers follow the order of the options array above. Index 3
                        // (USB) can only come back on Android, since the other platforms get three
                        // options. A cancelled popup matches no case, so the printer type stays
                        // unchanged.
                        switch (selected1)
                        {
                            case 0:
                                Register.DefaultPrinter.PrinterType = CommonModel.Entities.Account.PrinterType.Default;
                                // The Default case passes the literal 0 to SelectPrinterType,
                                // while the other cases pass a named PrinterTypeNew value.
                                SelectPrinterType(0);
                                break;
                            case 1:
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
                                // Picking USB only sets the type. Failing to open the USB device
                                // shows an alert but does not revert the choice.
                                if (!Xamarin.Forms.DependencyService.Get<ISNBCUSBPrintService>().OpenDevice())
                                {
                                    await Xamarin.Forms.DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Please make sure Printer is connected via Usb Corectly.", "Ok");
                                }
                                break;
                        }

                        GlobalVariables.Instance.IsSetTab = false;
                        OnPropertyChanged(nameof(Register));


                        break;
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

                        // This case only sets the printer type on AddEditRegister, the
                        // add-register form. Unlike OpenPrinterTypes, it does not call
                        // SelectPrinterType.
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
                                if (!Xamarin.Forms.DependencyService.Get<ISNBCUSBPrintService>().OpenDevice())
                                {
                                    // This alert is not awaited, unlike the matching one in
                                    // OpenPrinterTypes. Execution goes straight on to notify
                                    // AddEditRegister while the alert is still showing.
                                    Xamarin.Forms.DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Please make sure Printer is connected via Usb Corectly.", "Ok");
                                }
                                break;
                        }

                        GlobalVariables.Instance.IsSetTab = false;
                        OnPropertyChanged(nameof(AddEditRegister));


                        break;
                    case SettingPageActions.OpenLanguages:

                        // Only "English" is offered, so the popup can return 0 or -1. The Espanol
                        // branch at index 1 cannot be reached from this list.
                        var options3 = new string[] { "English" };
                        var selected3 = await Xamarin.Forms.DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(options3);

                        switch (selected3)
                        {
                            case 0:
                                // The chosen language is saved as a setting as soon as it is
                                // picked. The translated texts are reloaded only when
                                // SaveLanguageConfig runs.
                                await Xamarin.Forms.DependencyService.Get<ISettingService>().SaveSetting(SettingKey.AppLanguage, "English");
                                Register.SelectedLanguage = "English";
                                break;
                            case 1:
                                await Xamarin.Forms.DependencyService.Get<ISettingService>().SaveSetting(SettingKey.AppLanguage, "Espanol");
                                Register.SelectedLanguage = "Espanol";
                                break;
                            default:

                                break;
                        }

                        OnPropertyChanged(nameof(Register));

                        GlobalVariables.Instance.IsSetTab = false;

                        break;
                    case SettingPageActions.SaveLanguageConfig:
                        // Any SelectedLanguage other than "Espanol", including null, falls back to
                        // English.
                        switch (Register.SelectedLanguage)
                        {
                            case "English":
                                SaveLangConfig(AppLang.English);
                                break;
                            case "Espanol":
                                SaveLangConfig(AppLang.Espanol);
                                break;
                            default:
                                SaveLangConfig(AppLang.English);
                                break;
                        }
                        break;
                    case SettingPageActions.OpenBlueToothDevices:
                        try
                        {
                            await _navigationService.NavigateModal(AppPages.BluetoothDevicesModel);
                        }
                        catch (Exception ex)
                        {

                            Helpers.NLogHelper.Error("Error on OpenBlueToothDevices SettingViewModel : Exception : {0}", ex);
                        }
                        GlobalVariables.Instance.IsSetTab = false;

                        break;
                    case SettingPageActions.OpenSecureDevices:
                        // The popup index maps straight back into ElectronicSecureDevices, so that
                        // collection must keep the same order between building the options and
                        // reading the selection.
                        string[] secureDeviceOptions = ElectronicSecureDevices.Select(x=>x.Name).ToArray();

                        var selectedSD = await Xamarin.Forms.DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(secureDeviceOptions);
                        if (selectedSD != -1)
                            Register.CCProcessConfig.SecureDevice = ElectronicSecureDevices[selectedSD].Name;

                        GlobalVariables.Instance.IsSetTab = false;
                        OnPropertyChanged(nameof(Register));
                        break;
                    case SettingPageActions.DiscoverDevice:
                        // Discover is called without await, so the result of this case is not
                        // awaited here.
                        Discover(false);
                        break;
                    case SettingPageActions.SetFirstTab:
                        // NavList must hold at least one entry, or indexing it throws, and the
                        // outer catch then logs the error.
                        SetTab(NavList[0], false);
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
                // Any exception from an action is logged with the action name and swallowed.
                // Because this method is async void, the caller never sees the failure.
                Helpers.NLogHelper.Error("Error while OnCommandMessage [{0}]: Exception Occured: {1}", action.ToString(), exc);
                return;
            }
        }

        /// <summary>
        /// This is async void, so callers cannot await it, and IsBusy is the only sign that a
        /// language reload is still running.
        /// </summary>
        public async void SaveLangConfig(AppLang lang)
        {
            try
            {
                Xamarin.Forms.DependencyService.Get<IVirtualKeyboardService>().HideKeyboard();

                // The resource URL is the API domain, then the resource path, then the register id
                // appended with no separator. An empty RegisterId therefore asks for the path with
                // no id.
                string fullurl = $"{AppSettingsManager.Configuration[AppSettingsKey.POSAPIDomain]}{AppSettingsManager.Configuration[AppSettingsKey.GetAppLangResourcesAPIUrl]}{Register.RegisterId}";

                #region [0]Token
                // The token is checked before IsBusy is set, so returning early here never leaves
                // the busy indicator on.
                if (string.IsNullOrWhiteSpace(_user.TokenKey))
                {
                    await _dialogService.DisplayAlert("Error", "Invalid Token", "Ok");
                    return;
                }
                #endregion

                IsBusy = true;
                var res01 = await NetworkService.GetData<List<AppLangResource>>(fullurl, _user.TokenKey, Constants.POS_API_BASE, Register.DefaultPrinter.PrinterTypeKey, Register.DefaultPrinter.UseDefault, false, false);
                // res01 is dereferenced here, before the null check on the next line, so that
                // check cannot stop a null result from throwing first.
                if (res01.Item2.IsSuccess)
                {
                    // Stored translations are replaced only when the server returned at least one
                    // entry. An empty successful response keeps the old texts but still saves the
                    // language and reloads the page.
                    if(res01 != null && res01.Item1.Count > 0) {
                        // The removal runs in its own Write, before the one that follows, so the
                        // delete and the insert are not in one transaction.
                        _realmDb.Write(() => _realmDb.RemoveAll<AppLangResource>());

                        // The second argument to Add is the Realm update flag, so entries with an
                        // existing primary key are overwritten instead of throwing.
                        _realmDb.Write(() => _realmDb.Add(res01.Item1, true));
                    }
                    Xamarin.Forms.DependencyService.Get<ISettingService>().SaveSetting(SettingKey.AppLanguage, lang.AppLanguageResources.AppLanguageName);
                    Debug.Print(GlobalResource.App_Language_Updated.GetLocalizeValue());


                    // The root page of the stack is removed and the register config page is opened
                    // through the loading route, so the screens are built again with the new
                    // texts.
                    var selPageBase = Application.Current.MainPage.Navigation.NavigationStack.FirstOrDefault();
                    Application.Current.MainPage.Navigation.RemovePage(selPageBase);

                    await _navigationService.NavigateViaLoading(AppPages.RegisterConfigPage);
                }
                else
                {
                    Debug.Print(GlobalResource.Something_went_Wrong.GetLocalizeValue()); 
                }
                // IsBusy is cleared on both the success and failure paths, and the catch below
                // clears it as well.
                IsBusy = false;

            }
            catch (Exception exc)
            {
                
                Helpers.NLogHelper.Error("Error while SaveLangConfig : Exception : {0}", exc);

                IsBusy = false;
            }

        }


        #endregion

    }
}
