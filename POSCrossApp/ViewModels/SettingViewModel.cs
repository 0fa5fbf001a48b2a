/*
 * Loads the first stored BusinessInfo record from the local Realm database into editable form
 * objects for the settings page, writes edited register values back into Realm model objects, and
 * switches between the settings tabs. GetSettings copies the business, location and
 * current-register parts into BusinessForm, LocationForm and RegisterForm, then sets the validated
 * entries and the printer picker and asks for the register list. It also keeps the live Realm
 * object in BusinessInfo, and the private Save helpers write into that same object, so GetSettings
 * must run before any save. NavigateCommand uses IsBusy to block overlapping taps, rebuilds the
 * _tabs flags for the chosen tab and sends a per-tab message through MessagingCenter.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Realms;
using CommonModel.Entities.Account;
using POSCrossApp.Helpers;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Enums;
using POSCrossApp.Utilities;
using System.ComponentModel.DataAnnotations;
using POSCrossApp.Utilities.Validators;
using PrinterType = CommonModel.Entities.Account.PrinterType;

namespace POSCrossApp.ViewModels
{
    /// <summary>
    /// ViewModel for Settings page
    /// </summary>
    public partial class SettingViewModel : CrudVMBase
    {
        #region Public Methods

        /// <summary>
        /// Populate the stored account info from local db into the FormModel classes
        /// </summary>
        public void GetSettings()
        {
            // Every step of the load runs inside this try. Any exception goes to the empty catch
            // below and is dropped without logging, while the finally block still runs, so the
            // spinner is cleared and the register list is still requested even after a partial
            // load.
            try
            {
                // The spinner is switched on before the database is read, and it is switched off
                // only in the finally block, so it cannot stay on after an exception.
                IsSpinnerLoading = true;

                // Only the first BusinessInfo in the Realm is used, and any further records are
                // ignored. When the table is empty, FirstOrDefault returns null, no form is
                // rebuilt, and every form property keeps whatever value it held before this call.
                var business = _realmDb.All<BusinessInfo>()
                                       .FirstOrDefault();
                // Without a stored record the method skips straight to the finally block. In that
                // case Business, Location and Register are not touched.
                if (business != null)
                {
                    // BusinessInfo holds a reference to the Realm-managed object itself, not a
                    // copy. The SaveRegister helpers later assign into its Register, so those
                    // writes go into the database object. Under Realm's rules they must run inside
                    // a write transaction.
                    BusinessInfo = business;

                    // Each of the three parts (Business, Location, Register) is checked and copied
                    // on its own. A missing business part leaves the existing Business form in
                    // place while the location and register can still load.
                    if (business.Business != null)
                    {
                        // The form is a detached copy of the stored business fields. Edits made
                        // through the page change only this object until something writes them
                        // back.
                        Business = new BusinessForm()
                        {
                            Address = business.Business.Address,
                            BusinessDisplayName = business.Business.BusinessDisplayName,
                            BusinessId = business.Business.BusinessId,
                            BusinessName = business.Business.BusinessName,
                            City = business.Business.City,
                            Country = business.Business.Country,
                            Phone = business.Business.Phone,
                            State = business.Business.State,
                            Zip = business.Business.Zip,
                            ContactEmail = business.Business.ContactEmail
                        };
                    }

                    // The location form gets fresh CommonModel copies of each config group read
                    // from business.Location. Its text fields are wrapped in
                    // ValidatableObject<string> so that validation can be attached to them, while
                    // LocationNo, ManageInventory and LocationId are copied as plain values.
                    if (business.Location != null)
                    {
                        // A new LocationForm replaces the old one as a whole. The Registers and
                        // Languages added below therefore go into this new form's collections.
                        Location = new LocationForm()
                        {
                            CashDrawerConfig = new CommonModel.Entities.Account.CashDrawerConfig()
                            {
                                OpenCashDrawerCashDrop = business.Location.CashDrawerConfig.OpenCashDrawerCashDrop,
                                OpenCashDrawerOnCashTransaction = business.Location.CashDrawerConfig.OpenCashDrawerOnCashTransaction,
                                OpenCashDrawerOnPayOut = business.Location.CashDrawerConfig.OpenCashDrawerOnPayOut,
                                UseCashDrawer = business.Location.CashDrawerConfig.UseCashDrawer
                            },
                            CashDropConfig = new CommonModel.Entities.Account.CashDropConfig()
                            {
                                UseCashDropWarningLimit = business.Location.CashDropConfig.UseCashDropWarningLimit,
                                CashDropThreshhold = business.Location.CashDropConfig.CashDropThreshhold,
                                CashDropWarningLimit = business.Location.CashDropConfig.CashDropWarningLimit,
                                LockInvoiceCreationAt = business.Location.CashDropConfig.LockInvoiceCreationAt,
                                TodayCashDrawerMoney = business.Location.CashDropConfig.TodayCashDrawerMoney
                            },
                            CashHandlingConfig = new CommonModel.Entities.Account.CashHandlingConfig()
                            {
                                AllowInvoiceDiscount = business.Location.CashHandlingConfig.AllowInvoiceDiscount,
                                AllowItemDiscount = business.Location.CashHandlingConfig.AllowItemDiscount,
                                CashVoidLimit = business.Location.CashHandlingConfig.CashVoidLimit,
                                MaxDiscountFlat = business.Location.CashHandlingConfig.MaxDiscountFlat,
                                MaxDiscountPer = business.Location.CashHandlingConfig.MaxDiscountPer,
                                MaxLineItemPrice = business.Location.CashHandlingConfig.MaxLineItemPrice,
                                OverrideItemDiscountIfInvoiceDiscount = business.Location.CashHandlingConfig.OverrideItemDiscountIfInvoiceDiscount
                            },
                            PrintingConfig = new CommonModel.Entities.Account.PrintingConfig()
                            {
                                EnableCashDropPrinting = business.Location.PrintingConfig.EnableCashDropPrinting,
                                EnableElectricPaymentPrinting = business.Location.PrintingConfig.EnableElectricPaymentPrinting,
                                EnablePayOutPrinting = business.Location.PrintingConfig.EnablePayOutPrinting,
                                EnableRecieptPrinting = business.Location.PrintingConfig.EnableRecieptPrinting,
                                FooterText = business.Location.PrintingConfig.FooterText,
                                IsShowVoidItemsOnReciept = business.Location.PrintingConfig.IsShowVoidItemsOnReciept
                            },
                            SecurityConfig = new CommonModel.Entities.Account.SecurityConfig()
                            {
                                EnableLogInByCard = business.Location.SecurityConfig.EnableLogInByCard,
                                EnableLogInByFingerPrint = business.Location.SecurityConfig.EnableLogInByFingerPrint,
                                EnableLogInByUsernamePassword = business.Location.SecurityConfig.EnableLogInByUsernamePassword,
                                ExpirePasswordsTime = business.Location.SecurityConfig.ExpirePasswordsTime,
                                IdleScreenLockTime = business.Location.SecurityConfig.IdleScreenLockTime
                            },
                            TaxConfig = new CommonModel.Entities.Account.TaxConfig()
                            {
                                AllowTaxFreeWeek = business.Location.TaxConfig.AllowTaxFreeWeek,
                                Tax1 = business.Location.TaxConfig.Tax1,
                                Tax2 = business.Location.TaxConfig.Tax2,
                                Tax3 = business.Location.TaxConfig.Tax3,
                                TaxFreeWeekEndDate = business.Location.TaxConfig.TaxFreeWeekEndDate,
                                TaxFreeWeekStartDate = business.Location.TaxConfig.TaxFreeWeekStartDate
                            },
                            TenderScreenConfig = new CommonModel.Entities.Account.TenderScreenConfig()
                            {
                                EnableCashPayment = business.Location.TenderScreenConfig.EnableCashPayment,
                                EnableCheckPayment = business.Location.TenderScreenConfig.EnableCheckPayment,
                                EnableCreditCardPayment = business.Location.TenderScreenConfig.EnableCreditCardPayment,
                                EnableDebitCartPayment = business.Location.TenderScreenConfig.EnableDebitCartPayment,
                                EnableGiftCardPayment = business.Location.TenderScreenConfig.EnableGiftCardPayment,
                                EnableManualCCPayment = business.Location.TenderScreenConfig.EnableManualCCPayment,
                                EnableOfgliceCCPayment = business.Location.TenderScreenConfig.EnableOfgliceCCPayment
                            },
                            Address = new ValidatableObject<string>()
                            {
                                Value = business.Location.Address
                            },
                            City = new ValidatableObject<string>()
                            {
                                Value = business.Location.City
                            },
                            Country = new ValidatableObject<string>()
                            {
                                Value = business.Location.Country
                            },
                            LocationName = new ValidatableObject<string>()
                            {
                                Value = business.Location.LocationName
                            },
                            Phone = new ValidatableObject<string>()
                            {
                                Value = business.Location.Phone
                            },
                            State = new ValidatableObject<string>()
                            {
                                Value = business.Location.State
                            },
                            Zip = new ValidatableObject<string>()
                            {
                                Value = business.Location.Zip
                            },
                            LocationNo = business.Location.LocationNo,
                            ManageInventory = business.Location.ManageInventory,
                            LocationId = business.Location.LocationId
                        };

                        // ForEach here is the Xamarin.Forms.Internals extension on IEnumerable.
                        // Each stored register is copied, in stored order, into a new CommonModel
                        // Register with its own VTISetting and DefaultPrinter copies. For example,
                        // a location with two stored registers ends up with two entries in
                        // Location.Registers.
                        business.Location.Registers.ForEach(x =>
                        {
                            Location.Registers.Add(new CommonModel.Entities.Account.Register()
                            {
                                VTISetting = new CommonModel.Entities.Account.VTISetting()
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
                                DefaultPrinter = new CommonModel.Entities.Account.PrinterInfo()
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

                        // Each language keeps only its Id and Title in the copy.
                        business.Location.Languages.ForEach(x =>
                        {
                            Location.Languages.Add(new CommonModel.Entities.Account.Language()
                            {
                                Id = x.Id,
                                Title = x.Title
                            });
                        });

                        // TaxEntry is seeded from the copied Location.TaxConfig, not from the
                        // Realm object. Of the three tax values, only Tax1 is placed in this
                        // validated entry, while Tax2 and Tax3 stay only in the TaxConfig copy.
                        TaxEntry = new ValidatableObject<decimal>()
                        {
                            Value = Location.TaxConfig.Tax1
                        };
                        // AddValidations(1) is reached only when a location was loaded. It runs
                        // after TaxEntry and the location's ValidatableObject fields have been
                        // replaced, so it works on the instances now bound to the page.
                        AddValidations(1);
                    }

                    // The register part is the record's own current register, separate from the
                    // list copied into Location.Registers. Unlike those list entries, this copy
                    // also carries RegisterId, RegisterNo and a CCProcessConfig.
                    if (business.Register != null)
                    {
                        // RegisterForm wraps only RegisterName in a ValidatableObject. All the
                        // other register fields and config groups are plain copies taken from
                        // business.Register.
                        Register = new RegisterForm()
                        {
                            VTISetting = new CommonModel.Entities.Account.VTISetting()
                            {
                                Id = business.Register.VTISetting.Id,
                                IpAddress = business.Register.VTISetting.IpAddress,
                                Port = business.Register.VTISetting.Port,
                            },
                            AddedBy = business.Register.AddedBy,
                            ApiKey = business.Register.ApiKey,
                            ApiSignature = business.Register.ApiSignature,
                            CashierMachine = business.Register.CashierMachine,
                            DefaultBarcode = business.Register.DefaultBarcode,
                            DefaultBiometric = business.Register.DefaultBiometric,
                            DefaultCreditCard = business.Register.DefaultCreditCard,
                            DefaultPrinter = new CommonModel.Entities.Account.PrinterInfo()
                            {
                                Id = business.Register.DefaultPrinter.Id,
                                IpAddress = business.Register.DefaultPrinter.IpAddress,
                                Port = business.Register.DefaultPrinter.Port,
                                PrinterName = business.Register.DefaultPrinter.PrinterName,
                                PrinterTypeKey = business.Register.DefaultPrinter.PrinterTypeKey,
                            },
                            InstallLocation = business.Register.InstallLocation,
                            IsCurrentRegister = business.Register.IsCurrentRegister,
                            RegisterId = business.Register.RegisterId,
                            RegisterName = new ValidatableObject<string>()
                            {
                                Value = business.Register.RegisterName,
                            },
                            RegisterNo = business.Register.RegisterNo,
                            UniqueIdentificationCode = business.Register.UniqueIdentificationCode,
                            UseCashDrawer = business.Register.UseCashDrawer,
                            CCProcessConfig = new CommonModel.Entities.Account.CCProcessConfig()
                            {
                                TerminalId = business.Register.CCProcessConfig.TerminalId,
                                DeviceSerialNumber = business.Register.CCProcessConfig.DeviceSerialNumber,
                                IpAddress = business.Register.CCProcessConfig.IpAddress,
                                MerchantId = business.Register.CCProcessConfig.MerchantId,
                                Port = business.Register.CCProcessConfig.Port,
                                SecureDevice = business.Register.CCProcessConfig.SecureDevice
                            },
                            CashDrawerConfig = new CommonModel.Entities.Account.CashDrawerConfig()
                            {
                                OpenCashDrawerCashDrop = business.Register.CashDrawerConfig.OpenCashDrawerCashDrop,
                                OpenCashDrawerOnCashTransaction = business.Register.CashDrawerConfig.OpenCashDrawerOnCashTransaction,
                                OpenCashDrawerOnPayOut = business.Register.CashDrawerConfig.OpenCashDrawerOnPayOut,
                                UseCashDrawer = business.Register.CashDrawerConfig.UseCashDrawer
                            },
                            CashDropConfig = new CommonModel.Entities.Account.CashDropConfig()
                            {
                                UseCashDropWarningLimit = business.Register.CashDropConfig.UseCashDropWarningLimit,
                                CashDropThreshhold = business.Register.CashDropConfig.CashDropThreshhold,
                                CashDropWarningLimit = business.Register.CashDropConfig.CashDropWarningLimit,
                                LockInvoiceCreationAt = business.Register.CashDropConfig.LockInvoiceCreationAt,
                                TodayCashDrawerMoney = business.Register.CashDropConfig.TodayCashDrawerMoney
                            },
                            CashHandlingConfig = new CommonModel.Entities.Account.CashHandlingConfig()
                            {
                                AllowInvoiceDiscount = business.Register.CashHandlingConfig.AllowInvoiceDiscount,
                                AllowItemDiscount = business.Register.CashHandlingConfig.AllowItemDiscount,
                                CashVoidLimit = business.Register.CashHandlingConfig.CashVoidLimit,
                                MaxDiscountFlat = business.Register.CashHandlingConfig.MaxDiscountFlat,
                                MaxDiscountPer = business.Register.CashHandlingConfig.MaxDiscountPer,
                                MaxLineItemPrice = business.Register.CashHandlingConfig.MaxLineItemPrice,
                                OverrideItemDiscountIfInvoiceDiscount = business.Register.CashHandlingConfig.OverrideItemDiscountIfInvoiceDiscount
                            },
                            PrintingConfig = new CommonModel.Entities.Account.PrintingConfig()
                            {
                                EnableCashDropPrinting = business.Register.PrintingConfig.EnableCashDropPrinting,
                                EnableElectricPaymentPrinting = business.Register.PrintingConfig.EnableElectricPaymentPrinting,
                                EnablePayOutPrinting = business.Register.PrintingConfig.EnablePayOutPrinting,
                                EnableRecieptPrinting = business.Register.PrintingConfig.EnableRecieptPrinting,
                                FooterText = business.Register.PrintingConfig.FooterText,
                                IsShowVoidItemsOnReciept = business.Register.PrintingConfig.IsShowVoidItemsOnReciept
                            },
                            SecurityConfig = new CommonModel.Entities.Account.SecurityConfig()
                            {
                                EnableLogInByCard = business.Register.SecurityConfig.EnableLogInByCard,
                                EnableLogInByFingerPrint = business.Register.SecurityConfig.EnableLogInByFingerPrint,
                                EnableLogInByUsernamePassword = business.Register.SecurityConfig.EnableLogInByUsernamePassword,
                                ExpirePasswordsTime = business.Register.SecurityConfig.ExpirePasswordsTime,
                                IdleScreenLockTime = business.Register.SecurityConfig.IdleScreenLockTime
                            },
                            TenderScreenConfig = new CommonModel.Entities.Account.TenderScreenConfig()
                            {
                                EnableCashPayment = business.Register.TenderScreenConfig.EnableCashPayment,
                                EnableCheckPayment = business.Register.TenderScreenConfig.EnableCheckPayment,
                                EnableCreditCardPayment = business.Register.TenderScreenConfig.EnableCreditCardPayment,
                                EnableDebitCartPayment = business.Register.TenderScreenConfig.EnableDebitCartPayment,
                                EnableGiftCardPayment = business.Register.TenderScreenConfig.EnableGiftCardPayment,
                                EnableManualCCPayment = business.Register.TenderScreenConfig.EnableManualCCPayment,
                                EnableOfgliceCCPayment = business.Register.TenderScreenConfig.EnableOfgliceCCPayment
                            }
                        };
                        // The merchant id entry starts from the stored card-processing config.
                        MerchantIdEntry.Value = Register.CCProcessConfig.MerchantId;

                    }
        
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // This maps the printer type to the picker index: Default → 0, Bluetooth → 1,
                // Network → 2, Usb → 3. Any other value leaves the current selection unchanged.
                switch (Register.DefaultPrinter.PrinterType)
                {
                    // Default passes a literal 0, while the other cases cast PrinterTypeNew
                    // members. The picker index for those cases therefore comes from that enum's
                    // numeric values. The switch reads Register as it stands after the try block,
                    // which is the previously held form when no register record was loaded.
                    case PrinterType.Default:
                        SelectPrinterType(0);
                        break;
                    case PrinterType.Bluetooth:
                        SelectPrinterType((int)PrinterTypeNew.Bluetooth);
                        break;
                    case PrinterType.Network:
                        SelectPrinterType((int)PrinterTypeNew.Network);
                        break;
                    case PrinterType.Usb:
                        SelectPrinterType((int)PrinterTypeNew.USB);
                        break;
                }

                // The spinner is cleared only after the printer selection has been applied.
                IsSpinnerLoading = false;
                // Because this call sits in the finally block, the register list is requested on
                // every GetSettings call. That includes calls where no record was found or the
                // load threw.
                PerformAction(SettingPageActions.GetRegisters);
            }
        }

        #endregion

        #region Private Helpers

        /// <summary>
        /// Raises PropertyChanged for seven bound properties, so bindings re-read them after those
        /// objects have been replaced as a whole. Assigning a new object to a backing field raises
        /// nothing by itself. OldPassword and Password are included, although nothing in this
        /// method changes them.
        /// </summary>
        private void RaiseAllMembers()
        {
            OnPropertyChanged(nameof(TaxEntry));
            OnPropertyChanged(nameof(Location));
            OnPropertyChanged(nameof(Register));
            OnPropertyChanged(nameof(BusinessInfo));
            OnPropertyChanged(nameof(Business));
            OnPropertyChanged(nameof(OldPassword));
            OnPropertyChanged(nameof(Password));
        }

        #region Save Register

        /// <summary>
        /// Replaces the register's whole TenderScreenConfig with a new Realm object built from the
        /// form's tender flags, instead of updating the existing object field by field. It writes
        /// into BusinessInfo.Register, so GetSettings must have set BusinessInfo first, and the
        /// call belongs inside a Realm write transaction.
        /// </summary>
        private void SaveRegisterTenderConfig()
        {
            // All seven payment toggles are copied one to one. Any flag left out of this
            // initializer would fall back to the type's default value in the stored config.
            BusinessInfo.Register.TenderScreenConfig = new Models.RealmModels.TenderScreenConfig()
            {
                EnableCashPayment = Register.TenderScreenConfig.EnableCashPayment,
                EnableCheckPayment = Register.TenderScreenConfig.EnableCheckPayment,
                EnableCreditCardPayment = Register.TenderScreenConfig.EnableCreditCardPayment,
                EnableDebitCartPayment = Register.TenderScreenConfig.EnableDebitCartPayment,
                EnableGiftCardPayment = Register.TenderScreenConfig.EnableGiftCardPayment,
                EnableManualCCPayment = Register.TenderScreenConfig.EnableManualCCPayment,
                EnableOfgliceCCPayment = Register.TenderScreenConfig.EnableOfgliceCCPayment,
            };
        }

        /// <summary>
        /// Replaces the register's SecurityConfig with a new Realm object that holds the form's
        /// login options and its two time settings. The same preconditions apply as for the tender
        /// config: BusinessInfo must be loaded, and the write must be inside a transaction.
        /// </summary>
        private void SaveRegisterSecurityConfig()
        {
            // The three login switches and the two time values go across unchanged. No range check
            // is made on the time values here.
            BusinessInfo.Register.SecurityConfig = new Models.RealmModels.SecurityConfig()
            {
                EnableLogInByCard = Register.SecurityConfig.EnableLogInByCard,
                EnableLogInByFingerPrint = Register.SecurityConfig.EnableLogInByFingerPrint,
                EnableLogInByUsernamePassword = Register.SecurityConfig.EnableLogInByUsernamePassword,
                ExpirePasswordsTime = Register.SecurityConfig.ExpirePasswordsTime,
                IdleScreenLockTime = Register.SecurityConfig.IdleScreenLockTime
            };
        }

        /// <summary>
        /// Updates the existing BusinessInfo.Register in place with the form's scalar fields, and
        /// swaps its VTISetting and DefaultPrinter for new Realm objects. The config groups are not
        /// touched here, so a full register save also calls the separate SaveRegister*Config
        /// helpers.
        /// </summary>
        private void SaveRegisterInformation()
        {
            // The VTI setting is rebuilt from the form's Id, IpAddress and Port, not edited field
            // by field.
            BusinessInfo.Register.VTISetting = new Models.RealmModels.VTISetting()
            {
                Id = Register.VTISetting.Id,
                IpAddress = Register.VTISetting.IpAddress,
                Port = Register.VTISetting.Port,
            };
            BusinessInfo.Register.AddedBy = Register.AddedBy;
            BusinessInfo.Register.ApiKey = Register.ApiKey;
            BusinessInfo.Register.ApiSignature = Register.ApiSignature;
            BusinessInfo.Register.CashierMachine = Register.CashierMachine;
            BusinessInfo.Register.DefaultBarcode = Register.DefaultBarcode;
            BusinessInfo.Register.DefaultBiometric = Register.DefaultBiometric;
            BusinessInfo.Register.DefaultCreditCard = Register.DefaultCreditCard;
            // The default printer is rebuilt the same way. Its type travels only as
            // PrinterTypeKey, from which the PrinterType read in GetSettings is taken.
            BusinessInfo.Register.DefaultPrinter = new Models.RealmModels.PrinterInfo()
            {
                Id = Register.DefaultPrinter.Id,
                IpAddress = Register.DefaultPrinter.IpAddress,
                Port = Register.DefaultPrinter.Port,
                PrinterName = Register.DefaultPrinter.PrinterName,
                PrinterTypeKey = Register.DefaultPrinter.PrinterTypeKey,
            };
            BusinessInfo.Register.InstallLocation = Register.InstallLocation;
            BusinessInfo.Register.IsCurrentRegister = Register.IsCurrentRegister;
            BusinessInfo.Register.RegisterId = Register.RegisterId;
            // RegisterName is unwrapped from its ValidatableObject, so only the current text is
            // stored and the validation state stays in the form.
            BusinessInfo.Register.RegisterName = Register.RegisterName.Value;
            BusinessInfo.Register.RegisterNo = Register.RegisterNo;
            BusinessInfo.Register.UniqueIdentificationCode = Register.UniqueIdentificationCode;
            BusinessInfo.Register.UseCashDrawer = Register.UseCashDrawer;
        }

        /// <summary>
        /// Replaces the whole BusinessInfo.Register with a new Realm Register built from the
        /// AddEditRegister form. AddedBy comes from the logged-in user, not from the form. Fields
        /// left out of the initializer, such as RegisterId, RegisterNo, VTISetting and the config
        /// groups, start at the Register type's defaults. Any SaveRegister*Config call made before
        /// this one is therefore discarded, while calls made after it write into the new object.
        /// </summary>
        private void SaveAddEditRegisterInformation()
        {
            BusinessInfo.Register = new Models.RealmModels.Register()
            {
                AddedBy = GlobalVariables.Instance.User.Username,
                ApiKey = AddEditRegister.ApiKey,
                ApiSignature = AddEditRegister.ApiSignature,
                CashierMachine = AddEditRegister.CashierMachine,
                DefaultBarcode = AddEditRegister.DefaultBarcode,
                DefaultBiometric = AddEditRegister.DefaultBiometric,
                DefaultCreditCard = AddEditRegister.DefaultCreditCard,
                DefaultPrinter = new Models.RealmModels.PrinterInfo()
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
        }

        /// <summary>
        /// Replaces the register's PrintingConfig with a new Realm object. It holds the four
        /// printing toggles, the footer text and the flag for showing void items.
        /// </summary>
        private void SaveRegisterPrintingConfig()
        {
            BusinessInfo.Register.PrintingConfig = new Models.RealmModels.PrintingConfig()
            {
                EnableCashDropPrinting = Register.PrintingConfig.EnableCashDropPrinting,
                EnableElectricPaymentPrinting = Register.PrintingConfig.EnableElectricPaymentPrinting,
                EnablePayOutPrinting = Register.PrintingConfig.EnablePayOutPrinting,
                EnableRecieptPrinting = Register.PrintingConfig.EnableRecieptPrinting,
                FooterText = Register.PrintingConfig.FooterText,
                IsShowVoidItemsOnReciept = Register.PrintingConfig.IsShowVoidItemsOnReciept
            };
        }

        /// <summary>
        /// Replaces the register's CashHandlingConfig with a new Realm object taken from the form.
        /// This covers the discount permissions, the flat and percentage discount caps, the void
        /// limit and the maximum line price, all copied without bounds checks.
        /// </summary>
        private void SaveRegisterCashHandlingConfig()
        {
            BusinessInfo.Register.CashHandlingConfig = new Models.RealmModels.CashHandlingConfig()
            {
                AllowInvoiceDiscount = Register.CashHandlingConfig.AllowInvoiceDiscount,
                AllowItemDiscount = Register.CashHandlingConfig.AllowItemDiscount,
                CashVoidLimit = Register.CashHandlingConfig.CashVoidLimit,
                MaxDiscountFlat = Register.CashHandlingConfig.MaxDiscountFlat,
                MaxDiscountPer = Register.CashHandlingConfig.MaxDiscountPer,
                MaxLineItemPrice = Register.CashHandlingConfig.MaxLineItemPrice,
                OverrideItemDiscountIfInvoiceDiscount = Register.CashHandlingConfig.OverrideItemDiscountIfInvoiceDiscount
            };
        }

        /// <summary>
        /// Replaces the register's CashDropConfig with a new Realm object. It carries the warning
        /// flag, the threshold, the warning limit, the lock point and today's drawer total, exactly
        /// as entered in the form.
        /// </summary>
        private void SaveRegisterCashDropConfig()
        {
            BusinessInfo.Register.CashDropConfig = new Models.RealmModels.CashDropConfig()
            {
                UseCashDropWarningLimit = Register.CashDropConfig.UseCashDropWarningLimit,
                CashDropThreshhold = Register.CashDropConfig.CashDropThreshhold,
                CashDropWarningLimit = Register.CashDropConfig.CashDropWarningLimit,
                LockInvoiceCreationAt = Register.CashDropConfig.LockInvoiceCreationAt,
                TodayCashDrawerMoney = Register.CashDropConfig.TodayCashDrawerMoney
            };
        }

        /// <summary>
        /// Replaces the register's CashDrawerConfig with a new Realm object holding the use-drawer
        /// switch and the three open-on-event flags.
        /// </summary>
        private void SaveRegisterCashDrawerConfig()
        {
            BusinessInfo.Register.CashDrawerConfig = new Models.RealmModels.CashDrawerConfig()
            {
                OpenCashDrawerCashDrop = Register.CashDrawerConfig.OpenCashDrawerCashDrop,
                OpenCashDrawerOnCashTransaction = Register.CashDrawerConfig.OpenCashDrawerOnCashTransaction,
                OpenCashDrawerOnPayOut = Register.CashDrawerConfig.OpenCashDrawerOnPayOut,
                UseCashDrawer = Register.CashDrawerConfig.UseCashDrawer
            };
        }

        #endregion Save Register
        #endregion
        #region Commands

        /// <summary>
        /// Switches the settings page to the tab given by a NavButton's CommandParam, from 0 to 12.
        /// For example, CommandParam 5 calls SelectTab(5, isLoadingMainTab: false) and
        /// ChangeTabColor(3, 6), sets only Tab6 in _tabs and sends "InvLazyView6". The method is
        /// async void but awaits nothing, so it runs to the end before returning to the caller.
        /// </summary>
        public async void NavigateCommand(object p)
        {
            // IsBusy guards against overlapping calls. A call that arrives while another is
            // running returns at once, and it leaves IsBusy as it is because it never set it.
            if (IsBusy)
                return;

            try
            {
                IsBusy = true;

                // A parameter that is not a NavButton, or a CommandParam outside 0 to 12, changes
                // nothing. The finally block still clears IsBusy and raises Tabs.
                if (p is NavButton btn)
                {

                    // Each case sets exactly one of the thirteen Tabs flags: CommandParam n turns
                    // on Tab(n+1). The whole Tabs object is replaced instead of a single flag
                    // being changed.
                    switch (btn.CommandParam)
                    {
                        // Tab index 0 is the only case that sends no message, and it uses
                        // SelectTab's defaults.
                        case 0:
                            SelectTab(0);
                            _tabs = new Tabs
                            {
                                Tab1 = true,
                                Tab2 = false,
                                Tab3 = false,
                                Tab4 = false,
                                Tab5 = false,
                                Tab6 = false,
                                Tab7 = false,
                                Tab8 = false,
                                Tab9 = false,
                                Tab10 = false,
                                Tab11 = false,
                                Tab12 = false,
                                Tab13 = false,
                            };
                            break;
                        case 1:
                            SelectTab(1);
                            _tabs = new Tabs
                            {
                                Tab1 = false,
                                Tab2 = true,
                                Tab3 = false,
                                Tab4 = false,
                                Tab5 = false,
                                Tab6 = false,
                                Tab7 = false,
                                Tab8 = false,
                                Tab9 = false,
                                Tab10 = false,
                                Tab11 = false,
                                Tab12 = false,
                                Tab13 = false,
                            };
                            // The message is sent with SettingViewModel as the sender type. A
                            // subscriber receives it only if it subscribes with this same sender
                            // type and the exact message string.
                            MessagingCenter.Send(this, "InvLazyView2");
                            break;
                        case 2:
                            SelectTab(2);
                            _tabs = new Tabs
                            {
                                Tab1 = false,
                                Tab2 = false,
                                Tab3 = true,
                                Tab4 = false,
                                Tab5 = false,
                                Tab6 = false,
                                Tab7 = false,
                                Tab8 = false,
                                Tab9 = false,
                                Tab10 = false,
                                Tab11 = false,
                                Tab12 = false,
                                Tab13 = false,
                            };
                            MessagingCenter.Send(this, "InvLazyView3");
                            break;
                        case 3:
                            // Cases 3 through 10 pass isLoadingMainTab: false and then call
                            // ChangeTabColor(3, n+1). For this case, index 3 gives
                            // ChangeTabColor(3, 4).
                            SelectTab(3, isLoadingMainTab: false);
                            ChangeTabColor(3, 4);
                            _tabs = new Tabs
                            {
                                Tab1 = false,
                                Tab2 = false,
                                Tab3 = false,
                                Tab4 = true,
                                Tab5 = false,
                                Tab6 = false,
                                Tab7 = false,
                                Tab8 = false,
                                Tab9 = false,
                                Tab10 = false,
                                Tab11 = false,
                                Tab12 = false,
                                Tab13 = false,
                            };
                            MessagingCenter.Send(this, "InvLazyView4");
                            break;
                        case 4:
                            SelectTab(4, isLoadingMainTab: false);
                            ChangeTabColor(3, 5);
                            _tabs = new Tabs
                            {
                                Tab1 = false,
                                Tab2 = false,
                                Tab3 = false,
                                Tab4 = false,
                                Tab5 = true,
                                Tab6 = false,
                                Tab7 = false,
                                Tab8 = false,
                                Tab9 = false,
                                Tab10 = false,
                                Tab11 = false,
                                Tab12 = false,
                                Tab13 = false,
                            };
                            MessagingCenter.Send(this, "InvLazyView5");
                            break;
                        case 5:
                            SelectTab(5, isLoadingMainTab: false);
                            ChangeTabColor(3, 6);
                            _tabs = new Tabs
                            {
                                Tab1 = false,
                                Tab2 = false,
                                Tab3 = false,
                                Tab4 = false,
                                Tab5 = false,
                                Tab6 = true,
                                Tab7 = false,
                                Tab8 = false,
                                Tab9 = false,
                                Tab10 = false,
                                Tab11 = false,
                                Tab12 = false,
                                Tab13 = false,
                            };
                            MessagingCenter.Send(this, "InvLazyView6");
                            break;
                        case 6:
                            SelectTab(6, isLoadingMainTab: false);
                            ChangeTabColor(3, 7);
                            _tabs = new Tabs
                            {
                                Tab1 = false,
                                Tab2 = false,
                                Tab3 = false,
                                Tab4 = false,
                                Tab5 = false,
                                Tab6 = false,
                                Tab7 = true,
                                Tab8 = false,
                                Tab9 = false,
                                Tab10 = false,
                                Tab11 = false,
                                Tab12 = false,
                                Tab13 = false,
                            };
                            MessagingCenter.Send(this, "InvLazyView7");
                            break;
                        case 7:
                            SelectTab(7, isLoadingMainTab: false);
                            ChangeTabColor(3, 8);
                            _tabs = new Tabs
                            {
                                Tab1 = false,
                                Tab2 = false,
                                Tab3 = false,
                                Tab4 = false,
                                Tab5 = false,
                                Tab6 = false,
                                Tab7 = false,
                                Tab8 = true,
                                Tab9 = false,
                                Tab10 = false,
                                Tab11 = false,
                                Tab12 = false,
                                Tab13 = false,
                            };
                            MessagingCenter.Send(this, "InvLazyView8");
                            break;
                        case 8:
                            SelectTab(8, isLoadingMainTab: false);
                            ChangeTabColor(3, 9);
                            _tabs = new Tabs
                            {
                                Tab1 = false,
                                Tab2 = false,
                                Tab3 = false,
                                Tab4 = false,
                                Tab5 = false,
                                Tab6 = false,
                                Tab7 = false,
                                Tab8 = false,
                                Tab9 = true,
                                Tab10 = false,
                                Tab11 = false,
                                Tab12 = false,
                                Tab13 = false,
                            };
                            MessagingCenter.Send(this, "InvLazyView9");
                            break;
                        case 9:
                            SelectTab(9, isLoadingMainTab: false);
                            ChangeTabColor(3, 10);
                            _tabs = new Tabs
                            {
                                Tab1 = false,
                                Tab2 = false,
                                Tab3 = false,
                                Tab4 = false,
                                Tab5 = false,
                                Tab6 = false,
                                Tab7 = false,
                                Tab8 = false,
                                Tab9 = false,
                                Tab10 = true,
                                Tab11 = false,
                                Tab12 = false,
                                Tab13 = false,
                            };
                            MessagingCenter.Send(this, "InvLazyView10");
                            break;
                        case 10:
                            SelectTab(10, isLoadingMainTab: false);
                            ChangeTabColor(3, 11);
                            _tabs = new Tabs
                            {
                                Tab1 = false,
                                Tab2 = false,
                                Tab3 = false,
                                Tab4 = false,
                                Tab5 = false,
                                Tab6 = false,
                                Tab7 = false,
                                Tab8 = false,
                                Tab9 = false,
                                Tab10 = false,
                                Tab11 = true,
                                Tab12 = false,
                                Tab13 = false,
                            };
                            MessagingCenter.Send(this, "InvLazyView11");
                            break;
                        case 11:
                            // Cases 11 and 12 call SelectTab with a subCat of n+1, which is 12
                            // here, and they make no ChangeTabColor call.
                            SelectTab(11, subCat: 12);
                            _tabs = new Tabs
                            {
                                Tab1 = false,
                                Tab2 = false,
                                Tab3 = false,
                                Tab4 = false,
                                Tab5 = false,
                                Tab6 = false,
                                Tab7 = false,
                                Tab8 = false,
                                Tab9 = false,
                                Tab10 = false,
                                Tab11 = false,
                                Tab12 = true,
                                Tab13 = false,
                            };
                            MessagingCenter.Send(this, "InvLazyView12");
                            break;
                        case 12:
                            SelectTab(12, subCat: 13);
                            _tabs = new Tabs
                            {
                                Tab1 = false,
                                Tab2 = false,
                                Tab3 = false,
                                Tab4 = false,
                                Tab5 = false,
                                Tab6 = false,
                                Tab7 = false,
                                Tab8 = false,
                                Tab9 = false,
                                Tab10 = false,
                                Tab11 = false,
                                Tab12 = false,
                                Tab13 = true,
                            };
                            MessagingCenter.Send(this, "InvLazyView13");
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions during navigation are logged here, unlike the silent catch in
                // GetSettings, and execution continues into the finally block.
                LogException(ex);
            }
            finally
            {
                // Clearing IsBusy in the finally block means a failed navigation does not leave
                // later taps blocked.
                IsBusy = false;
                // _tabs is assigned as a field, which raises no notification by itself. Tabs is
                // therefore raised once here, after the new flags are in place.
                OnPropertyChanged(nameof(Tabs));
            }
        }
        #endregion
    }
}
