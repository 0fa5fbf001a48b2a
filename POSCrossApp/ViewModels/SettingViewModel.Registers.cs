/*
 * These methods save register and receipt-printing settings for the current location. Each one
 * builds a LocationSetup request from GlobalVariables.Instance.Business and the view model's own
 * state, sends it through the IUserService resolved from DependencyService, and then branches on
 * the response code. UnAuthorized triggers logout and returns early. Success mirrors the change
 * into the Realm-backed BusinessInfo inside a write transaction and assigns it back to
 * GlobalVariables.Instance.Business. Any other code goes to IErrorReportingService, and thrown
 * exceptions are only logged.
 */
using CommonModel.Entities.Account;
using LoggerHelper;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Services;
using POSCrossApp.Utilities;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace POSCrossApp.ViewModels
{
    public partial class SettingViewModel : CrudVMBase
    {
        /// <summary>
        /// Sends the selected Register as the only entry in the request's Registers list, then on
        /// success copies the same values into BusinessInfo.Register, rebuilds the VTI TCP
        /// connection from the saved address, and initialises a network printer when the printer
        /// type is R.
        /// </summary>
        public async Task EditRegister()
        {
            // Re-entry guard: a call made while IsBusy is true does nothing and returns at once.
            // IsBusy is cleared in the finally block, so the flag is also reset after the early
            // UnAuthorized return or an exception.
            if (!IsBusy)
            {
                try
                {
                    // Both flags are raised before the first await so the UI shows the spinner and
                    // blocks a second save while the request is in flight.
                    IsSpinner = true;
                    IsBusy = true;

                    // The request copies each field into new CommonModel objects instead of
                    // sending Register itself. Register.VTISetting and Register.DefaultPrinter are
                    // dereferenced here, so a null in either throws a NullReferenceException,
                    // which the catch below only logs. RegisterName is sent as its Value rather
                    // than the object itself.
                    var request = new LocationSetup
                    {
                        LocationId = GlobalVariables.Instance.Business.Location.LocationId,
                        LocationName = GlobalVariables.Instance.Business.Location.LocationName,
                        Registers = new System.Collections.Generic.List<Register> {
                            new Register
                            {
                                VTISetting = new VTISetting
                                {
                                    Id = Register.VTISetting.Id,
                                    IpAddress = Register.VTISetting.IpAddress,
                                    Port = Register.VTISetting.Port
                                },
                                RegisterId = Register.RegisterId,
                                AddedBy = Register.AddedBy,
                                ApiKey = Register.ApiKey,
                                ApiSignature = Register.ApiSignature,
                                CashierMachine = Register.CashierMachine,
                                DefaultBarcode = Register.DefaultBarcode,
                                DefaultBiometric = Register.DefaultBiometric,
                                DefaultCreditCard = Register.DefaultCreditCard,
                                DefaultPrinter = new PrinterInfo
                                {
                                    Id = Register.DefaultPrinter.Id,
                                    IpAddress = Register.DefaultPrinter.IpAddress,
                                    Port = Register.DefaultPrinter.Port,
                                    PrinterName = Register.DefaultPrinter.PrinterName,
                                    PrinterType = Register.DefaultPrinter.PrinterType,
                                },
                                InstallLocation = Register.InstallLocation,
                                IsCurrentRegister = Register.IsCurrentRegister,
                                RegisterName = Register.RegisterName.Value,
                                UniqueIdentificationCode = Register.UniqueIdentificationCode,
                                UseCashDrawer = Register.UseCashDrawer
                            }
                        }
                    };

                    // The token comes from the shared _cancellationTokenSource, so cancelling that
                    // source also abandons this request; the business name travels alongside as a
                    // separate argument.
                    var response = await DependencyService.Get<IUserService>().EditRegister(request, GlobalVariables.Instance.Business.Business.BusinessName, _cancellationTokenSource.Token);

                    // An unauthorized reply opens the logout flow and skips the local update. The
                    // finally block still clears the busy flags.
                    if (response.ResponseCode == ResponseCode.UnAuthorized)
                    {
                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                        return;
                    }

                    if (response.ResponseCode == ResponseCode.Success)
                    {
                        // Realm-managed objects may only be changed inside a Write transaction, so
                        // every assignment to BusinessInfo.Register happens within this lambda.
                        // The Realm printer stores PrinterTypeKey, while the request above carried
                        // PrinterType.
                        _realmDb.Write(() =>
                        {
                            // The nested VTISetting and DefaultPrinter are replaced with newly
                            // built Realm objects rather than changed field by field.
                            BusinessInfo.Register.VTISetting = new Models.RealmModels.VTISetting
                            {
                                Id = Register.VTISetting.Id,
                                IpAddress = Register.VTISetting.IpAddress,
                                Port = Register.VTISetting.Port
                            };
                            BusinessInfo.Register.AddedBy = Register.AddedBy;
                            BusinessInfo.Register.ApiKey = Register.ApiKey;
                            BusinessInfo.Register.ApiSignature = Register.ApiSignature;
                            BusinessInfo.Register.CashierMachine = Register.CashierMachine;
                            BusinessInfo.Register.DefaultBarcode = Register.DefaultBarcode;
                            BusinessInfo.Register.DefaultBiometric = Register.DefaultBiometric;
                            BusinessInfo.Register.DefaultCreditCard = Register.DefaultCreditCard;
                            BusinessInfo.Register.DefaultPrinter = new Models.RealmModels.PrinterInfo
                            {
                                Id = Register.DefaultPrinter.Id,
                                IpAddress = Register.DefaultPrinter.IpAddress,
                                Port = Register.DefaultPrinter.Port,
                                PrinterName = Register.DefaultPrinter.PrinterName,
                                PrinterTypeKey = Register.DefaultPrinter.PrinterTypeKey
                            };
                            BusinessInfo.Register.InstallLocation = Register.InstallLocation;
                            BusinessInfo.Register.IsCurrentRegister = Register.IsCurrentRegister;
                            BusinessInfo.Register.RegisterId = Register.RegisterId;
                            BusinessInfo.Register.RegisterName = Register.RegisterName.Value;
                            // RegisterNo is written to the local record even though the request
                            // above never sent it.
                            BusinessInfo.Register.RegisterNo = Register.RegisterNo;
                            BusinessInfo.Register.UniqueIdentificationCode = Register.UniqueIdentificationCode;
                            BusinessInfo.Register.UseCashDrawer = Register.UseCashDrawer;
                        });
                        // Assigning BusinessInfo back to the global singleton means later reads of
                        // GlobalVariables.Instance.Business return this updated object.
                        GlobalVariables.Instance.Business = BusinessInfo;

                        // Any existing VTI connection is told to disconnect and then closed before
                        // a client is started below, so a changed IP or port takes effect without
                        // the old link staying open.
                        if (TCPClientService.IsConnected)
                        {
                            VTIClient.SendDataOnComPort("DisConnect TCP", "");
                            TCPClientService.CloseServer();
                        }

                        // A new client starts only when both IP and port are non-blank. For
                        // example, a port left empty starts no client, so the VTI link stays down
                        // after the old one was closed above.
                        if (!string.IsNullOrWhiteSpace(Register.VTISetting.IpAddress) && !string.IsNullOrWhiteSpace(Register.VTISetting.Port))
                            TCPClientService.StartClient(Register.VTISetting.IpAddress, Register.VTISetting.Port);

                        // For printer type R, the network print path is called with no data and
                        // isInit set, which runs only its initialisation.
                        if (Register.DefaultPrinter.PrinterType == PrinterType.R)
                        {
                            DependencyService.Get<IPrintService>().PrintOverNetwork(null, isInit: true);
                        }

                        // Edit state is reset only after a successful save; on an error response
                        // the user's pending edits stay in place.
                        ResetEdit();
                    }
                    else
                    {
                        // The failed response is passed to the error reporting service, and
                        // neither Realm nor the global business record is touched.
                        await DependencyService.Get<IErrorReportingService>().GetError(response);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are logged but not shown to the user here; the spinner is still
                    // cleared in finally.
                    LogClient.Error(ex);
                }
                finally { IsSpinner = IsBusy = false; }
            }
        }

        /// <summary>
        /// Creates a register from the AddEditRegister form under the same busy guard as
        /// EditRegister. AddedBy comes from the logged-in user's Username rather than from the
        /// form, and no RegisterId is sent. The service returns a pair, and only Item2, which holds
        /// the response code, is read here.
        /// </summary>
        public async Task AddRegister()
        {
            if (!IsBusy)
            {
                try
                {
                    IsSpinner = true;
                    IsBusy = true;

                    var request = new LocationSetup
                    {
                        LocationId = GlobalVariables.Instance.Business.Location.LocationId,
                        LocationName = GlobalVariables.Instance.Business.Location.LocationName,
                        Registers = new System.Collections.Generic.List<Register> {
                            new Register
                            {
                                VTISetting = new VTISetting
                                {
                                    Id = AddEditRegister.VTISetting.Id,
                                    IpAddress = AddEditRegister.VTISetting.IpAddress,
                                    Port = AddEditRegister.VTISetting.Port
                                },
                                AddedBy = GlobalVariables.Instance.User.Username,
                                ApiKey = AddEditRegister.ApiKey,
                                ApiSignature = AddEditRegister.ApiSignature,
                                CashierMachine = AddEditRegister.CashierMachine,
                                DefaultBarcode = AddEditRegister.DefaultBarcode,
                                DefaultBiometric = AddEditRegister.DefaultBiometric,
                                DefaultCreditCard = AddEditRegister.DefaultCreditCard,
                                DefaultPrinter = new PrinterInfo
                                {
                                    Id = AddEditRegister.DefaultPrinter.Id,
                                    IpAddress = AddEditRegister.DefaultPrinter.IpAddress,
                                    Port = AddEditRegister.DefaultPrinter.Port,
                                    PrinterName = AddEditRegister.DefaultPrinter.PrinterName,
                                    PrinterType = AddEditRegister.DefaultPrinter.PrinterType,
                                },
                                InstallLocation = AddEditRegister.InstallLocation,
                                IsCurrentRegister = AddEditRegister.IsCurrentRegister,
                                RegisterName = AddEditRegister.RegisterName.Value,
                                UniqueIdentificationCode = AddEditRegister.UniqueIdentificationCode,
                                UseCashDrawer = AddEditRegister.UseCashDrawer
                            }
                        }
                    };

                    var response = await DependencyService.Get<IUserService>().AddRegister(request, GlobalVariables.Instance.Business.Business.BusinessName, _cancellationTokenSource.Token);

                    // Same logout handling as the edit path, but the code is read from Item2 of
                    // the returned pair.
                    if (response.Item2.ResponseCode == ResponseCode.UnAuthorized)
                    {
                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                        return;
                    }

                    if (response.Item2.ResponseCode == ResponseCode.Success)
                    {
                        // Register now refers to the same object as the form model, so later
                        // changes made through either one show up in both.
                        Register = AddEditRegister;

                        // Unlike the edit path, BusinessInfo.Register is replaced with a new Realm
                        // Register, making the just-added register the stored current one. No
                        // RegisterId is set on this record.
                        _realmDb.Write(() =>
                        {
                            BusinessInfo.Register = new Models.RealmModels.Register
                            {
                                VTISetting = new Models.RealmModels.VTISetting
                                {
                                    Id = AddEditRegister.VTISetting.Id,
                                    IpAddress = AddEditRegister.VTISetting.IpAddress,
                                    Port = AddEditRegister.VTISetting.Port
                                },
                                AddedBy = GlobalVariables.Instance.User.Username,
                                ApiKey = AddEditRegister.ApiKey,
                                ApiSignature = AddEditRegister.ApiSignature,
                                CashierMachine = AddEditRegister.CashierMachine,
                                DefaultBarcode = AddEditRegister.DefaultBarcode,
                                DefaultBiometric = AddEditRegister.DefaultBiometric,
                                DefaultCreditCard = AddEditRegister.DefaultCreditCard,
                                DefaultPrinter = new Models.RealmModels.PrinterInfo
                                {
                                    Id = AddEditRegister.DefaultPrinter.Id,
                                    IpAddress = AddEditRegister.DefaultPrinter.IpAddress,
                                    Port = AddEditRegister.DefaultPrinter.Port,
                                    PrinterName = AddEditRegister.DefaultPrinter.PrinterName,
                                    PrinterTypeKey = AddEditRegister.DefaultPrinter.PrinterTypeKey
                                },
                                InstallLocation = AddEditRegister.InstallLocation,
                                IsCurrentRegister = AddEditRegister.IsCurrentRegister,
                                RegisterName = AddEditRegister.RegisterName.Value,
                                UniqueIdentificationCode = AddEditRegister.UniqueIdentificationCode,
                                UseCashDrawer = AddEditRegister.UseCashDrawer
                            };
                        });
                        GlobalVariables.Instance.Business = BusinessInfo;

                        // Registers may not have been loaded, so the null check prevents a crash.
                        // When it exists, a second, separate Realm object with the same values is
                        // appended; it is not the same instance that is stored in
                        // BusinessInfo.Register.
                        if (Registers != null)
                        {
                            Registers.Add(new Models.RealmModels.Register
                            {
                                VTISetting = new Models.RealmModels.VTISetting
                                {
                                    Id = AddEditRegister.VTISetting.Id,
                                    IpAddress = AddEditRegister.VTISetting.IpAddress,
                                    Port = AddEditRegister.VTISetting.Port
                                },
                                AddedBy = GlobalVariables.Instance.User.Username,
                                ApiKey = AddEditRegister.ApiKey,
                                ApiSignature = AddEditRegister.ApiSignature,
                                CashierMachine = AddEditRegister.CashierMachine,
                                DefaultBarcode = AddEditRegister.DefaultBarcode,
                                DefaultBiometric = AddEditRegister.DefaultBiometric,
                                DefaultCreditCard = AddEditRegister.DefaultCreditCard,
                                DefaultPrinter = new Models.RealmModels.PrinterInfo
                                {
                                    Id = AddEditRegister.DefaultPrinter.Id,
                                    IpAddress = AddEditRegister.DefaultPrinter.IpAddress,
                                    Port = AddEditRegister.DefaultPrinter.Port,
                                    PrinterName = AddEditRegister.DefaultPrinter.PrinterName,
                                    PrinterTypeKey = AddEditRegister.DefaultPrinter.PrinterTypeKey
                                },
                                InstallLocation = AddEditRegister.InstallLocation,
                                IsCurrentRegister = AddEditRegister.IsCurrentRegister,
                                RegisterName = AddEditRegister.RegisterName.Value,
                                UniqueIdentificationCode = AddEditRegister.UniqueIdentificationCode,
                                UseCashDrawer = AddEditRegister.UseCashDrawer
                            });
                        }

                        // The modal closes without animation, and only on success; on an error
                        // response it stays open so the user can correct the form.
                        await _navigationService.GoBackModal(isAnimated: false);
                    }
                    else
                    {
                        // The error path reports Item2, the response part of the returned pair.
                        await DependencyService.Get<IErrorReportingService>().GetError(response.Item2);
                    }
                }
                catch (Exception ex)
                {
                    LogClient.Error(ex);
                }
                finally { IsSpinner = IsBusy = false; }
            }
        }

        /// <summary>
        /// Saves the printing options for both the location and the current register. Unlike the
        /// two register methods, there is no IsBusy guard and only IsSpinner is toggled, so two
        /// overlapping calls can both send requests.
        /// </summary>
        public async Task SetReceiptConfig()
        {
            try
            {
                IsSpinner = true;

                // The location-level PrintingConfig is taken from Location, while the
                // register-level one is Register.PrintingConfig, sent as the object itself rather
                // than copied.
                var request = new LocationSetup
                {
                    LocationId = GlobalVariables.Instance.Business.Location.LocationId,
                    LocationName = GlobalVariables.Instance.Business.Location.LocationName,
                    PrintingConfig = new PrintingConfig
                    {
                        EnableCashDropPrinting = Location.PrintingConfig.EnableCashDropPrinting,
                        EnableElectricPaymentPrinting = Location.PrintingConfig.EnableElectricPaymentPrinting,
                        EnablePayOutPrinting = Location.PrintingConfig.EnablePayOutPrinting,
                        EnableRecieptPrinting = Location.PrintingConfig.EnableRecieptPrinting,
                        FooterText = Location.PrintingConfig.FooterText,
                        IsShowVoidItemsOnReciept = Location.PrintingConfig.IsShowVoidItemsOnReciept
                    },
                    Registers = new System.Collections.Generic.List<Register>
                    {
                        new Register
                        {
                            // The register's identity comes from the global business record rather
                            // than from Register. RegisterName is passed directly here, whereas
                            // the edit path read RegisterName.Value.
                            RegisterId = GlobalVariables.Instance.Business.Register.RegisterId,
                            RegisterName = GlobalVariables.Instance.Business.Register.RegisterName,
                            PrintingConfig = Register.PrintingConfig
                        }
                    }
                };

                var response = await DependencyService.Get<IUserService>().SetPrintingConfig(request, GlobalVariables.Instance.Business.Business.BusinessName, _cancellationTokenSource.Token);

                // As in the other methods, an unauthorized reply logs the user out and returns,
                // and the finally block clears the spinner.
                if (response.ResponseCode == ResponseCode.UnAuthorized)
                {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }

                if (response.ResponseCode == ResponseCode.Success)
                {
                    // Only the register-level config is written to Realm. The location-level
                    // values sent in the request are not stored locally by this method.
                    _realmDb.Write(() =>
                    {
                        // A new Realm PrintingConfig replaces the old one. Each field is copied
                        // from Register.PrintingConfig, so a null there throws inside the write
                        // and is logged by the catch below.
                        BusinessInfo.Register.PrintingConfig = new Models.RealmModels.PrintingConfig
                        {
                            EnableCashDropPrinting = Register.PrintingConfig.EnableCashDropPrinting,
                            EnableElectricPaymentPrinting = Register.PrintingConfig.EnableElectricPaymentPrinting,
                            EnablePayOutPrinting = Register.PrintingConfig.EnablePayOutPrinting,
                            EnableRecieptPrinting = Register.PrintingConfig.EnableRecieptPrinting,
                            FooterText = Register.PrintingConfig.FooterText,
                            IsShowVoidItemsOnReciept = Register.PrintingConfig.IsShowVoidItemsOnReciept
                        };
                    });
                    // Republishing keeps the global business record pointing at the object that
                    // now holds the new printing config.
                    GlobalVariables.Instance.Business = BusinessInfo;

                    // As in EditRegister, pending edits are reset only after the server accepts
                    // the change.
                    ResetEdit();
                }
                else
                {
                    // A non-success response goes to the error reporting service, and no local
                    // data is changed.
                    await DependencyService.Get<IErrorReportingService>().GetError(response);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged only; the finally block clears the spinner whether the
                // call succeeded, failed, or returned early.
                LogClient.Error(ex);
            }
            finally { IsSpinner = false; }
        }
    }
}
