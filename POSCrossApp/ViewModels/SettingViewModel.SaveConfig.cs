/*
 * Loads language resources and register lists from the server, and sends tender, tax and security
 * settings back to it. The register and save methods build a LocationSetup from the current
 * location in GlobalVariables and call IUserService through DependencyService with the shared
 * _cancellationTokenSource token. An UnAuthorized reply opens the logout flow and stops. In the
 * save methods, Success writes to Realm, copies BusinessInfo into GlobalVariables and calls
 * ResetEdit, and any other reply goes to the error reporting service. Every method sets IsSpinner
 * before its work and clears it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using POSCrossApp.Enums;
using POSCrossApp.Extensions;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Utilities;
using Xamarin.Forms;
using POSCrossApp.Services;
using CommonModel.Entities.Account;
using LocationSetup = CommonModel.Entities.Account.LocationSetup;
using Register = POSCrossApp.Models.RealmModels.Register;

namespace POSCrossApp.ViewModels {
    public partial class SettingViewModel : CrudVMBase {

        /// <summary>
        /// Being async void, callers cannot await this method, so they continue while the download
        /// is still running. Every exception, cancellation included, is caught and dropped. A
        /// failed request therefore leaves the stored resources as they were.
        /// </summary>
        private async void GetLanguage(AppLang lang) {
            try {
                IsSpinner = true;
                var languageResult = await DependencyService.Get<ILanguageService>().GetLanguageFromServer(lang, new LangDevice() { Device = AppDevice.POSApp, Lang = lang }, _cancellationTokenSource.Token);
                if (languageResult.Item2.ResponseCode == ResponseCode.Success) {
                    // Every stored AppLangResource is removed in its own committed transaction
                    // before the new set is added, so strings from the previous language cannot
                    // remain beside the new ones.
                    using (var t1 = _realmDb.BeginWrite()) {
                        _realmDb.RemoveAll<AppLangResource>();
                        t1.Commit();
                    }
                    // Passing true makes Add update objects whose primary key already exists
                    // instead of throwing.
                    _realmDb.Write(() => _realmDb.Add(languageResult.Item1, true));
                    // LanguageViewModel reloads from the local store, which now holds only the
                    // resources just downloaded.
                    DependencyService.Get<LanguageViewModel>().PerformAction(LanguagePageActions.GetDataFromLocal);
                }
            }
            catch (Exception ex) {
            }
            finally {
                IsSpinner = false;
            }
        }

        /// <summary>
        /// When isError is false, a reply that is neither Success nor UnAuthorized is ignored and
        /// Registers keeps its earlier value. When it is true, that reply goes to the error
        /// reporting service.
        /// </summary>
        private async Task GetRegisters(bool isError = false) {
            try {
                IsSpinner = true;
                var loc = new LocationSetup();
                loc.LocationId = GlobalVariables.Instance.Business.Location.LocationId;
                loc.LocationName = GlobalVariables.Instance.Business.Location.LocationName;
                var registersResult = await DependencyService.Get<IUserService>().GetRegisters(loc, GlobalVariables.Instance.Business.Business.BusinessName, _cancellationTokenSource.Token);
                // Returning here still runs the finally block, so the spinner is cleared and
                // property notifications are raised during logout.
                if (registersResult.Item2.ResponseCode == ResponseCode.UnAuthorized) {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                if (registersResult.Item2.ResponseCode == ResponseCode.Success) {
                    // This empty list is replaced at once by the server's list on the next line.
                    Registers = new List<Register>();
                    Registers = registersResult.Item1;
                    return;
                }
                if (isError)
                    await DependencyService.Get<IErrorReportingService>().GetError(registersResult.Item2);
            }
            catch (Exception ex) {
            }
            finally {
                // .Result blocks until the stored app language is read. Because this is in
                // finally, the current Register gets the language even when the request fails or
                // throws.
                Register.SelectedLanguage = DependencyService.Get<ISettingService>().GetSetting<string>(SettingKey.AppLanguage).Result;
                IsSpinner = false;
                // Registers is notified explicitly, and then RaiseAllMembers refreshes every other
                // binding.
                OnPropertyChanged(nameof(Registers));
                RaiseAllMembers();
            }
        }

        /// <summary>
        /// Location-level tender flags come from the editable Location, and the register-level
        /// config comes from Register. On success, only the register's tender config is written
        /// locally.
        /// </summary>
        private async Task SaveTender() {
            try {
                IsSpinner = true;
                LocationSetup loc = new LocationSetup();
                loc.LocationId = GlobalVariables.Instance.Business.Location.LocationId;
                loc.LocationName = GlobalVariables.Instance.Business.Location.LocationName;
                // Each flag is copied into a new server entity, so the request carries plain
                // values rather than the bound Location object.
                loc.TenderScreenConfig = new CommonModel.Entities.Account.TenderScreenConfig { 
                    EnableCashPayment = Location.TenderScreenConfig.EnableCashPayment,
                    EnableCheckPayment = Location.TenderScreenConfig.EnableCheckPayment,
                    EnableCreditCardPayment = Location.TenderScreenConfig.EnableCreditCardPayment,
                    EnableDebitCartPayment = Location.TenderScreenConfig.EnableDebitCartPayment,
                    EnableGiftCardPayment = Location.TenderScreenConfig.EnableGiftCardPayment,
                    EnableManualCCPayment = Location.TenderScreenConfig.EnableManualCCPayment,
                    EnableOfgliceCCPayment = Location.TenderScreenConfig.EnableOfgliceCCPayment,
                };

                // A list with one register is sent. It holds the current register's id and name
                // from GlobalVariables and the edited TenderScreenConfig.
                loc.Registers = new List<CommonModel.Entities.Account.Register> {
                    new CommonModel.Entities.Account.Register {
                        RegisterId =  GlobalVariables.Instance.Business.Register.RegisterId,
                        RegisterName = GlobalVariables.Instance.Business.Register.RegisterName,
                        TenderScreenConfig = Register.TenderScreenConfig,
                    }
                };
                var saveResult = await DependencyService.Get<IUserService>().SetTenderScreenConfig(loc, GlobalVariables.Instance.Business.Business.BusinessName, _cancellationTokenSource.Token);
                if (saveResult.ResponseCode == ResponseCode.UnAuthorized) {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                if (saveResult.ResponseCode == ResponseCode.Success) {

                    // The new config object is built and assigned inside Write, so the change to
                    // BusinessInfo.Register happens within a Realm transaction.
                    _realmDb.Write(() => {
                        BusinessInfo.Register.TenderScreenConfig = new Models.RealmModels.TenderScreenConfig {
                            EnableCashPayment = Register.TenderScreenConfig.EnableCashPayment,
                            EnableCheckPayment = Register.TenderScreenConfig.EnableCheckPayment,
                            EnableCreditCardPayment = Register.TenderScreenConfig.EnableCreditCardPayment,
                            EnableDebitCartPayment = Register.TenderScreenConfig.EnableDebitCartPayment,
                            EnableGiftCardPayment = Register.TenderScreenConfig.EnableGiftCardPayment,
                            EnableManualCCPayment = Register.TenderScreenConfig.EnableManualCCPayment,
                            EnableOfgliceCCPayment = Register.TenderScreenConfig.EnableOfgliceCCPayment,
                        };
                    });
                    // This publishes the updated BusinessInfo, so later readers of
                    // GlobalVariables.Instance.Business see the saved tender config.
                    GlobalVariables.Instance.Business = BusinessInfo;
                    ResetEdit();
                    return;
                }
                // Any reply other than Success or UnAuthorized is passed to the error reporting
                // service.
                await DependencyService.Get<IErrorReportingService>().GetError(saveResult);
            }
            catch (Exception ex) {
                // Cancellation through the shared token is silent. Any other exception is shown to
                // the user as an alert with its message.
                if (!(ex is OperationCanceledException))
                    await _dialogService.DisplayAlert("Alert", ex.Message, "Ok");
            }
            finally {
                IsSpinner = false;
            }
        }

        /// <summary>
        /// Only Tax1 is edited, through TaxEntry. The other tax fields are sent unchanged from
        /// Location.TaxConfig.
        /// </summary>
        private async Task SaveTax() {
            try {
                // An invalid entry returns before the spinner is set. The finally block still runs
                // and raises TaxEntry, so the view can show the validation state.
                if (!TaxEntry.Validate())
                    return;

                IsSpinner = true;
                var loc = new LocationSetup();
                loc.LocationId = GlobalVariables.Instance.Business.Location.LocationId;
                loc.LocationName = GlobalVariables.Instance.Business.Location.LocationName;
                loc.TaxConfig = new CommonModel.Entities.Account.TaxConfig {
                    AllowTaxFreeWeek = Location.TaxConfig.AllowTaxFreeWeek,
                    Tax1 = TaxEntry.Value,
                    Tax2 = Location.TaxConfig.Tax2,
                    Tax3 = Location.TaxConfig.Tax3,
                    TaxFreeWeekEndDate = Location.TaxConfig.TaxFreeWeekEndDate,
                    TaxFreeWeekStartDate = Location.TaxConfig.TaxFreeWeekStartDate,
                };


                var saveResult = await DependencyService.Get<IUserService>().SetTaxConfig(loc, GlobalVariables.Instance.Business.Business.BusinessName, _cancellationTokenSource.Token);
                if (saveResult.ResponseCode == ResponseCode.UnAuthorized) {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                if (saveResult.ResponseCode == ResponseCode.Success) {
                    _realmDb.Write(() => {
                        // The local copy is built from loc.TaxConfig, so it matches what was sent.
                        // For example, with Location.TaxConfig.Tax2 at 2 and TaxEntry.Value at
                        // 7.5, both the server and Realm receive Tax1 7.5 and Tax2 2.
                        BusinessInfo.Location.TaxConfig = new Models.RealmModels.TaxConfig {
                            AllowTaxFreeWeek = loc.TaxConfig.AllowTaxFreeWeek,
                            Tax1 = TaxEntry.Value,
                            Tax2 = loc.TaxConfig.Tax2,
                            Tax3 = loc.TaxConfig.Tax3,
                            TaxFreeWeekEndDate = loc.TaxConfig.TaxFreeWeekEndDate,
                            TaxFreeWeekStartDate = loc.TaxConfig.TaxFreeWeekStartDate,
                        };
                    });
                    // This makes the new tax config visible through GlobalVariables before the
                    // edit state is reset.
                    GlobalVariables.Instance.Business = BusinessInfo;
                    ResetEdit();
                    return;
                }
                await DependencyService.Get<IErrorReportingService>().GetError(saveResult);
            }
            catch (Exception ex) {
                if (!(ex is OperationCanceledException))
                    await _dialogService.DisplayAlert("Alert", ex.Message, "Ok");
            }
            finally {
                IsSpinner = false;
                // TaxEntry is raised on every exit: validation failure, logout, success, error or
                // exception.
                OnPropertyChanged(nameof(TaxEntry));
            }
        }

        /// <summary>
        /// This follows the same pattern as SaveTender. It sends location security from Location
        /// and register security from Register, and on success also stores the fingerprint login
        /// setting.
        /// </summary>
        private async Task SaveSecurity() {
            try {
                IsSpinner = true;
                LocationSetup loc = new LocationSetup();
                loc.LocationId = GlobalVariables.Instance.Business.Location.LocationId;
                loc.LocationName = GlobalVariables.Instance.Business.Location.LocationName;
                // Each field is copied into a new server entity, including the two time values for
                // password expiry and idle screen lock.
                loc.SecurityConfig = new CommonModel.Entities.Account.SecurityConfig {
                    EnableLogInByCard = Location.SecurityConfig.EnableLogInByCard,
                    EnableLogInByFingerPrint = Location.SecurityConfig.EnableLogInByFingerPrint,
                    EnableLogInByUsernamePassword = Location.SecurityConfig.EnableLogInByUsernamePassword,
                    ExpirePasswordsTime = Location.SecurityConfig.ExpirePasswordsTime,
                    IdleScreenLockTime = Location.SecurityConfig.IdleScreenLockTime,
                };

                loc.Registers = new List<CommonModel.Entities.Account.Register> {
                    new CommonModel.Entities.Account.Register {
                        RegisterId =  GlobalVariables.Instance.Business.Register.RegisterId,
                        RegisterName = GlobalVariables.Instance.Business.Register.RegisterName,
                        SecurityConfig = Register.SecurityConfig,
                    }
                };
                var saveResult = await DependencyService.Get<IUserService>().SetSecurityConfig(loc, GlobalVariables.Instance.Business.Business.BusinessName, _cancellationTokenSource.Token);
                if (saveResult.ResponseCode == ResponseCode.UnAuthorized) {
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    return;
                }
                if (saveResult.ResponseCode == ResponseCode.Success) {
                    _realmDb.Write(() => {
                        // Only the register-level security config is replaced in Realm.
                        // BusinessInfo.Location.SecurityConfig is not touched here.
                        BusinessInfo.Register.SecurityConfig = new Models.RealmModels.SecurityConfig
                        {
                            EnableLogInByCard = Register.SecurityConfig.EnableLogInByCard,
                            EnableLogInByFingerPrint = Register.SecurityConfig.EnableLogInByFingerPrint,
                            EnableLogInByUsernamePassword = Register.SecurityConfig.EnableLogInByUsernamePassword,
                            ExpirePasswordsTime = Register.SecurityConfig.ExpirePasswordsTime,
                            IdleScreenLockTime = Register.SecurityConfig.IdleScreenLockTime,
                        };
                    });

                    // The IsFingerPrint setting is read from BusinessInfo.Location.SecurityConfig,
                    // the locally stored location value, not from the Location object that was
                    // just sent.
                    await DependencyService.Get<ISettingService>().SaveSetting(SettingKey.IsFingerPrint, BusinessInfo.Location.SecurityConfig.EnableLogInByFingerPrint);

                    // This publishes the updated BusinessInfo only after the fingerprint setting
                    // has been saved.
                    GlobalVariables.Instance.Business = BusinessInfo;
                    ResetEdit();
                    return;
                }
                // Any reply other than Success or UnAuthorized is passed to the error reporting
                // service.
                await DependencyService.Get<IErrorReportingService>().GetError(saveResult);
            }
            catch (Exception ex) {
                // Cancellation is silent here. Other exceptions, including a failure in
                // SaveSetting after the Realm write, are shown as an alert.
                if (!(ex is OperationCanceledException))
                    await _dialogService.DisplayAlert("Alert", ex.Message, "Ok");
            }
            finally {
                // The spinner is cleared on every path, including the early logout return.
                IsSpinner = false;
            }
        }
    }
}
