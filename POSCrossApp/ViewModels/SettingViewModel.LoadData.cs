/*
 * Builds the settings page's editable state from the local Realm store, and routes the page's
 * edit, save, cancel and tab commands. LoadData reads the first stored BusinessInfo and copies its
 * business, location and register data into new form objects (BusinessForm, LocationForm,
 * RegisterForm). It rebuilds the validatable entries and their validations, then always runs a
 * finally block. That block picks the printer type, raises change notifications, refreshes
 * registers, reports success or failure, and starts discovery. Action dispatches commands on
 * SelectedTab, where tabs 1, 2 and 4 stand for business, location and register. Tab presses go
 * through CurrenyCheck, which sets SelectedTab, resets editing and recolors tabs.
 */
using CommonModel.Entities.Account;
using CommonModel.Entities.Sales;
using CommonModel.ModelRequest;
using Forms9Patch;
using Logger;
using Newtonsoft.Json;
using Plugin.Fingerprint;
using POSCrossApp.Animations;
using POSCrossApp.Enums;
using POSCrossApp.Helpers;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Resources.Localization;
using POSCrossApp.Services;
using POSCrossApp.Services.ElectronicPayment;
using POSCrossApp.Specification;
using POSCrossApp.Utilities.Validators;
using POSCrossApp.Views;
using Realms;
using Shiny.BluetoothLE;
using Shiny.BluetoothLE.Central;
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using static System.Net.Mime.MediaTypeNames;

