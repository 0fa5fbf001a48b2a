/*
 * Routes each BusinessSetupPageActions value from the business setup page to its handling:
 * pick-lists for printer type, state, location, register and secure device, server lookups of
 * electronic tender and register data through IUserService, and card-reader discovery through
 * IConfigurationService. The pick-lists use NavigateToSelectPopUpModal, whose result the code
 * treats as an index into the labels it passed, with -1 meaning no choice. Picking a location
 * fills AddEditLocation, sets BusinessSetup.Location, loads Regesters and stores the merchant id
 * on the location. Picking a register then reads that merchant id, so a location has to be chosen
 * before a register. After a register pick the method calls itself with ShowElectronicTenderConfig
 * to add or remove the electronic tender step, and results reach the view through
 * OnPropertyChanged and RaiseAllMembers while IsSpinner and IsBusy mark work in progress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Newtonsoft.Json;
using System.Net.Http;
using System.Diagnostics;
using POSCrossApp.Models;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Utilities;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Utilities.Validators;
using POSCrossApp.Models.ResponseModels;
using CommonModel.Entities.Account;
using Xamarin.Essentials;
using PrinterType = CommonModel.Entities.Account.PrinterType;
using CashDrawerConfig = CommonModel.Entities.Account.CashDrawerConfig;
using CashDropConfig = CommonModel.Entities.Account.CashDropConfig;
using CashHandlingConfig = CommonModel.Entities.Account.CashHandlingConfig;
using PrintingConfig = CommonModel.Entities.Account.PrintingConfig;
using SecurityConfig = CommonModel.Entities.Account.SecurityConfig;
using TenderScreenConfig = CommonModel.Entities.Account.TenderScreenConfig;
using TaxConfig = CommonModel.Entities.Account.TaxConfig;

namespace POSCrossApp.ViewModels
{
    public partial class BusinessSetupViewModel : CrudVMBase
    {
        /// <summary>
        /// Because the method is async void, it runs synchronously up to its first await and then
        /// returns, so the caller cannot await it or catch its exceptions. Any exception not caught
        /// inside a case goes to the synchronization context instead of the caller. Each case ends
        /// with break, except the UnAuthorized paths, which return after starting logout.
        /// </summary>
        public async void PerformAction(BusinessSetupPageActions actions)
        {
            switch (actions)
            {
                case BusinessSetupPageActions.GetLocations:
                    {
                        await GetLocations();
                        break;
                    }
                case BusinessSetupPageActions.ResetValues:
                    {
                        ResetValues();
                        break;
                    }
                case BusinessSetupPageActions.OpenBlueToothDevices:
                    {
                        // A navigation failure is swallowed here, so nothing is shown to the user
                        // if the modal cannot open.
                        try
                        {
                            await _navigationService.NavigateModal(AppPages.BluetoothDevicesModel);
                        }
                        catch (Exception)
                        {
                        }
                        break;
                    }
                case BusinessSetupPageActions.RaiseAllMembers:
                    {
                        this.RaiseAllMembers();
                        break;
                    }
                case BusinessSetupPageActions.OpenPrinterTypes:
                    {
                        // USB is offered only on Android, so index 3 can come back only on that
                        // platform. The indices 0 to 3 follow the order of these labels, which the
                        // switch below relies on.
                        var items = Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android ?
                            new[] { "Default", "Bluetooth", "Network", "USB" } :
                            new[] { "Default", "Bluetooth", "Network" };

                        var response = await DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(items);

                        // A result of -1, or any index outside 0 to 3, matches no case and leaves
                        // the printer type unchanged. The notification after the switch still
                        // fires.
                        switch (response)
                        {
                            case 0:
                                AddEditRegister.DefaultPrinter.PrinterType = PrinterType.Default;
                                SelectPrinterType(0);
                                break;

                            case 1:
                                AddEditRegister.DefaultPrinter.PrinterType = PrinterType.Bluetooth;
                                SelectPrinterType((int)PrinterTypeNew.Bluetooth);
                                break;
                            case 2:
                                AddEditRegister.DefaultPrinter.PrinterType = PrinterType.Network;
                                SelectPrinterType((int)PrinterTypeNew.Network);
                                break;

                            case 3:
                                AddEditRegister.DefaultPrinter.PrinterType = PrinterType.Usb;
                                SelectPrinterType((int)PrinterTypeNew.USB);

                                // Choosing USB tries to open the USB printer right away.
                                // PrinterType stays Usb even when opening fails; in that case the
                                // user only sees an alert.
                                var isUsbConnected = DependencyService.Get<ISNBCUSBPrintService>().OpenDevice();

                                if (!isUsbConnected)
                                {
                                    await DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Please make sure Printer is connected via Usb Corectly.", "Ok");
                                }

                                break;
                        }

                        OnPropertyChanged(nameof(AddEditRegister));

                        break;
                    }
                case BusinessSetupPageActions.OpenStates:
                    {
                        // The labels keep the order of States, so the returned index addresses
                        // items directly. A result of -1 leaves the state as it was.
                        var items = States.Select(i => i.Name).ToArray();

                        var response = await DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(items);

                        if (response != -1)
                        {
                            AddEditLocation.State.Value = items[response];
                        }

                        OnPropertyChanged(nameof(AddEditLocation));
                        break;
                    }
                case BusinessSetupPageActions.OpenLocationList:
                    {
                        try
                        {
                            // Locations is reassigned in sorted order before the labels are built,
                            // so the index from the pop-up addresses the same entry in Locations.
                            // For example, if the list holds B and A, the pop-up shows A and B,
                            // and picking index 0 reads A from the sorted list.
                            Locations = Locations.OrderBy(x => x.LocationName).ToList();

                            var items = Locations.Select(x => x.LocationName).ToArray();

                            // When there are no locations, no pop-up is shown and only the finally
                            // block runs.
                            if (items.Any())
                            {
                                var locationNum = await DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(items);

                                if (locationNum != -1)
                                {
                                    // LocationEntry is emptied here. It is refilled with the
                                    // location name only after both server calls succeed, so a
                                    // failed lookup leaves the location field blank.
                                    LocationEntry = new ValidatableObject<string>();

                                    AddValidations(3);

                                    // Copies each field into new ValidatableObject and config
                                    // instances, so edits in the form change these new objects and
                                    // not the stored location's nested configs. The nested configs
                                    // are read without null checks, so a null one throws, and the
                                    // catch below only logs it.
                                    AddEditLocation = new LocationForm
                                    {
                                        Address = new ValidatableObject<string> { Value = Locations[locationNum].Address },
                                        City = new ValidatableObject<string> { Value = Locations[locationNum].City },
                                        Country = new ValidatableObject<string> { Value = Locations[locationNum].Country },
                                        LocationName = new ValidatableObject<string> { Value = Locations[locationNum].LocationName },
                                        Phone = new ValidatableObject<string> { Value = Locations[locationNum].Phone },
                                        State = new ValidatableObject<string> { Value = Locations[locationNum].State },
                                        Zip = new ValidatableObject<string> { Value = Locations[locationNum].Zip },
                                        CashDrawerConfig = new CashDrawerConfig
                                        {
                                            OpenCashDrawerCashDrop = Locations[locationNum].CashDrawerConfig.OpenCashDrawerCashDrop,
                                            OpenCashDrawerOnCashTransaction = Locations[locationNum].CashDrawerConfig.OpenCashDrawerOnCashTransaction,
                                            OpenCashDrawerOnPayOut = Locations[locationNum].CashDrawerConfig.OpenCashDrawerOnPayOut,
                                            UseCashDrawer = Locations[locationNum].CashDrawerConfig.UseCashDrawer
                                        },
                                        CashDropConfig = new CashDropConfig
                                        {
                                            UseCashDropWarningLimit = Locations[locationNum].CashDropConfig.UseCashDropWarningLimit,
                                            CashDropThreshhold = Locations[locationNum].CashDropConfig.CashDropThreshhold,
                                            CashDropWarningLimit = Locations[locationNum].CashDropConfig.CashDropWarningLimit,
                                            LockInvoiceCreationAt = Locations[locationNum].CashDropConfig.LockInvoiceCreationAt,
                                            TodayCashDrawerMoney = Locations[locationNum].CashDropConfig.TodayCashDrawerMoney,
                                        },
                                        CashHandlingConfig = new CashHandlingConfig
                                        {
                                            AllowInvoiceDiscount = Locations[locationNum].CashHandlingConfig.AllowInvoiceDiscount,
                                            AllowItemDiscount = Locations[locationNum].CashHandlingConfig.AllowItemDiscount,
                                            CashVoidLimit = Locations[locationNum].CashHandlingConfig.CashVoidLimit,
                                            MaxDiscountFlat = Locations[locationNum].CashHandlingConfig.MaxDiscountFlat,
                                            MaxDiscountPer = Locations[locationNum].CashHandlingConfig.MaxDiscountPer,
                                            MaxLineItemPrice = Locations[locationNum].CashHandlingConfig.MaxLineItemPrice,
                                            OverrideItemDiscountIfInvoiceDiscount = Locations[locationNum].CashHandlingConfig.OverrideItemDiscountIfInvoiceDiscount,
                                        },
                                        PrintingConfig = new PrintingConfig
                                        {
                                            EnableCashDropPrinting = Locations[locationNum].PrintingConfig.EnableCashDropPrinting,
                                            EnableElectricPaymentPrinting = Locations[locationNum].PrintingConfig.EnableElectricPaymentPrinting,
                                            EnablePayOutPrinting = Locations[locationNum].PrintingConfig.EnablePayOutPrinting,
                                            EnableRecieptPrinting = Locations[locationNum].PrintingConfig.EnableRecieptPrinting,
                                            FooterText = Locations[locationNum].PrintingConfig.FooterText,
                                            IsShowVoidItemsOnReciept = Locations[locationNum].PrintingConfig.IsShowVoidItemsOnReciept,
                                        },
                                        SecurityConfig = new SecurityConfig
                                        {
                                            EnableLogInByCard = Locations[locationNum].SecurityConfig.EnableLogInByCard,
                                            EnableLogInByFingerPrint = Locations[locationNum].SecurityConfig.EnableLogInByFingerPrint,
                                            EnableLogInByUsernamePassword = Locations[locationNum].SecurityConfig.EnableLogInByUsernamePassword,
                                            ExpirePasswordsTime = Locations[locationNum].SecurityConfig.ExpirePasswordsTime,
                                            IdleScreenLockTime = Locations[locationNum].SecurityConfig.IdleScreenLockTime
                                        },
                                        TaxConfig = new TaxConfig
                                        {
                                            AllowTaxFreeWeek = Locations[locationNum].TaxConfig.AllowTaxFreeWeek,
                                            Tax1 = Locations[locationNum].TaxConfig.Tax1,
                                            Tax2 = Locations[locationNum].TaxConfig.Tax2,
                                            Tax3 = Locations[locationNum].TaxConfig.Tax3,
                                            TaxFreeWeekEndDate = Locations[locationNum].TaxConfig.TaxFreeWeekEndDate,
                                            TaxFreeWeekStartDate = Locations[locationNum].TaxConfig.TaxFreeWeekStartDate
                                        },
                                        TenderScreenConfig = new TenderScreenConfig
                                        {
                                            EnableCashPayment = Locations[locationNum].TenderScreenConfig.EnableCashPayment,
                                            EnableCheckPayment = Locations[locationNum].TenderScreenConfig.EnableCheckPayment,
                                            EnableCreditCardPayment = Locations[locationNum].TenderScreenConfig.EnableCreditCardPayment,
                                            EnableDebitCartPayment = Locations[locationNum].TenderScreenConfig.EnableDebitCartPayment,
                                            EnableGiftCardPayment = Locations[locationNum].TenderScreenConfig.EnableGiftCardPayment,
                                            EnableManualCCPayment = Locations[locationNum].TenderScreenConfig.EnableManualCCPayment,
                                            EnableOfgliceCCPayment = Locations[locationNum].TenderScreenConfig.EnableOfgliceCCPayment
                                        },
                                        LocationNo = Locations[locationNum].LocationNo,
                                        ManageInventory = Locations[locationNum].ManageInventory,
                                        LocationId = Locations[locationNum].LocationId
                                    };

                                    // Each register is copied as a new object into
                                    // AddEditLocation.Registers. Its VTISetting and DefaultPrinter
                                    // are read without null checks, so a null one ends the case in
                                    // the catch below.
                                    Locations[locationNum].Registers.ForEach(x =>
                                    {
                                        AddEditLocation.Registers.Add(new CommonModel.Entities.Account.Register
                                        {
                                            VTISetting = new CommonModel.Entities.Account.VTISetting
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
                                                PrinterTypeKey = x.DefaultPrinter.PrinterTypeKey,
                                            },
                                            InstallLocation = x.InstallLocation,
                                            IsCurrentRegister = x.IsCurrentRegister,
                                            RegisterName = x.RegisterName,
                                            UniqueIdentificationCode = x.UniqueIdentificationCode,
                                            UseCashDrawer = x.UseCashDrawer
                                        });
                                    });

                                    // Languages are copied as new objects with only Id and Title.
                                    Locations[locationNum].Languages.ForEach(x =>
                                    {
                                        AddEditLocation.Languages.Add(new CommonModel.Entities.Account.Language
                                        {
                                            Id = x.Id,
                                            Title = x.Title
                                        });
                                    });

                                    // The spinner stays on across both server calls. The finally
                                    // block clears it on every path, including the UnAuthorized
                                    // returns and any exceptions.
                                    IsSpinner = true;

                                    // Tender data for the location is requested using the location
                                    // id as a string. The returned tuple carries the payload in
                                    // Item1 and the response status in Item2.
                                    var tenderResult = await DependencyService.Get<IUserService>().GetElectronicTender(Locations[locationNum].LocationId.ToString(), BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);

                                    // An UnAuthorized reply starts logout and returns. Because the
                                    // return is inside the try block, the finally block still
                                    // clears the spinner and raises the notifications.
                                    if (tenderResult.Item2.ResponseCode == ResponseCode.UnAuthorized)
                                    {
                                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);

                                        return;
                                    }

                                    if (tenderResult.Item2.ResponseCode == ResponseCode.Success)
                                    {
                                        // TaxEntry is seeded from Tax1 only after the tender
                                        // lookup succeeds.
                                        TaxEntry = new ValidatableObject<decimal> { Value = Locations[locationNum].TaxConfig.Tax1 };

                                        AddValidations(1);

                                        // BusinessSetup.Location now refers to the same object as
                                        // Locations[locationNum]. The CCProcessConfig assigned
                                        // below is therefore reachable through
                                        // BusinessSetup.Location, which is where OpenRegisterList
                                        // reads the merchant id.
                                        BusinessSetup.Location = Locations[locationNum];

                                        // Registers are requested for the chosen location by its
                                        // id and name.
                                        var registersResult = await DependencyService.Get<IUserService>().GetRegisters(new CommonModel.Entities.Account.LocationSetup
                                        { LocationId = BusinessSetup.Location.LocationId, LocationName = BusinessSetup.Location.LocationName }, BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);

                                        if (registersResult.Item2.ResponseCode == ResponseCode.UnAuthorized)
                                        {
                                            DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);

                                            return;
                                        }

                                        if (registersResult.Item2.ResponseCode == ResponseCode.Success)
                                        {
                                            LocationEntry = new ValidatableObject<string> { Value = Locations[locationNum].LocationName };

                                            // The current register is replaced by an empty one and
                                            // the register list by the server's list. This keeps a
                                            // register picked under another location from carrying
                                            // over, and RegisterEntry is cleared for the same
                                            // reason.
                                            BusinessSetup.Register = new POSCrossApp.Models.RealmModels.Register();

                                            Regesters = new List<POSCrossApp.Models.RealmModels.Register>(registersResult.Item1);

                                            RegisterEntry = new ValidatableObject<string>();

                                            AddValidations(4);
                                        }
                                        else
                                        {
                                            // A failed register lookup is reported. The merchant
                                            // id below is still stored, because it depends only on
                                            // the tender lookup.
                                            await DependencyService.Get<IErrorReportingService>().GetError(registersResult.Item2);
                                        }

                                        // Only MerchantId is taken from the location's tender
                                        // data. Device settings are filled per register in
                                        // OpenRegisterList.
                                        Locations[locationNum].CCProcessConfig = new POSCrossApp.Models.RealmModels.CCProcessConfig
                                        {
                                            MerchantId = tenderResult.Item1.MerchantId
                                        };
                                    }
                                    else
                                    {
                                        await DependencyService.Get<IErrorReportingService>().GetError(tenderResult.Item2);
                                    }

                                    // Clears the spinner on the normal path; the finally block
                                    // clears it again on every path.
                                    IsSpinner = false;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions, including index or null errors while copying, are only
                            // written to the debug output. The form may then be left partly
                            // filled.
                            Debug.WriteLine(nameof(BusinessSetupPageActions.OpenLocationList) + ", exception : " + ex.Message);
                        }
                        finally
                        {
                            IsSpinner = false;

                            // All members are raised first and then the named ones, so the
                            // bindings refresh whether the case finished, returned early or
                            // failed.
                            RaiseAllMembers();

                            OnPropertyChanged(nameof(TaxEntry));
                            OnPropertyChanged(nameof(LocationEntry));
                            OnPropertyChanged(nameof(AddEditLocation));
                            OnPropertyChanged(nameof(RegisterEntry));
                            OnPropertyChanged(nameof(BusinessSetup));
                        }

                        break;
                    }
                case BusinessSetupPageActions.OpenDeviceSetupPopUp:
                    {
                        // A blank port defaults to 9001 before the entries are seeded, so the
                        // setup pop-up opens showing that value.
                        if (string.IsNullOrWhiteSpace(AddEditRegister.CCProcessConfig.Port))
                        {
                            AddEditRegister.CCProcessConfig.Port = "9001";
                        }

                        // New entry objects are created each time the pop-up opens. They start
                        // from the stored CCProcessConfig, not from earlier unsaved input.
                        DeviceIdEntry = new ValidatableObject<string> { Value = AddEditRegister.CCProcessConfig.DeviceSerialNumber };
                        PortEntry = new ValidatableObject<string> { Value = AddEditRegister.CCProcessConfig.Port };

                        AddValidations(6);
                        AddValidations(7);

                        await _navigationService.NavigateModal(AppPages.SetupDeviceModel);

                        break;
                    }
                case BusinessSetupPageActions.OpenRegisterList:
                    {
                        try
                        {
                            // Regesters is sorted before the labels are built, for the same reason
                            // as Locations above: the returned index must address the same entry
                            // in the list.
                            Regesters = Regesters.OrderBy(x => x.RegisterName).ToList();

                            var items = Regesters.Select(x => x.RegisterName).ToArray();

                            if (items.Any())
                            {
                                var registerIndex = await DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(items);

                                if (registerIndex != -1)
                                {
                                    // RegisterEntry is cleared before the lookup and refilled with
                                    // the register name only when the lookup succeeds.
                                    RegisterEntry = new ValidatableObject<string>();

                                    AddValidations(4);

                                    IsSpinner = true;

                                    // This tender lookup is keyed by the register id, not the
                                    // location id.
                                    var tenderResult = await DependencyService.Get<IUserService>().GetElectronicTender(Regesters[registerIndex].RegisterId.ToString(), BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);

                                    // The early return still passes through the finally block.
                                    // That block also runs ShowElectronicTenderConfig for whatever
                                    // AddEditRegister currently holds.
                                    if (tenderResult.Item2.ResponseCode == ResponseCode.UnAuthorized)
                                    {
                                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);

                                        return;
                                    }

                                    if (tenderResult.Item2.ResponseCode == ResponseCode.Success)
                                    {
                                        RegisterEntry = new ValidatableObject<string> { Value = Regesters[registerIndex].RegisterName };

                                        // On success, the selected register gets a CCProcessConfig
                                        // that combines two sources. The merchant id comes from
                                        // the location, where it was stored when the location was
                                        // picked, and the device settings come from this lookup.
                                        Regesters[registerIndex].CCProcessConfig = new POSCrossApp.Models.RealmModels.CCProcessConfig
                                        {
                                            MerchantId = BusinessSetup.Location.CCProcessConfig.MerchantId,
                                            DeviceSerialNumber = tenderResult.Item1.DeviceSerialNumber,
                                            ElectronicTenderType = tenderResult.Item1.ElectronicTenderType,
                                            ElectronicTenderTypeText = tenderResult.Item1.ElectronicTenderTypeText,
                                            IpAddress = tenderResult.Item1.IpAddress,
                                            Port = tenderResult.Item1.Port,
                                            SecureDevice = tenderResult.Item1.SecureDevice,
                                            TerminalId = tenderResult.Item1.TerminalId
                                        };

                                        // MerchantIdEntry shows the location's merchant id, which
                                        // is shared by every register under that location.
                                        MerchantIdEntry = new ValidatableObject<string> { Value = BusinessSetup.Location.CCProcessConfig.MerchantId };
                                    }
                                    else
                                    {
                                        // On failure the error is reported, and the form below is
                                        // still built from the selected register.
                                        await DependencyService.Get<IErrorReportingService>().GetError(tenderResult.Item2);
                                    }

                                    // Builds the register form from copies of the selected
                                    // register's fields. Its CCProcessConfig is built from
                                    // tenderResult and the location's merchant id, like the config
                                    // assigned above.
                                    AddEditRegister = new RegisterForm
                                    {
                                        VTISetting = new CommonModel.Entities.Account.VTISetting
                                        {
                                            Id = Regesters[registerIndex].VTISetting.Id,
                                            IpAddress = Regesters[registerIndex].VTISetting.IpAddress,
                                            Port = Regesters[registerIndex].VTISetting.Port,
                                        },
                                        AddedBy = Regesters[registerIndex].AddedBy,
                                        ApiKey = Regesters[registerIndex].ApiKey,
                                        ApiSignature = Regesters[registerIndex].ApiSignature,
                                        CashierMachine = Regesters[registerIndex].CashierMachine,
                                        DefaultBarcode = Regesters[registerIndex].DefaultBarcode,
                                        DefaultBiometric = Regesters[registerIndex].DefaultBiometric,
                                        DefaultCreditCard = Regesters[registerIndex].DefaultCreditCard,
                                        DefaultPrinter = new CommonModel.Entities.Account.PrinterInfo
                                        {
                                            Id = Regesters[registerIndex].DefaultPrinter.Id,
                                            IpAddress = Regesters[registerIndex].DefaultPrinter.IpAddress,
                                            Port = Regesters[registerIndex].DefaultPrinter.Port,
                                            PrinterName = Regesters[registerIndex].DefaultPrinter.PrinterName,
                                            PrinterTypeKey = Regesters[registerIndex].DefaultPrinter.PrinterTypeKey,
                                        },
                                        InstallLocation = Regesters[registerIndex].InstallLocation,
                                        IsCurrentRegister = Regesters[registerIndex].IsCurrentRegister,
                                        RegisterId = Regesters[registerIndex].RegisterId,
                                        RegisterName = new ValidatableObject<string> { Value = Regesters[registerIndex].RegisterName },
                                        RegisterNo = Regesters[registerIndex].RegisterNo,
                                        UniqueIdentificationCode = Regesters[registerIndex].UniqueIdentificationCode,
                                        UseCashDrawer = Regesters[registerIndex].UseCashDrawer,
                                        CashDrawerConfig = new CashDrawerConfig
                                        {
                                            OpenCashDrawerCashDrop = Regesters[registerIndex].CashDrawerConfig.OpenCashDrawerCashDrop,
                                            OpenCashDrawerOnCashTransaction = Regesters[registerIndex].CashDrawerConfig.OpenCashDrawerOnCashTransaction,
                                            OpenCashDrawerOnPayOut = Regesters[registerIndex].CashDrawerConfig.OpenCashDrawerOnPayOut,
                                            UseCashDrawer = Regesters[registerIndex].CashDrawerConfig.UseCashDrawer,
                                        },
                                        CashDropConfig = new CashDropConfig
                                        {
                                            UseCashDropWarningLimit = Regesters[registerIndex].CashDropConfig.UseCashDropWarningLimit,
                                            CashDropThreshhold = Regesters[registerIndex].CashDropConfig.CashDropThreshhold,
                                            CashDropWarningLimit = Regesters[registerIndex].CashDropConfig.CashDropWarningLimit,
                                            LockInvoiceCreationAt = Regesters[registerIndex].CashDropConfig.LockInvoiceCreationAt,
                                            TodayCashDrawerMoney = Regesters[registerIndex].CashDropConfig.TodayCashDrawerMoney,
                                        },
                                        CashHandlingConfig = new CashHandlingConfig
                                        {
                                            AllowInvoiceDiscount = Regesters[registerIndex].CashHandlingConfig.AllowInvoiceDiscount,
                                            AllowItemDiscount = Regesters[registerIndex].CashHandlingConfig.AllowItemDiscount,
                                            CashVoidLimit = Regesters[registerIndex].CashHandlingConfig.CashVoidLimit,
                                            MaxDiscountFlat = Regesters[registerIndex].CashHandlingConfig.MaxDiscountFlat,
                                            MaxDiscountPer = Regesters[registerIndex].CashHandlingConfig.MaxDiscountPer,
                                            MaxLineItemPrice = Regesters[registerIndex].CashHandlingConfig.MaxLineItemPrice,
                                            OverrideItemDiscountIfInvoiceDiscount = Regesters[registerIndex].CashHandlingConfig.OverrideItemDiscountIfInvoiceDiscount,
                                        },
                                        PrintingConfig = new PrintingConfig
                                        {
                                            EnableCashDropPrinting = Regesters[registerIndex].PrintingConfig.EnableCashDropPrinting,
                                            EnableElectricPaymentPrinting = Regesters[registerIndex].PrintingConfig.EnableElectricPaymentPrinting,
                                            EnablePayOutPrinting = Regesters[registerIndex].PrintingConfig.EnablePayOutPrinting,
                                            EnableRecieptPrinting = Regesters[registerIndex].PrintingConfig.EnableRecieptPrinting,
                                            FooterText = Regesters[registerIndex].PrintingConfig.FooterText,
                                            IsShowVoidItemsOnReciept = Regesters[registerIndex].PrintingConfig.IsShowVoidItemsOnReciept,
                                        },
                                        SecurityConfig = new SecurityConfig
                                        {
                                            EnableLogInByCard = Regesters[registerIndex].SecurityConfig.EnableLogInByCard,
                                            EnableLogInByFingerPrint = Regesters[registerIndex].SecurityConfig.EnableLogInByFingerPrint,
                                            EnableLogInByUsernamePassword = Regesters[registerIndex].SecurityConfig.EnableLogInByUsernamePassword,
                                            ExpirePasswordsTime = Regesters[registerIndex].SecurityConfig.ExpirePasswordsTime,
                                            IdleScreenLockTime = Regesters[registerIndex].SecurityConfig.IdleScreenLockTime
                                        },
                                        TenderScreenConfig = new TenderScreenConfig
                                        {
                                            EnableCashPayment = Regesters[registerIndex].TenderScreenConfig.EnableCashPayment,
                                            EnableCheckPayment = Regesters[registerIndex].TenderScreenConfig.EnableCheckPayment,
                                            EnableCreditCardPayment = Regesters[registerIndex].TenderScreenConfig.EnableCreditCardPayment,
                                            EnableDebitCartPayment = Regesters[registerIndex].TenderScreenConfig.EnableDebitCartPayment,
                                            EnableGiftCardPayment = Regesters[registerIndex].TenderScreenConfig.EnableGiftCardPayment,
                                            EnableManualCCPayment = Regesters[registerIndex].TenderScreenConfig.EnableManualCCPayment,
                                            EnableOfgliceCCPayment = Regesters[registerIndex].TenderScreenConfig.EnableOfgliceCCPayment
                                        },
                                        CCProcessConfig = new CommonModel.Entities.Account.CCProcessConfig
                                        {
                                            MerchantId = BusinessSetup.Location.CCProcessConfig.MerchantId,
                                            DeviceSerialNumber = tenderResult.Item1.DeviceSerialNumber,
                                            ElectronicTenderTypeText = tenderResult.Item1.ElectronicTenderTypeText,
                                            IpAddress = tenderResult.Item1.IpAddress,
                                            Port = tenderResult.Item1.Port,
                                            SecureDevice = tenderResult.Item1.SecureDevice,
                                            TerminalId = tenderResult.Item1.TerminalId
                                        }
                                    };

                                    // BusinessSetup.Register holds the list entry itself, the same
                                    // object whose CCProcessConfig was set above.
                                    BusinessSetup.Register = Regesters[registerIndex];
                                }

                                IsSpinner = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            Debug.WriteLine(nameof(BusinessSetupPageActions.OpenRegisterList) + ", exception : " + ex.Message);
                        }
                        finally
                        {
                            IsSpinner = false;

                            RaiseAllMembers();

                            OnPropertyChanged(nameof(AddEditRegister));
                            OnPropertyChanged(nameof(RegisterEntry));

                            // ShowElectronicTenderConfig contains no await, so this nested call
                            // finishes before the finally block ends. It runs even when no
                            // register was chosen or the lookup failed, so the step list always
                            // follows the current AddEditRegister.
                            PerformAction(BusinessSetupPageActions.ShowElectronicTenderConfig);
                        }

                        break;
                    }
                case BusinessSetupPageActions.ShowElectronicTenderConfig:
                    {
                        try
                        {
                            // When credit-card payment is enabled, the electronic tender step is
                            // added. Otherwise, the step whose Order equals the
                            // ElectronicTenderScreenSetup value is removed and NextSaveText
                            // becomes Save.
                            if (AddEditRegister.TenderScreenConfig.EnableCreditCardPayment)
                            {
                                AddElectronicTenderStep();
                            }
                            else
                            {
                                // This check guards Remove, so nothing happens when the step is
                                // already absent. Only the first matching step is removed.
                                if (Steps.Where(x => x.Order == Convert.ToInt32(BusinessSetUpSteps.ElectronicTenderScreenSetup)).FirstOrDefault() != null)
                                {
                                    Steps.Remove(Steps.Where(x => x.Order == Convert.ToInt32(BusinessSetUpSteps.ElectronicTenderScreenSetup)).FirstOrDefault());
                                }

                                NextSaveText = "Save";
                            }
                        }
                        catch (Exception)
                        {
                        }
                        // These notifications run even after an exception has been swallowed
                        // above.
                        OnPropertyChanged(nameof(Steps));
                        OnPropertyChanged(nameof(NextSaveText));
                        break;
                    }
                case BusinessSetupPageActions.OpenBusinessList:
                    {
                        try
                        {
                            // Called without await, so the finally notifications fire as soon as
                            // the call returns. Only exceptions thrown before the call returns
                            // reach this catch.
                            GetBusinessLocations();
                        }
                        catch (Exception ex)
                        {
                            Debug.WriteLine("ERROR1234" + ex.Message);
                        }
                        finally
                        {
                            RaiseAllMembers();
                            OnPropertyChanged(nameof(BusinessEntry));
                            OnPropertyChanged(nameof(LocationEntry));
                            OnPropertyChanged(nameof(RegisterEntry));
                            OnPropertyChanged(nameof(BusinessSetup));
                        }
                        break;
                    }
                case BusinessSetupPageActions.AutoSelectBusiness:
                    {
                        // Passes true. Unlike OpenBusinessList, this case raises no notifications.
                        GetBusinessLocations(true);
                        break;
                    }
                case BusinessSetupPageActions.GetBusinessSetup:
                    {
                        GetBusinessSetup();
                        break;
                    }
                case BusinessSetupPageActions.GetStates:
                    {
                        await GetUSStates();
                        break;
                    }
                case BusinessSetupPageActions.GetZipInfoService:
                    {
                        await GetZipInfo();
                        break;
                    }
                case BusinessSetupPageActions.OpenSecureDevices:
                    {
                        // The labels keep the order of ElectronicSecureDevices, so the returned
                        // index addresses that list directly. Only the device name is stored, and
                        // -1 leaves the current value unchanged.
                        var items = ElectronicSecureDevices.Select(x => x.Name).ToArray();

                        var response = await DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(items);

                        if (response != -1)
                        {
                            AddEditRegister.CCProcessConfig.SecureDevice = ElectronicSecureDevices[response].Name;
                        }

                        OnPropertyChanged(nameof(AddEditRegister));
                        break;
                    }
                case BusinessSetupPageActions.DiscoverDevice:
                    {
                        // While a discovery is running, IsBusy turns a second DiscoverDevice
                        // request into a no-op. Without it, a repeated tap would start another
                        // discovery, because each PerformAction call runs independently.
                        if (IsBusy)
                        {
                            break;
                        }

                        try
                        {
                            // The && stops at the first failed check, so PortEntry is validated
                            // only when DeviceIdEntry passes.
                            if (DeviceIdEntry.Validate() && PortEntry.Validate())
                            {
                                // The validated values are written back to the register form
                                // before discovery, so they are kept whatever the outcome.
                                AddEditRegister.CCProcessConfig.Port = PortEntry.Value;
                                AddEditRegister.CCProcessConfig.DeviceSerialNumber = DeviceIdEntry.Value;

                                IsBusy = true;
                                IsSpinner = true;

                                // The result pairs a text in Item1 with a success flag in Item2.
                                // On success Item1 is stored as the device's IP address; on
                                // failure it is shown as the message.
                                var result = await DependencyService.Get<IConfigurationService>()
                               .DescoverDevice(9001,
                               AddEditRegister.CCProcessConfig.DeviceSerialNumber,
                               _cancellationTokenSource.Token);

                                if (result.Item2)
                                {
                                    await DependencyService.Get<IDialogService>().DisplayAlert("Info", "Success\nDevice Found at : " + result.Item1, "Ok");

                                    AddEditRegister.CCProcessConfig.IpAddress = result.Item1;

                                    OnPropertyChanged(nameof(AddEditRegister));

                                    // Records the pin pad connection state in
                                    // GlobalVariables.Instance, outside this view model, for both
                                    // success and failure.
                                    GlobalVariables.Instance.IsPinPadConnected = true;
                                }
                                else
                                {
                                    await DependencyService.Get<IDialogService>().DisplayAlert("Info", "Fail\n" + result.Item1, "Ok");

                                    GlobalVariables.Instance.IsPinPadConnected = false;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Debug.WriteLine("DiscoverDevice" + ex.Message);
                        }
                        finally
                        {
                            // Both flags are reset on every path, including an exception. When
                            // validation fails, the flags were never set.
                            IsSpinner = false;
                            IsBusy = false;

                            OnPropertyChanged(nameof(DeviceIdEntry));
                            OnPropertyChanged(nameof(PortEntry));
                        }

                        break;
                    }
            }
        }
    }
}