namespace POSCrossApp.ViewModels
{
    public class SettingViewModel : CrudVMBase
    {
        #region Methods
        /// <summary>
        /// Loads settings from Realm into the bound form properties. The isSpinner flag only
        /// decides whether the spinner is shown while loading. The finally block runs whatever
        /// happens, so callers always get OnLoadingCompleted, along with the printer selection,
        /// register refresh and Discover(true), even after a failure.
        /// </summary>
        public async Task LoadData(bool isSpinner = true)
        {
            if (isSpinner)
                IsSpinnerLoading = true;
            // Starts out true and is cleared only by the catch block. It is the value later passed
            // to OnLoadingCompleted, so a load with no stored BusinessInfo still counts as a
            // success.
            var loadSucceeded = true;
            try
            {
                var configs = _realmDb.All<POSCrossApp.Models.RealmModels.CCProcessConfig>().ToList();
                var tenderConfigs = _realmDb.All<POSCrossApp.Models.RealmModels.TenderScreenConfig>().ToList();
                // Only the first BusinessInfo row is used. If the store holds none, no form
                // property is replaced, and the finally block works on whatever values the view
                // model already had.
                var businessInfo = _realmDb.All<BusinessInfo>().FirstOrDefault();
                if (businessInfo != null)
                {
                    // Keeps the Realm object itself, while the Business, Location and Register
                    // forms below get copies built from it.
                    BusinessInfo = businessInfo;

                    if (businessInfo.Business != null)
                    {
                        // Copies the business fields into a new BusinessForm so that edits on the
                        // page don't write straight into the Realm object. When Business is null,
                        // the previous Business form is left untouched.
                        Business = new BusinessForm
                        {
                            Address = businessInfo.Business.Address,
                            BusinessDisplayName = businessInfo.Business.BusinessDisplayName,
                            BusinessId = businessInfo.Business.BusinessId,
                            BusinessName = businessInfo.Business.BusinessName,
                            City = businessInfo.Business.City,
                            Country = businessInfo.Business.Country,
                            Phone = businessInfo.Business.Phone,
                            State = businessInfo.Business.State,
                            Zip = businessInfo.Business.Zip,
                            ContactEmail = businessInfo.Business.ContactEmail
                        };
                    }

                    if (businessInfo.Location != null)
                    {
                        // Fetches the state list only when it is missing or empty, so repeated
                        // loads don't call GetUSStates again. When States is null, the first check
                        // alone is enough to trigger the fetch.
                        if (States == null || States?.Count <= 0)
                        {
                            await GetUSStates();
                        }
                        // Stays an empty string when the stored location state is null or
                        // whitespace, so the State entry then shows nothing.
                        string stateName = "";
                        if (!string.IsNullOrWhiteSpace(businessInfo.Location.State))
                        {
                            // Matches the stored value against each State's lowercase name and
                            // shows the matched State's Name. With no match, or no list, the
                            // stored text is shown as it is.
                            State state = States?.Where(k => k.name == businessInfo.Location.State)?.FirstOrDefault();
                            if (state != null)
                            {
                                stateName = state.Name;
                            }
                            else
                            {
                                stateName = businessInfo.Location.State;
                            }
                        }

                        // Copies every config section and scalar field of the location into a new
                        // LocationForm. The editable text fields are wrapped in ValidatableObject
                        // so that validations can be attached. Each sub-config is dereferenced
                        // directly, so a null section throws, lands in the catch, and marks the
                        // load as failed.
                        Location = new LocationForm
                        {
                            CashDrawerConfig = new CashDrawerConfig
                            {
                                OpenCashDrawerCashDrop = businessInfo.Location.CashDrawerConfig.OpenCashDrawerCashDrop,
                                OpenCashDrawerOnCashTransaction = businessInfo.Location.CashDrawerConfig.OpenCashDrawerOnCashTransaction,
                                OpenCashDrawerOnPayOut = businessInfo.Location.CashDrawerConfig.OpenCashDrawerOnPayOut,
                                UseCashDrawer = businessInfo.Location.CashDrawerConfig.UseCashDrawer
                            },
                            CashDropConfig = new CashDropConfig
                            {
                                UseCashDropWarningLimit = businessInfo.Location.CashDropConfig.UseCashDropWarningLimit,
                                CashDropThreshhold = businessInfo.Location.CashDropConfig.CashDropThreshhold,
                                CashDropWarningLimit = businessInfo.Location.CashDropConfig.CashDropWarningLimit,
                                LockInvoiceCreationAt = businessInfo.Location.CashDropConfig.LockInvoiceCreationAt,
                                TodayCashDrawerMoney = businessInfo.Location.CashDropConfig.TodayCashDrawerMoney
                            },
                            CashHandlingConfig = new CashHandlingConfig
                            {
                                AllowInvoiceDiscount = businessInfo.Location.CashHandlingConfig.AllowInvoiceDiscount,
                                AllowItemDiscount = businessInfo.Location.CashHandlingConfig.AllowItemDiscount,
                                CashVoidLimit = businessInfo.Location.CashHandlingConfig.CashVoidLimit,
                                MaxDiscountFlat = businessInfo.Location.CashHandlingConfig.MaxDiscountFlat,
                                MaxDiscountPer = businessInfo.Location.CashHandlingConfig.MaxDiscountPer,
                                MaxLineItemPrice = businessInfo.Location.CashHandlingConfig.MaxLineItemPrice,
                                OverrideItemDiscountIfInvoiceDiscount = businessInfo.Location.CashHandlingConfig.OverrideItemDiscountIfInvoiceDiscount
                            },
                            PrintingConfig = new PrintingConfig
                            {
                                EnableCashDropPrinting = businessInfo.Location.PrintingConfig.EnableCashDropPrinting,
                                EnableElectricPaymentPrinting = businessInfo.Location.PrintingConfig.EnableElectricPaymentPrinting,
                                EnablePayOutPrinting = businessInfo.Location.PrintingConfig.EnablePayOutPrinting,
                                EnableRecieptPrinting = businessInfo.Location.PrintingConfig.EnableRecieptPrinting,
                                FooterText = businessInfo.Location.PrintingConfig.FooterText,
                                IsShowVoidItemsOnReciept = businessInfo.Location.PrintingConfig.IsShowVoidItemsOnReciept
                            },
                            SecurityConfig = new SecurityConfig
                            {
                                EnableLogInByCard = businessInfo.Location.SecurityConfig.EnableLogInByCard,
                                EnableLogInByFingerPrint = businessInfo.Location.SecurityConfig.EnableLogInByFingerPrint,
                                EnableLogInByUsernamePassword = businessInfo.Location.SecurityConfig.EnableLogInByUsernamePassword,
                                ExpirePasswordsTime = businessInfo.Location.SecurityConfig.ExpirePasswordsTime,
                                IdleScreenLockTime = businessInfo.Location.SecurityConfig.IdleScreenLockTime
                            },
                            TaxConfig = new TaxConfig
                            {
                                AllowTaxFreeWeek = businessInfo.Location.TaxConfig.AllowTaxFreeWeek,
                                Tax1 = businessInfo.Location.TaxConfig.Tax1,
                                Tax2 = businessInfo.Location.TaxConfig.Tax2,
                                Tax3 = businessInfo.Location.TaxConfig.Tax3,
                                TaxFreeWeekEndDate = businessInfo.Location.TaxConfig.TaxFreeWeekEndDate,
                                TaxFreeWeekStartDate = businessInfo.Location.TaxConfig.TaxFreeWeekStartDate
                            },
                            TenderScreenConfig = new CommonModel.Entities.Account.TenderScreenConfig
                            {
                                EnableCashPayment = businessInfo.Location.TenderScreenConfig.EnableCashPayment,
                                EnableCheckPayment = businessInfo.Location.TenderScreenConfig.EnableCheckPayment,
                                EnableCreditCardPayment = businessInfo.Location.TenderScreenConfig.EnableCreditCardPayment,
                                EnableDebitCartPayment = businessInfo.Location.TenderScreenConfig.EnableDebitCartPayment,
                                EnableGiftCardPayment = businessInfo.Location.TenderScreenConfig.EnableGiftCardPayment,
                                EnableManualCCPayment = businessInfo.Location.TenderScreenConfig.EnableManualCCPayment,
                                EnableOfgliceCCPayment = businessInfo.Location.TenderScreenConfig.EnableOfgliceCCPayment
                            },

                            Address = new ValidatableObject<string>
                            {
                                Value = businessInfo.Location.Address
                            },
                            City = new ValidatableObject<string>
                            {
                                Value = businessInfo.Location.City
                            },
                            Country = new ValidatableObject<string>
                            {
                                Value = businessInfo.Location.Country
                            },
                            LocationName = new ValidatableObject<string>
                            {
                                Value = businessInfo.Location.LocationName
                            },
                            Phone = new ValidatableObject<string>
                            {
                                Value = businessInfo.Location.Phone
                            },
                            State = new ValidatableObject<string>
                            {
                                Value = stateName
                            },
                            Zip = new ValidatableObject<string>
                            {
                                Value = businessInfo.Location.Zip
                            },
                            LocationNo = businessInfo.Location.LocationNo,
                            ManageInventory = businessInfo.Location.ManageInventory,
                            LocationId = businessInfo.Location.LocationId,
                        };
                        // Copies each stored register into a new register entity, with new
                        // VTISetting and PrinterInfo objects, and adds it to the new form's
                        // Registers. RegisterId and RegisterNo are not copied for these entries. A
                        // register lacking VTISetting or DefaultPrinter throws a null reference
                        // and fails the load.
                        businessInfo.Location.Registers.ForEach(x =>
                        {
                            Location.Registers.Add(new CommonModel.Entities.Account.Register
                            {
                                VTISetting = new VTISetting
                                {
                                    Id = x.VTISetting.Id,
                                    Port = x.VTISetting.Port,
                                    IpAddress = x.VTISetting.IpAddress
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
                            }); ;
                        });

                        // Copies the location's languages by Id and Title into the new form's
                        // Languages collection, keeping their stored order.
                        businessInfo.Location.Languages.ForEach(x =>
                        {
                            Location.Languages.Add(new CommonModel.Entities.Account.Language
                            {
                                Id = x.Id,
                                Title = x.Title
                            });
                        });

                        // The tax entry wraps only Tax1. Tax2 and Tax3 stay inside
                        // Location.TaxConfig and get no validatable entry of their own here.
                        TaxEntry = new ValidatableObject<decimal>
                        {
                            Value = Location.TaxConfig.Tax1
                        };
                        // Runs after TaxEntry has been replaced. Keep it after that assignment,
                        // because AddValidations receives only the number 1, so whatever it sets
                        // up has to work with the objects that exist at that moment.
                        AddValidations(1);
                    }
                    // Builds the register form independently of the location block, so the
                    // register loads even when Location is null.
                    if (businessInfo.Register != null)
                    {
                        // Copies the current register into a new RegisterForm, including its VTI,
                        // printer and CC settings and all config sections, with RegisterName made
                        // validatable. Every nested object is dereferenced directly, so a missing
                        // one throws and fails the whole load.
                        Register = new RegisterForm
                        {
                            VTISetting = new VTISetting
                            {
                                Id = businessInfo.Register.VTISetting.Id,
                                IpAddress = businessInfo.Register.VTISetting.IpAddress,
                                Port = businessInfo.Register.VTISetting.Port,
                            },
                            AddedBy = businessInfo.Register.AddedBy,
                            ApiKey = businessInfo.Register.ApiKey,
                            ApiSignature = businessInfo.Register.ApiSignature,
                            CashierMachine = businessInfo.Register.CashierMachine,
                            DefaultBarcode = businessInfo.Register.DefaultBarcode,
                            DefaultBiometric = businessInfo.Register.DefaultBiometric,
                            DefaultCreditCard = businessInfo.Register.DefaultCreditCard,
                            DefaultPrinter = new PrinterInfo
                            {
                                Id = businessInfo.Register.DefaultPrinter.Id,
                                IpAddress = businessInfo.Register.DefaultPrinter.IpAddress,
                                Port = businessInfo.Register.DefaultPrinter.Port,
                                PrinterName = businessInfo.Register.DefaultPrinter.PrinterName,
                                PrinterTypeKey = businessInfo.Register.DefaultPrinter.PrinterTypeKey
                            },
                            InstallLocation = businessInfo.Register.InstallLocation,
                            IsCurrentRegister = businessInfo.Register.IsCurrentRegister,
                            RegisterId = businessInfo.Register.RegisterId,
                            RegisterName = new ValidatableObject<string>
                            {
                                Value = businessInfo.Register.RegisterName
                            },
                            RegisterNo = businessInfo.Register.RegisterNo,
                            UniqueIdentificationCode = businessInfo.Register.UniqueIdentificationCode,
                            UseCashDrawer = businessInfo.Register.UseCashDrawer,
                            CCProcessConfig = new CommonModel.Entities.Account.CCProcessConfig
                            {
                                ElectronicTenderType = default,
                                TerminalId = businessInfo.Register.CCProcessConfig.TerminalId,
                                DeviceSerialNumber = businessInfo.Register.CCProcessConfig.DeviceSerialNumber,
#pragma warning disable CS0618 // Type or member is obsolete
                                ElectronicTenderTypeText = POSCrossApp.Models.RealmModels.ElectronicTenderType.DCDirect.ToString(),
#pragma warning restore CS0618 // Type or member is obsolete
                                IpAddress = businessInfo.Register.CCProcessConfig.IpAddress,
                                MerchantId = businessInfo.Register.CCProcessConfig.MerchantId,
                                Port = businessInfo.Register.CCProcessConfig.Port,
                                SecureDevice = businessInfo.Register.CCProcessConfig.SecureDevice
                            },
                            CashDrawerConfig = new CashDrawerConfig
                            {
                                OpenCashDrawerCashDrop = businessInfo.Register.CashDrawerConfig.OpenCashDrawerCashDrop,
                                OpenCashDrawerOnCashTransaction = businessInfo.Register.CashDrawerConfig.OpenCashDrawerOnCashTransaction,
                                OpenCashDrawerOnPayOut = businessInfo.Register.CashDrawerConfig.OpenCashDrawerOnPayOut,
                                UseCashDrawer = businessInfo.Register.CashDrawerConfig.UseCashDrawer
                            },
                            CashDropConfig = new CashDropConfig
                            {
                                UseCashDropWarningLimit = businessInfo.Register.CashDropConfig.UseCashDropWarningLimit,
                                CashDropThreshhold = businessInfo.Register.CashDropConfig.CashDropThreshhold,
                                CashDropWarningLimit = businessInfo.Register.CashDropConfig.CashDropWarningLimit,
                                LockInvoiceCreationAt = businessInfo.Register.CashDropConfig.LockInvoiceCreationAt,
                                TodayCashDrawerMoney = businessInfo.Register.CashDropConfig.TodayCashDrawerMoney
                            },
                            CashHandlingConfig = new CashHandlingConfig
                            {
                                AllowInvoiceDiscount = businessInfo.Register.CashHandlingConfig.AllowInvoiceDiscount,
                                AllowItemDiscount = businessInfo.Register.CashHandlingConfig.AllowItemDiscount,
                                CashVoidLimit = businessInfo.Register.CashHandlingConfig.CashVoidLimit,
                                MaxDiscountFlat = businessInfo.Register.CashHandlingConfig.MaxDiscountFlat,
                                MaxDiscountPer = businessInfo.Register.CashHandlingConfig.MaxDiscountPer,
                                MaxLineItemPrice = businessInfo.Register.CashHandlingConfig.MaxLineItemPrice,
                                OverrideItemDiscountIfInvoiceDiscount = businessInfo.Register.CashHandlingConfig.OverrideItemDiscountIfInvoiceDiscount
                            },
                            PrintingConfig = new PrintingConfig
                            {
                                EnableCashDropPrinting = businessInfo.Register.PrintingConfig.EnableCashDropPrinting,
                                EnableElectricPaymentPrinting = businessInfo.Register.PrintingConfig.EnableElectricPaymentPrinting,
                                EnablePayOutPrinting = businessInfo.Register.PrintingConfig.EnablePayOutPrinting,
                                EnableRecieptPrinting = businessInfo.Register.PrintingConfig.EnableRecieptPrinting,
                                FooterText = businessInfo.Register.PrintingConfig.FooterText,
                                IsShowVoidItemsOnReciept = businessInfo.Register.PrintingConfig.IsShowVoidItemsOnReciept
                            },
                            SecurityConfig = new SecurityConfig
                            {
                                EnableLogInByCard = businessInfo.Register.SecurityConfig.EnableLogInByCard,
                                EnableLogInByFingerPrint = businessInfo.Register.SecurityConfig.EnableLogInByFingerPrint,
                                EnableLogInByUsernamePassword = businessInfo.Register.SecurityConfig.EnableLogInByUsernamePassword,
                                ExpirePasswordsTime = businessInfo.Register.SecurityConfig.ExpirePasswordsTime,
                                IdleScreenLockTime = businessInfo.Register.SecurityConfig.IdleScreenLockTime
                            },
                            TenderScreenConfig = new CommonModel.Entities.Account.TenderScreenConfig
                            {
                                EnableCashPayment = businessInfo.Register.TenderScreenConfig.EnableCashPayment,
                                EnableCheckPayment = businessInfo.Register.TenderScreenConfig.EnableCheckPayment,
                                EnableCreditCardPayment = businessInfo.Register.TenderScreenConfig.EnableCreditCardPayment,
                                EnableDebitCartPayment = businessInfo.Register.TenderScreenConfig.EnableDebitCartPayment,
                                EnableGiftCardPayment = businessInfo.Register.TenderScreenConfig.EnableGiftCardPayment,
                                EnableManualCCPayment = businessInfo.Register.TenderScreenConfig.EnableManualCCPayment,
                                EnableOfgliceCCPayment = businessInfo.Register.TenderScreenConfig.EnableOfgliceCCPayment
                            }
                        };

                        // Merchant ID gets its own validatable entry, seeded from the freshly
                        // built Register form and not from the Realm object. It is created after
                        // Register is assigned because it reads that form.
                        MerchantIdEntry = new ValidatableObject<string>
                        {
                            Value = Register.CCProcessConfig.MerchantId
                        };
                        // Runs after MerchantIdEntry is created, mirroring the AddValidations(1)
                        // call that follows TaxEntry in the location block.
                        AddValidations(4);
                    }
                }
            }
            catch (Exception exc)
            {
                // The exception is written only to debug output and is not rethrown. The caller
                // learns of the failure only through OnLoadingCompleted(false), and any forms
                // assigned before the throw keep their new values.
                loadSucceeded = false;
                // Writes the full exception, including its stack trace, since Debug.WriteLine
                // calls the exception's ToString.
                System.Diagnostics.Debug.WriteLine(exc);
            }
            finally
            {
                // Maps the printer type to a selector index: Bluetooth 0, WiFi 1, Star 2, AirPrint
                // 3. Any other type skips SelectPrinterType and keeps the current selection. This
                // reads Register even when the load failed, so it uses whichever Register form is
                // current.
                switch (Register.DefaultPrinter.PrinterType)
                {
                    case PrinterType.Bluetooth:
                        SelectPrinterType(0);
                        break;
                    case PrinterType.WiFi:
                        SelectPrinterType(1);
                        break;
                    case PrinterType.Star:
                        SelectPrinterType(2);
                        break;
                    case PrinterType.AirPrint:
                        SelectPrinterType(3);
                        break;
                }

                // Clears the spinner before the notifications below, whatever isSpinner was, so
                // views that rebind on these changes don't see it still on.
                IsSpinnerLoading = false;
                // Forms were replaced by assignment, so these explicit notifications tell the
                // bindings to pick up the new instances.
                OnPropertyChanged(nameof(TaxEntry));
                OnPropertyChanged(nameof(Location));
                OnPropertyChanged(nameof(Register));
                OnPropertyChanged(nameof(BusinessInfo));
                OnPropertyChanged(nameof(Business));
                // Refreshes the register list with false passed in, and runs after the forms are
                // announced.
                GetRegisters(false);
                // Only matters when this call turned the spinner on. The spinner was already
                // cleared a few lines earlier.
                if (isSpinner)
                    IsSpinnerLoading = false;
                // Reports the outcome after the state has been published, so handlers see the
                // loaded forms.
                OnLoadingCompleted(loadSucceeded);
                // Starts discovery with true on every load, successful or not.
                Discover(true);
                // Raises change notifications for the remaining members, after the individual ones
                // above.
                RaiseAllMembers();
            }
        }

        /// <summary>
        /// Switches the page to tab p. It stores the tab, resets edit state and notifies
        /// SelectedTab. When isValid is true it also recolors tabs via ChangeTabColor(tab, -1, v3).
        /// It is async void with no await, so it finishes synchronously and callers can't observe
        /// errors.
        /// </summary>
        public async void CurrenyCheck(object p, int v3, bool isValid)
        {
            try
            {
                // p comes in boxed, as an int from Action, and is converted here. A value Convert
                // can't handle throws before SelectedTab changes, and the empty catch leaves the
                // page on its old tab.
                var tab = Convert.ToInt32(p);
                SelectedTab = tab;
                // Runs before the notification, so anything bound to SelectedTab already sees
                // editing reset when it reacts.
                ResetEdit();
                OnPropertyChanged(nameof(SelectedTab));
                // From Action this is true only when CurrentRegisterForm is the current Register
                // form and editing is on. Otherwise the tab changes but the colors are left as
                // they were.
                if (isValid)
                {
                    ChangeTabColor(tab, -1, v3);
                }
            }
            catch (Exception exc)
            {

            }
        }

        /// <summary>
        /// Routes a page command according to the current tab. Edit, Save and Cancel handle only
        /// tabs 1 (business), 2 (location) and 4 (register), and any other tab returns without
        /// effect. Being async void, it lets callers fire and forget, and exceptions, including
        /// ones from the awaited saves, are dropped by the empty catch.
        /// </summary>
        public async void Action(SettingPageActions action)
        {
            try
            {
                switch (action)
                {
                    // Edit does not change the tab. It enables editing for the section of the tab
                    // already selected.
                    case SettingPageActions.Edit:
                        {
                            switch (SelectedTab)
                            {
                                case 1:
                                    EditBusiness();
                                    break;
                                case 2:
                                    EditLocation();
                                    break;
                                case 4:
                                    EditRegister();
                                    break;
                                default:
                                    return;
                            }
                            break;
                        }
                    // Save awaits the section's save, so a failure thrown from it skips the rest
                    // of this method and is dropped by the catch.
                    case SettingPageActions.Save:
                        {
                            switch (SelectedTab)
                            {
                                case 1:
                                    await SaveBusiness();
                                    break;
                                case 2:
                                    await SaveLocation();
                                    break;
                                case 4:
                                    await SaveRegister();
                                    break;
                                default:
                                    return;
                            }
                            break;
                        }
                    // Cancel dispatches with the same tab numbers as Edit and Save, so the three
                    // stay aligned. A new editable tab needs a case in all three switches.
                    case SettingPageActions.Cancel:
                        {
                            switch (SelectedTab)
                            {
                                case 1:
                                    CanceBusiness();
                                    break;
                                case 2:
                                    CanceLocation();
                                    break;
                                case 4:
                                    CanceRegister();
                                    break;
                                default:
                                    return;
                            }
                            break;
                        }
                    // Tab selections pass 0 as the third ChangeTabColor argument. Recoloring
                    // happens only when the current register form is being edited, a condition
                    // compared with == against Register.
                    case SettingPageActions.Tab1Selected:
                        {
                            CurrenyCheck(1, 0, (CurrentRegisterForm == Register && EditEnabled));
                            break;
                        }
                    case SettingPageActions.Tab2Selected:
                        {
                            CurrenyCheck(2, 0, (CurrentRegisterForm == Register && EditEnabled));
                            break;
                        }
                    // Tab 3 can be selected like any other tab, but it has no Edit, Save or Cancel
                    // handling above.
                    case SettingPageActions.Tab3Selected:
                        {
                            CurrenyCheck(3, 0, (CurrentRegisterForm == Register && EditEnabled));
                            break;
                        }
                    case SettingPageActions.Tab4Selected:
                        {
                            CurrenyCheck(4, 0, (CurrentRegisterForm == Register && EditEnabled));
                            break;
                        }
                    // Tab 5 behaves like tab 3: it is selectable, while Edit, Save and Cancel
                    // ignore it.
                    case SettingPageActions.Tab5Selected:
                        {
                            CurrenyCheck(5, 0, (CurrentRegisterForm == Register && EditEnabled));
                            break;
                        }
                    // Accepted but does nothing here.
                    case SettingPageActions.RegisterToggled:
                        break;
                }
            }
            catch (Exception ex)
            {

            }
        }
        #endregion
    }
}
