using CommonModel.Entities.Account;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities.Validators;
using Realms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using POSCrossApp.Views.Pages;
using POSCrossApp.Enums;
using LocationSetup = POSCrossApp.Models.RealmModels.LocationSetup;
using Language = POSCrossApp.Models.RealmModels.Language;
using CashDrawerConfig = CommonModel.Entities.Account.CashDrawerConfig;
using CashDropConfig = CommonModel.Entities.Account.CashDropConfig;
using CashHandlingConfig = CommonModel.Entities.Account.CashHandlingConfig;
using PrintingConfig = CommonModel.Entities.Account.PrintingConfig;
using SecurityConfig = CommonModel.Entities.Account.SecurityConfig;
using TenderScreenConfig = CommonModel.Entities.Account.TenderScreenConfig;
using PrinterInfo = CommonModel.Entities.Account.PrinterInfo;
using System.Diagnostics;
using Xamarin.Essentials;
using POSCrossApp.Utilities;

namespace POSCrossApp.ViewModels
{
    public partial class BusinessSetupViewModel : CrudVMBase
    {
        /// <summary>
        /// Colours the step strip for a move to tab. Forward, the current step is highlighted, the
        /// step before it is marked done with the done icon, and the current step's second colour
        /// is reset to grey. Back, the left step gets its own icon back and both colours return to
        /// grey. Every Index looked up here must exist in Steps, or FirstOrDefault returns null and
        /// the assignment throws.
        /// </summary>
        private void SetSelectedTab(int tab, bool isNext = true)
        {
            if (isNext)
            {
                // Tab 10 stands for the electronic tender step, which has Index 8. Its predecessor
                // is taken as Index 7, not tab - 1, so the usual tab - 1 arithmetic is not used
                // for it.
                if (tab == 10)
                {
                    Steps.Where(x => x.Index == 8).FirstOrDefault().BackgroundColor = PrimaryColor;
                    Steps.Where(x => x.Index == 7).FirstOrDefault().BackgroundColor1 = PrimaryColor;
                    Steps.Where(x => x.Index == 7).FirstOrDefault().Icon = "\uDB81\uDDE0";
                    Steps.Where(x => x.Index == 8).FirstOrDefault().BackgroundColor1 = Color.LightGray;
                }
                else
                {
                    // With tab == 1, this lights Index 1 and marks Index 0 done. A call with tab
                    // == 0 would look for Index -1, which never exists.
                    Steps.Where(x => x.Index == tab).FirstOrDefault().BackgroundColor = PrimaryColor;
                    Steps.Where(x => x.Index == tab - 1).FirstOrDefault().BackgroundColor1 = PrimaryColor;
                    Steps.Where(x => x.Index == tab - 1).FirstOrDefault().Icon = "\uDB81\uDDE0";
                    Steps.Where(x => x.Index == tab).FirstOrDefault().BackgroundColor1 = Color.LightGray;
                }
            }
            else
            {
                // Each case restores the icon that ResetValues gave to Index tab - 1, undoing the
                // done icon set on the forward move. Keep these values in step with ResetValues
                // and AddElectronicTenderStep.
                switch (tab)
                {
                    case 1:
                        Steps.Where(x => x.Index == tab - 1).FirstOrDefault().Icon = "\uDB83\uDCA1";
                        break;
                    case 2:
                        Steps.Where(x => x.Index == tab - 1).FirstOrDefault().Icon = "\uDB83\uDCA3";
                        break;
                    case 3:
                        Steps.Where(x => x.Index == tab - 1).FirstOrDefault().Icon = "\uDB83\uDCA5";
                        break;
                    case 4:
                        Steps.Where(x => x.Index == tab - 1).FirstOrDefault().Icon = "\uDB83\uDCA7";
                        break;
                    case 5:
                        Steps.Where(x => x.Index == tab - 1).FirstOrDefault().Icon = "\uDB83\uDCA9";
                        break;
                    case 6:
                        Steps.Where(x => x.Index == tab - 1).FirstOrDefault().Icon = "\uDB83\uDCAB";
                        break;
                    case 7:
                        Steps.Where(x => x.Index == tab - 1).FirstOrDefault().Icon = "\uDB83\uDCAD";
                        break;
                    case 8:
                        Steps.Where(x => x.Index == tab - 1).FirstOrDefault().Icon = "\uDB83\uDCAF";
                        break;
                    // Tab 10 restores the icon of Index 7 in place of the usual tab - 1 rule.
                    case 10:
                        Steps.Where(x => x.Index == 7).FirstOrDefault().Icon = "\uDB83\uDCB1";
                        break;
                }

                if (tab == 10)
                {
                    Steps.Where(x => x.Index == 8).FirstOrDefault().BackgroundColor = Color.LightGray;
                    Steps.Where(x => x.Index == 7).FirstOrDefault().BackgroundColor1 = Color.LightGray;

                }
                else
                {
                    Steps.Where(x => x.Index == tab).FirstOrDefault().BackgroundColor = Color.LightGray;
                    Steps.Where(x => x.Index == tab - 1).FirstOrDefault().BackgroundColor1 = Color.LightGray;
                }
            }
            // The step objects are changed in place and the collection itself is not replaced, so
            // the view needs this explicit notice to redraw.
            OnPropertyChanged(nameof(Steps));
        }
        /// <summary>
        /// Loads one location from the server and shows the add/edit popup. If the popup was not
        /// cancelled, it copies the server data into the form and into the locally stored business.
        /// The popup returns -1 on cancel. A null result skips refilling the form but still syncs
        /// the stored copy. Every failure is swallowed, so the page stays as it was.
        /// </summary>
        private async void OpenLocationEdit(object p)
        {
            try
            {
                var LocationSetupDetails = await DependencyService.Get<IUserService>().GetLocation(BusinessSetup.Business.BusinessName, Location.Id, _cancellationTokenSource.Token);
                if (LocationSetupDetails != null)
                {
                    // An unauthorized reply ends the session instead of showing an error.
                    if (LocationSetupDetails.Item2.ResponseCode == ResponseCode.UnAuthorized)
                    {
                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                        return;
                    }

                    if (LocationSetupDetails.Item2.ResponseCode == ResponseCode.Success)
                    {
                        var res = LocationSetupDetails.Item1;
                        var response = await DependencyService.Get<INavigationService>().NavigateToPopUpModal<int?>(new AddEditLocationPage());
                        if (response != -1)
                        {
                            if (response != null)
                            {
                                LocationEntry = new ValidatableObject<string>();
                                AddLocationValidations();
                                AddEditLocation = new LocationForm();
                                AddEditLocation.Title = res.Title ?? "";
                                AddEditLocation.LocationName.Value = res.LocationName ?? "";
                                AddEditLocation.LocationCode.Value = res.LocationCode ?? "";
                                AddEditLocation.Zip.Value = res.Zip ?? "";
                                // The phone is formatted for display only. The stored copy further
                                // down keeps the raw server value.
                                AddEditLocation.Phone.Value = CommonHelpers.PhoneNumberFormat(res.PhoneNumber) ?? "";
                                AddEditLocation.Address.Value = res.Address ?? "";
                                AddEditLocation.City.Value = res.City ?? "";
                                AddEditLocation.State.Value = res.State ?? "";
                                AddEditLocation.Country.Value = res.Country ?? "";
                                AddEditLocation.UIC.Value = res.UniqueIdentificationCode ?? "";
                                AddEditLocation.Id = res.Id;

                                // Null if no language is flagged as default. The copied list below
                                // does not carry the IsDefault flag.
                                AddEditLocation.DefaultLanguage = res.Languages.Where(x => x.IsDefault).FirstOrDefault();
                                AddEditLocation.Languages = new List<CommonModel.Entities.Account.Language>();
                                foreach (var item in res.Languages)
                                {
                                    AddEditLocation.Languages.Add(new CommonModel.Entities.Account.Language { Id = item.Id, Title = item.Title });
                                }

                                AddEditLocation.Registers = new List<CommonModel.Entities.Account.Register>();
                                foreach (var item in res.Registers)
                                {
                                    // Each register is deep-copied into new objects, so edits in
                                    // the form do not touch the server response. VTISetting and
                                    // DefaultPrinter must be non-null on every register, or this
                                    // throws into the outer catch.
                                    AddEditLocation.Registers.Add(new CommonModel.Entities.Account.Register
                                    {
                                        VTISetting = new CommonModel.Entities.Account.VTISetting
                                        {
                                            Id = item.VTISetting.Id,
                                            IpAddress = item.VTISetting.IpAddress,
                                            Port = item.VTISetting.Port
                                        },
                                        AddedBy = item.AddedBy,
                                        ApiKey = item.ApiKey,
                                        ApiSignature = item.ApiSignature,
                                        CashierMachine = item.CashierMachine,
                                        DefaultBarcode = item.DefaultBarcode,
                                        DefaultBiometric = item.DefaultBiometric,
                                        DefaultCreditCard = item.DefaultCreditCard,
                                        DefaultPrinter = new PrinterInfo
                                        {
                                            Id = item.DefaultPrinter.Id,
                                            IpAddress = item.DefaultPrinter.IpAddress,
                                            Port = item.DefaultPrinter.Port,
                                            PrinterName = item.DefaultPrinter.PrinterName,
                                            PrinterTypeKey = item.DefaultPrinter.PrinterTypeKey
                                        },
                                        InstallLocation = item.InstallLocation,
                                        IsCurrentRegister = item.IsCurrentRegister,
                                        RegisterName = item.RegisterName,
                                        UniqueIdentificationCode = item.UniqueIdentificationCode,
                                        UseCashDrawer = item.UseCashDrawer
                                    });
                                }

                                OnPropertyChanged(nameof(AddEditLocation));
                            }

                            try
                            {
                                var user = _realmDb.All<Models.RealmModels.User>().FirstOrDefault();
                                // The stored copy is only updated when the logged-in user is the
                                // owner of the first business entry. The names are compared
                                // without regard to case via ToLower, so "Admin" matches "admin".
                                if (user.BusinessSetup.Any())
                                {
                                    if (user.UserName.ToLower() == user.BusinessSetup.First().UserName.ToLower())
                                    {
                                        BusinessInfo businessInfoRealm = BusinessSetup;

                                        if (businessInfoRealm != null)
                                        {
                                            if (businessInfoRealm.Location != null)
                                            {
                                                var location = businessInfoRealm.Location;
                                                location.LocationName = res.LocationName ?? "";
                                                location.LocationCode = res.LocationCode ?? "";
                                                location.Zip = res.Zip ?? "";
                                                location.PhoneNumber = res.PhoneNumber ?? "";
                                                location.Address = res.Address ?? "";
                                                location.City = res.City ?? "";
                                                location.State = res.State ?? "";
                                                location.Country = res.Country ?? "";
                                                location.UniqueIdentificationCode = res.UniqueIdentificationCode ?? "";
                                                location.Id = res.Id;
                                            }
                                            OnPropertyChanged(nameof(BusinessSetup));
                                        }

                                        // This saves the profile record. The location fields above
                                        // are changed on the bound BusinessSetup object.
                                        _realmDb.Write(() => _realmDb.Add(user, true));
                                    }
                                }
                            }
                            catch (Exception)
                            { }
                        }

                    }
                    else
                    {
                        try
                        {
                            await DependencyService.Get<IErrorReportingService>().GetError(LocationSetupDetails.Item2);
                        }
                        catch (Exception) { }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Single entry point for the wizard buttons. async void, so any exception that escapes
        /// would be lost. The outer catch swallows everything, and a failed step simply leaves
        /// SelectedTab where it was.
        /// </summary>
        public async void PerformAction(BusinessSetupPageActions actions)
        {
            try
            {

                switch (actions)
                {
                    case BusinessSetupPageActions.Next:
                        switch (SelectedTab)
                        {
                            case 0:
                                var res = await DependencyService.Get<IOnboardingService>().ValidateBusinessId(BusinessEntry.Value, _cancellationTokenSource.Token);

                                // When the server does not confirm the business, the wizard state
                                // is cleared. Nothing from an earlier attempt can then be saved
                                // under the new name.
                                if (!res.Item1)
                                {
                                    BusinessSetup = new BusinessInfo
                                    {

                                        Business = new Models.RealmModels.BusinessSetup
                                        {

                                        },
                                        Location = new LocationSetup
                                        {

                                        },
                                        Register = new Models.RealmModels.Register()
                                        {

                                        }
                                    };
                                }

                                // Both the response code and the validation flag must hold. A
                                // successful call that reports an unknown business falls through
                                // to the error report below.
                                if (res.Item2.ResponseCode == ResponseCode.Success && res.Item1)
                                {
                                    // Blank server strings are stored as "" rather than null so
                                    // the stored fields always hold a value. FirstName, LastName
                                    // and Password are copied as they come. The C-prefixed fields
                                    // reuse the business address, city, phone and state values.
                                    BusinessSetup = new BusinessInfo()
                                    {
                                        Business = new Models.RealmModels.BusinessSetup
                                        {
                                            BusinessName = BusinessEntry.Value,
                                            FirstName = res.Item3.FullName,
                                            LastName = res.Item3.LastName,
                                            Address = string.IsNullOrWhiteSpace(res.Item3.Address) ? "" : res.Item3.Address,
                                            UserName = string.IsNullOrWhiteSpace(res.Item3.UserName) ? "" : res.Item3.UserName,
                                            Password = res.Item3.Password,
                                            Email = string.IsNullOrWhiteSpace(res.Item3.Email) ? "" : res.Item3.Email,
                                            IndustryId = string.IsNullOrWhiteSpace(res.Item3.IndustryId) ? "" : res.Item3.IndustryId,
                                            PhoneNo = string.IsNullOrWhiteSpace(res.Item3.PhoneNo) ? "" : res.Item3.PhoneNo,
                                            UniqueIdentificationCode = string.IsNullOrWhiteSpace(res.Item3.UniqueIdentificationCode) ? "" : res.Item3.UniqueIdentificationCode,
                                            City = string.IsNullOrWhiteSpace(res.Item3.City) ? "" : res.Item3.City,
                                            State = string.IsNullOrWhiteSpace(res.Item3.State) ? "" : res.Item3.State,
                                            Zipcode = string.IsNullOrWhiteSpace(res.Item3.Zipcode) ? "" : res.Item3.Zipcode,
                                            AutoAssignClerk = res.Item3.IsAutoAssign,
                                            BusinessAddress = string.IsNullOrWhiteSpace(res.Item3.BusinessAddress) ? "" : res.Item3.BusinessAddress,
                                            BusinessCity = string.IsNullOrWhiteSpace(res.Item3.BusinessCity) ? "" : res.Item3.BusinessCity,
                                            BusinessAddress2 = string.IsNullOrWhiteSpace(res.Item3.BusinessAddress2) ? "" : res.Item3.BusinessAddress2,
                                            BusinessDLNumber = string.IsNullOrWhiteSpace(res.Item3.BusinessDLNumber) ? "" : res.Item3.BusinessDLNumber,
                                            BusinessDisplayName = string.IsNullOrWhiteSpace(res.Item3.BusinessDisplayName) ? "" : res.Item3.BusinessDisplayName,
                                            CAddress = string.IsNullOrWhiteSpace(res.Item3.BusinessAddress) ? "" : res.Item3.BusinessAddress,
                                            CCity = string.IsNullOrWhiteSpace(res.Item3.BusinessCity) ? "" : res.Item3.BusinessCity,
                                            CFirstName = string.IsNullOrWhiteSpace(res.Item3.BusinessFirstName) ? "" : res.Item3.BusinessFirstName,
                                            CPhone = string.IsNullOrWhiteSpace(res.Item3.BusinessPhone) ? "" : res.Item3.BusinessPhone,
                                            CState = string.IsNullOrWhiteSpace(res.Item3.BusinessState) ? "" : res.Item3.BusinessState,
                                            Id = res.Item3.Id,
                                            IsUnderAgeRestriction = res.Item3.IsUnderAgeRestriction,
                                            IsUnderAgeRestriction30 = res.Item3.IsUnderAgeRestriction30,
                                            LastName2 = string.IsNullOrWhiteSpace(res.Item3.LastName2) ? "" : res.Item3.LastName2
                                        }
                                    };

                                    // The physical address of the first network interface that is
                                    // up serves as the device code. With no interface up this is
                                    // null, which becomes "" below.
                                    var mAC = NetworkInterface.GetAllNetworkInterfaces()
                                        .Where(nic => nic.OperationalStatus == OperationalStatus.Up)
                                        .Select(nic => nic.GetPhysicalAddress().ToString())
                                        .FirstOrDefault();

                                    BusinessSetup.UniqueIdentificationCode = string.IsNullOrWhiteSpace(mAC) ? "" : mAC;
                                    // Add with update true writes over an existing object that has
                                    // the same primary key instead of throwing on the duplicate.
                                    _realmDb.Write(() =>
                                    {
                                        _realmDb.Add(BusinessSetup, true);
                                    });

                                }
                                else
                                {
                                    try
                                    {
                                        await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                                    }
                                    catch (Exception) { }
                                }
                                break;

                            // Step 1 does not advance the tab itself. Any advance comes from the
                            // navigation or picker started inside GetLocations.
                            case 1:
                                await GetLocations();

                                break;
                            case 2:
                                // Matches on the name typed in the entry. If nothing matches, the
                                // wizard still advances, with BusinessSetup.Location left as it
                                // was.
                                var location = Locations.Where(x => x.LocationName == LocationEntry.Value).FirstOrDefault();
                                if (location != null)
                                {
                                    // Appends the registers of the chosen location to the form.
                                    // AddEditLocation and its Registers and Languages lists must
                                    // already exist here.
                                    location.Registers.ToList().ForEach(item =>
                                    {
                                        AddEditLocation.Registers.Add(new CommonModel.Entities.Account.Register
                                        {
                                            VTISetting = new CommonModel.Entities.Account.VTISetting
                                            {
                                                Id = item.VTISetting.Id,
                                                IpAddress = item.VTISetting.IpAddress,
                                                Port = item.VTISetting.Port
                                            },
                                            AddedBy = item.AddedBy,
                                            ApiKey = item.ApiKey,
                                            ApiSignature = item.ApiSignature,
                                            CashierMachine = item.CashierMachine,
                                            DefaultBarcode = item.DefaultBarcode,
                                            DefaultBiometric = item.DefaultBiometric,
                                            DefaultCreditCard = item.DefaultCreditCard,
                                            DefaultPrinter = new PrinterInfo
                                            {
                                                Id = item.DefaultPrinter.Id,
                                                IpAddress = item.DefaultPrinter.IpAddress,
                                                Port = item.DefaultPrinter.Port,
                                                PrinterName = item.DefaultPrinter.PrinterName,
                                                PrinterTypeKey = item.DefaultPrinter.PrinterTypeKey
                                            },
                                            InstallLocation = item.InstallLocation,
                                            IsCurrentRegister = item.IsCurrentRegister,
                                            RegisterName = item.RegisterName,
                                            UniqueIdentificationCode = item.UniqueIdentificationCode,
                                            UseCashDrawer = item.UseCashDrawer
                                        });
                                    });

                                    location.Languages.ToList().ForEach(item =>
                                    {
                                        AddEditLocation.Languages.Add(new CommonModel.Entities.Account.Language
                                        {
                                            Id = item.Id,
                                            Title = item.Title
                                        });
                                    });

                                    // The location object from the list is assigned itself, not a
                                    // copy.
                                    BusinessSetup.Location = location;
                                }
                                SelectedTab += 1;
                                SetSelectedTab(SelectedTab);
                                break;

                            case 3:
                                if (Register != null)
                                {
                                    Register.RegisterName = RegisterEntry.Value;
                                }
                                else
                                {
                                    // Created on demand so later steps can read
                                    // Register.VTIDevice. Step 6 depends on this object.
                                    Register = new CommonModel.Entities.Account.Register
                                    {
                                        RegisterName = RegisterEntry.Value

                                    };
                                }

                                if (BusinessSetup.Register == null)
                                {
                                    // The printer key encodes the connection type: 3 for USB, 2
                                    // for Bluetooth, 1 otherwise. USB wins if both flags are set.
                                    // With IsUSB false and IsBluetooth true the key is 2.
                                    BusinessSetup.Register = new Models.RealmModels.Register
                                    {
                                        RegisterName = RegisterEntry.Value,
                                        UseCashDrawer = false,

                                        DefaultPrinter = new Models.RealmModels.DefaultPrinter
                                        {
                                            PrinterName = string.IsNullOrWhiteSpace(AddEditRegister.Title) ? "" : AddEditRegister.Title,
                                            PrinterTypeKey = IsUSB ? 3 : IsBluetooth ? 2 : 1,
                                            IpAddress = string.IsNullOrWhiteSpace(AddEditRegister.Ip.Value) ? "" : AddEditRegister.Ip.Value,
                                            Port = string.IsNullOrWhiteSpace(AddEditRegister.Port.Value) ? "" : AddEditRegister.Port.Value
                                        }
                                    };
                                }
                                else
                                {
                                    // An existing register keeps its printer and card terminal
                                    // settings. Only the name changes.
                                    BusinessSetup.Register.RegisterName = RegisterEntry.Value;
                                }

                                SelectedTab += 1;
                                SetSelectedTab(SelectedTab);
                                break;
                            case 4:
                                SelectedTab += 1;
                                SetSelectedTab(SelectedTab);
                                break;
                            // Assumes step 3 has already created BusinessSetup.Register. Unlike
                            // step 3, blank printer fields are copied as they are, not turned into
                            // "".
                            case 5:
                                if (BusinessSetup.Register.DefaultPrinter == null)
                                {
                                    BusinessSetup.Register.DefaultPrinter = new DefaultPrinter
                                    {
                                        PrinterName = AddEditRegister.Title,
                                        PrinterTypeKey = IsUSB ? 3 : IsBluetooth ? 2 : 1,
                                        IpAddress = AddEditRegister.Ip.Value,
                                        Port = AddEditRegister.Port.Value
                                    };
                                }
                                else
                                {
                                    BusinessSetup.Register.DefaultPrinter.PrinterName = AddEditRegister.Title;
                                    // Same key rule as step 3: 3 USB, 2 Bluetooth, 1 network.
                                    BusinessSetup.Register.DefaultPrinter.PrinterTypeKey = IsUSB ? 3 : IsBluetooth ? 2 : 1;
                                    BusinessSetup.Register.DefaultPrinter.IpAddress = AddEditRegister.Ip.Value;
                                    BusinessSetup.Register.DefaultPrinter.Port = AddEditRegister.Port.Value;
                                }
                                SelectedTab += 1;
                                SetSelectedTab(SelectedTab);
                                break;
                            // The final save step. It reads Register.VTIDevice, which step 3
                            // guarantees Register exists for.
                            case 6:
                                if (BusinessSetup.Register.VTISetting == null)
                                {
                                    BusinessSetup.Register.VTISetting = new Models.RealmModels.VTISetting
                                    {
                                        IpAddress = string.IsNullOrWhiteSpace(Register.VTIDevice.IpAddress) ? "" : Register.VTIDevice.IpAddress,
                                        Port = string.IsNullOrWhiteSpace(Register.VTIDevice.Port) ? "" : Register.VTIDevice.Port
                                    };
                                }
                                else
                                {
                                    BusinessSetup.Register.VTISetting.IpAddress = Register.VTIDevice.IpAddress;
                                    BusinessSetup.Register.VTISetting.Port = Register.VTIDevice.Port;
                                }

                                // SelectedTab moves before the write, but SetSelectedTab only runs
                                // after it. The strip is only recoloured once the transaction has
                                // returned without throwing.
                                SelectedTab += 1;

                                BusinessSetup.Location.ExcludeTax = TaxEntry.Value;

                                _realmDb.Write(() =>
                                {
                                    // When server locations were loaded, the business is stored on
                                    // its own and every stored BusinessInfo is deleted before the
                                    // new one is added. This leaves exactly one BusinessInfo. Keep
                                    // the remove ahead of the add.
                                    if (Locations.Any())
                                    {
                                        _realmDb.Add(BusinessSetup.Business);
                                        _realmDb.Remove(_realmDb.All<BusinessInfo>());
                                    }
                                    _realmDb.Add(BusinessSetup, true);
                                    // Runs inside the same transaction, so the logout flag and the
                                    // setup either both persist or neither does. IsLoggedOut true
                                    // sends the user through login again.
                                    var user = _realmDb.All<Models.RealmModels.User>().FirstOrDefault();
                                    if (user != null)
                                    {
                                        user.IsLoggedOut = true;
                                        user.LastLoginDate = DateTime.Now.ToString();
                                        _realmDb.Add(user, true);
                                    }
                                });
                                SetSelectedTab(SelectedTab);
                                break;
                        }
                        break;
                    // Opens the register popup and, unless it was cancelled (-1), builds the new
                    // location from the form. The lists are created first because the stored
                    // object may come without them.
                    case BusinessSetupPageActions.AddLocation:
                        if (BusinessSetup.Location.Registers == null)
                        {
                            BusinessSetup.Location.Registers = new List<Models.RealmModels.Register>();
                        }
                        if (BusinessSetup.Location.Languages == null)
                        {
                            BusinessSetup.Location.Languages = new List<Models.RealmModels.Language>();
                        }

                        var registerResponse = await DependencyService.Get<INavigationService>().NavigateAddEditLocationPage<int>(new AddEditRegisterPage());

                        if (registerResponse != -1)
                        {
                            // A location name that is already in the server list is refused with
                            // an alert. The comparison is exact and case-sensitive.
                            if (!Locations.Where(x => x.LocationName == LocationEntry.Value).Select(x => x).Any())
                            {
                                // Requires AddEditLocation.DefaultLanguage to be set. A null
                                // default throws into the outer catch before anything is added.
                                BusinessSetup.Location.Languages.Add(new Models.RealmModels.Language
                                {
                                    Id = AddEditLocation.DefaultLanguage.Id,
                                    Title = AddEditLocation.DefaultLanguage.Title
                                });

                                AddEditLocation.Registers.ToList().ForEach(item =>
                                {
                                    // The copies of the settings and printer get no Id, so the
                                    // stored objects are new rather than linked to the server
                                    // records.
                                    BusinessSetup.Location.Registers.Add(new Models.RealmModels.Register
                                    {
                                        VTISetting = new Models.RealmModels.VTISetting
                                        {
                                            IpAddress = item.VTISetting.IpAddress,
                                            Port = item.VTISetting.Port
                                        },
                                        AddedBy = item.AddedBy,
                                        ApiKey = item.ApiKey,
                                        ApiSignature = item.ApiSignature,
                                        CashierMachine = item.CashierMachine,
                                        DefaultBarcode = item.DefaultBarcode,
                                        DefaultBiometric = item.DefaultBiometric,
                                        DefaultCreditCard = item.DefaultCreditCard,
                                        DefaultPrinter = new Models.RealmModels.DefaultPrinter
                                        {
                                            PrinterName = item.DefaultPrinter.PrinterName,
                                            PrinterTypeKey = item.DefaultPrinter.PrinterTypeKey,
                                            IpAddress = item.DefaultPrinter.IpAddress,
                                            Port = item.DefaultPrinter.Port
                                        },
                                        InstallLocation = item.InstallLocation,
                                        IsCurrentRegister = item.IsCurrentRegister,
                                        RegisterName = item.RegisterName,
                                        UniqueIdentificationCode = item.UniqueIdentificationCode,
                                        UseCashDrawer = item.UseCashDrawer
                                    });
                                });

                                AddEditLocation.Languages.ToList().ForEach(item =>
                                {
                                    BusinessSetup.Location.Languages.Add(new Models.RealmModels.Language
                                    {
                                        Id = item.Id,
                                        Title = item.Title
                                    });
                                });

                                // An empty code falls back to the physical address of the first
                                // interface that is up. That fallback can itself be null when no
                                // interface is up.
                                string uIC = AddEditLocation.UIC.Value;
                                if (string.IsNullOrWhiteSpace(AddEditLocation.UIC.Value))
                                {
                                    uIC = NetworkInterface.GetAllNetworkInterfaces()
                                                    .Where(nic => nic.OperationalStatus == OperationalStatus.Up)
                                                    .Select(nic => nic.GetPhysicalAddress().ToString())
                                                    .FirstOrDefault();
                                }
                                
                                BusinessSetup.Location.Address = string.IsNullOrWhiteSpace(AddEditLocation.Address.Value) ? "" : AddEditLocation.Address.Value;
                                BusinessSetup.Location.Address2 = "";
                                BusinessSetup.Location.City = string.IsNullOrWhiteSpace(AddEditLocation.City.Value) ? "" : AddEditLocation.City.Value;
                                BusinessSetup.Location.Country = string.IsNullOrWhiteSpace(AddEditLocation.Country.Value) ? "" : AddEditLocation.Country.Value;                                
                                BusinessSetup.Location.LocationCode = string.IsNullOrWhiteSpace(AddEditLocation.LocationCode.Value) ? "" : AddEditLocation.LocationCode.Value;
                                BusinessSetup.Location.LocationDisplayName = "";
                                BusinessSetup.Location.LocationName = string.IsNullOrWhiteSpace(AddEditLocation.LocationName.Value) ? "" : AddEditLocation.LocationName.Value;
                                BusinessSetup.Location.PhoneNumber = string.IsNullOrWhiteSpace(AddEditLocation.Phone.Value) ? "" : AddEditLocation.Phone.Value;
                                BusinessSetup.Location.State = string.IsNullOrWhiteSpace(AddEditLocation.State.Value) ? "" : AddEditLocation.State.Value;
                                BusinessSetup.Location.Title = "";
                                BusinessSetup.Location.UniqueIdentificationCode = uIC;
                                BusinessSetup.Location.Zip = string.IsNullOrWhiteSpace(AddEditLocation.Zip.Value) ? "" : AddEditLocation.Zip.Value;
                                // Re-runs validation so the Next button reflects the newly filled
                                // location.
                                ValidateEntries();
                            }
                            else
                            {
                                await App.Current.MainPage.DisplayAlert("Alert", "Location already exists.", "Ok");
                            }
                        }
                        break;
                    case BusinessSetupPageActions.Back:
                        // Going back from tab 3 lands on tab 2. If an electronic tender is
                        // configured, the wizard jumps to tab 6 instead and drops the extra step
                        // (Order 9). Tab 6 then becomes the last step, so the button reads Save.
                        if (SelectedTab != 0)
                        {
                            SelectedTab -= 1;
                            if (SelectedTab == 2)
                            {
                                if (CheckElectronicTender())
                                {
                                    SelectedTab = 6;
                                    Steps.Remove(Steps.Where(x => x.Order == 9).FirstOrDefault());
                                    NextSaveText = "Save";
                                }
                            }
                        }
                        else
                        {
                            // On the first tab, Back leaves the wizard. The nav bar is hidden only
                            // when the pop succeeded.
                            if (Page.PopButtonStack(0))
                            {
                                MainShellViewModel.IsNavBarVisible = false;
                            }
                        }
                        // Called with the tab already moved, so the backward branch restores the
                        // icon of tab - 1 and clears the colours.
                        SetSelectedTab(SelectedTab, false);
                        break;
                    case BusinessSetupPageActions.NoBusiness:
                        await Xamarin.Essentials.Launcher.OpenAsync(new Uri(AppSettings.WeldaToBaseUrl + AppSettings.WeldaToLogin));
                        break;
                    case BusinessSetupPageActions.GetLocation:
                        try
                        {
                            // Unlike OpenLocationEdit, this passes an empty business name and
                            // fills SelectedLocation, not the edit form.
                            var LocationSetupDetails = await DependencyService.Get<IUserService>().GetLocation("", Location.Id, _cancellationTokenSource.Token);
                            if (LocationSetupDetails != null)
                            {
                                if (LocationSetupDetails.Item2.ResponseCode == ResponseCode.UnAuthorized)
                                {
                                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                                    return;
                                }

                                if (LocationSetupDetails.Item2.ResponseCode == ResponseCode.Success)
                                {
                                    var res = LocationSetupDetails.Item1;
                                    // Null server strings become "", so bindings never receive
                                    // null. Id is copied so the object matches the server record.
                                    SelectedLocation = new LocationSetup
                                    {
                                        Address = res.Address ?? "",
                                        Address2 = res.Address2 ?? "",
                                        City = res.City ?? "",
                                        Country = res.Country ?? "",
                                        LocationCode = res.LocationCode ?? "",
                                        LocationDisplayName = res.LocationDisplayName ?? "",
                                        LocationName = res.LocationName ?? "",
                                        PhoneNumber = res.PhoneNumber ?? "",
                                        State = res.State ?? "",
                                        Title = res.Title ?? "",
                                        UniqueIdentificationCode = res.UniqueIdentificationCode ?? "",
                                        Zip = res.Zip ?? "",
                                        Id = res.Id

                                    };
                                    // Assumes SelectedLocation.Registers is created by the
                                    // LocationSetup constructor. Each register must carry
                                    // VTISetting and DefaultPrinter.
                                    foreach (var item in res.Registers)
                                    {
                                        SelectedLocation.Registers.Add(new Models.RealmModels.Register
                                        {
                                            VTISetting = new Models.RealmModels.VTISetting
                                            {
                                                Id = item.VTISetting.Id,
                                                IpAddress = item.VTISetting.IpAddress,
                                                Port = item.VTISetting.Port
                                            },
                                            AddedBy = item.AddedBy ?? "",
                                            ApiKey = item.ApiKey ?? "",
                                            ApiSignature = item.ApiSignature ?? "",
                                            CashierMachine = item.CashierMachine,
                                            DefaultBarcode = item.DefaultBarcode,
                                            DefaultBiometric = item.DefaultBiometric,
                                            DefaultCreditCard = item.DefaultCreditCard,
                                            DefaultPrinter = new Models.RealmModels.DefaultPrinter
                                            {
                                                Id = item.DefaultPrinter.Id,
                                                IpAddress = item.DefaultPrinter.IpAddress ?? "",
                                                Port = item.DefaultPrinter.Port ?? "",
                                                PrinterName = item.DefaultPrinter.PrinterName ?? "",
                                                PrinterTypeKey = item.DefaultPrinter.PrinterTypeKey
                                            },
                                            InstallLocation = item.InstallLocation,

                                            IsCurrentRegister = item.IsCurrentRegister,
                                            RegisterName = item.RegisterName,
                                            UniqueIdentificationCode = item.UniqueIdentificationCode,
                                            UseCashDrawer = item.UseCashDrawer
                                        });
                                    }
                                    OnPropertyChanged(nameof(SelectedLocation));
                                }
                                else
                                {
                                    try
                                    {
                                        await DependencyService.Get<IErrorReportingService>().GetError(LocationSetupDetails.Item2);
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }
                        catch (Exception)
                        {

                        }
                        break;
                    case BusinessSetupPageActions.ZipChanged:
                        // Only records the zip. The lookup of city and state is left to whatever
                        // watches SearchString.
                        SearchString = AddEditLocation.Zip.Value;
                        break;
                    case BusinessSetupPageActions.ResendCredentials:
                        // The spinner is cleared only on the normal path. An exception sends
                        // control to the outer catch and skips the reset.
                        IsSpinner = true;
                        var businessInfoRealm = await GetBusinessDetailsFromRealm();
                        // Credentials can only be resent to an email stored with the business, so
                        // a missing business or a blank email shows the contact alert instead.
                        if (businessInfoRealm != null && businessInfoRealm.Business != null && !string.IsNullOrWhiteSpace(businessInfoRealm.Business.Email))
                        {
                            var ResendCredentialsResult = await DependencyService.Get<IUserService>().ResendCredentials(businessInfoRealm.Business.Email, _cancellationTokenSource.Token);
                            if (ResendCredentialsResult.ResponseCode == ResponseCode.Success)
                            {
                                await App.Current.MainPage.DisplayAlert("Alert", "Credentials sent succesfully please wait", "Ok");
                            }
                            else
                            {
                                await DependencyService.Get<IErrorReportingService>().GetError(ResendCredentialsResult);
                            }
                        }
                        else
                        {
                            await App.Current.MainPage.DisplayAlert("Alert", "Email does not exists, Please contact to administrator ", "Ok");
                        }
                        IsSpinner = false;
                        break;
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
                            // USB is offered only on Android. The popup returns an index into this
                            // array, so case 3 can only be reached on Android, and the order of the
                            // names must match the cases below.
                            var items = Xamarin.Essentials.DeviceInfo.Platform == DevicePlatform.Android ?
                                new[] { "Default", "Bluetooth", "Network", "USB" } :
                                new[] { "Default", "Bluetooth", "Network" };

                            // If the popup returns an index with no matching case, the printer type is
                            // left unchanged, but the change notification below still fires.
                            var response = await DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(items);

                            switch (response)
                            {
                                case 0:
                                    // The entry shown as "Default" is stored as the ZALROFEN printer type.
                                    AddEditRegister.DefaultPrinter.PrinterType = PrinterType.ZALROFEN;
                                    SelectPrinterType(0);
                                    break;

                                case 1:
                                    AddEditRegister.DefaultPrinter.PrinterType = PrinterType.Bluetooth;
                                    SelectPrinterType(1);
                                    break;
                                case 2:
                                    AddEditRegister.DefaultPrinter.PrinterType = PrinterType.Ethernet;
                                    SelectPrinterType(2);
                                    break;

                                case 3:
                                    AddEditRegister.DefaultPrinter.PrinterType = PrinterType.Usb;
                                    SelectPrinterType(3);

                                    // The USB device is opened as soon as USB is chosen, so the user
                                    // gets an immediate warning. The USB choice is kept even when
                                    // opening fails.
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
                            // The names are taken from States in the same order, so the returned index
                            // can be used directly on items.
                            var items = States.Select(i => i.Name).ToArray();

                            var response = await DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(items);

                            // -1 means nothing was picked, and the current state is kept.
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
                                // Locations is sorted before the names are built. This keeps the popup
                                // index pointing at the same entry in Locations, which is used as
                                // locationNum below.
                                Locations = Locations.OrderBy(x => x.LocationName).ToList();

                                var items = Locations.Select(x => x.LocationName).ToArray();

                                if (items.Any())
                                {
                                    var locationNum = await DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(items);

                                    if (locationNum != -1)
                                    {
                                        // The location entry and its validation are cleared first.
                                        // LocationEntry is filled only after the registers load
                                        // successfully, so a failed load leaves no location shown as
                                        // chosen.
                                        LocationEntry = new ValidatableObject<string>();

                                        AddValidations(3);

                                        // New form and config objects are built from the chosen
                                        // location, so edits on the form do not change the objects
                                        // held in Locations.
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

                                        // Registers are copied one by one, with new VTISetting and
                                        // PrinterInfo objects, into the form's own list.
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

                                        // Languages are copied the same way, as new objects.
                                        Locations[locationNum].Languages.ForEach(x =>
                                        {
                                            AddEditLocation.Languages.Add(new CommonModel.Entities.Account.Language
                                            {
                                                Id = x.Id,
                                                Title = x.Title
                                            });
                                        });

                                        IsSpinner = true;

                                        // The electronic tender settings are fetched by location id
                                        // for the current business. Their merchant id is what a later
                                        // register pick reads through BusinessSetup.Location, so a
                                        // location must be chosen before a register.
                                        var items2 = await DependencyService.Get<IUserService>().GetElectronicTender(Locations[locationNum].LocationId.ToString(), BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);

                                        // An unauthorized reply logs the user out and returns early.
                                        // The finally block below still runs.
                                        if (items2.Item2.ResponseCode == ResponseCode.UnAuthorized)
                                        {
                                            DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);

                                            return;
                                        }

                                        if (items2.Item2.ResponseCode == ResponseCode.Success)
                                        {
                                            // Only Tax1 feeds the tax entry.
                                            TaxEntry = new ValidatableObject<decimal> { Value = Locations[locationNum].TaxConfig.Tax1 };

                                            AddValidations(1);

                                            // Becomes the location that later register lookups and the
                                            // merchant id come from.
                                            BusinessSetup.Location = Locations[locationNum];

                                            var items3 = await DependencyService.Get<IUserService>().GetRegisters(new CommonModel.Entities.Account.LocationSetup
                                            { LocationId = BusinessSetup.Location.LocationId, LocationName = BusinessSetup.Location.LocationName }, BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);

                                            if (items3.Item2.ResponseCode == ResponseCode.UnAuthorized)
                                            {
                                                DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);

                                                return;
                                            }

                                            if (items3.Item2.ResponseCode == ResponseCode.Success)
                                            {
                                                LocationEntry = new ValidatableObject<string> { Value = Locations[locationNum].LocationName };

                                                // Clears any register picked under a previous location
                                                // before the new register list is shown.
                                                BusinessSetup.Register = new POSCrossApp.Models.RealmModels.Register();

                                                // A fresh list is built from the response so the popup
                                                // source is separate from the service result.
                                                Regesters = new List<POSCrossApp.Models.RealmModels.Register>(items3.Item1);

                                                RegisterEntry = new ValidatableObject<string>();

                                                // The register entry starts empty and must be picked
                                                // again for the new location.
                                                AddValidations(4);
                                            }
                                            else
                                            {
                                                await DependencyService.Get<IErrorReportingService>().GetError(items3.Item2);
                                            }

                                            // Runs whenever the tender call succeeds, even if loading
                                            // the registers failed. The location's card config is
                                            // replaced so that it holds only the merchant id.
                                            Locations[locationNum].CCProcessConfig = new POSCrossApp.Models.RealmModels.CCProcessConfig
                                            {
                                                MerchantId = items2.Item1.MerchantId
                                            };
                                        }
                                        else
                                        {
                                            await DependencyService.Get<IErrorReportingService>().GetError(items2.Item2);
                                        }

                                        IsSpinner = false;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Errors are only logged. The finally block still refreshes the
                                // bindings.
                                Debug.WriteLine(nameof(BusinessSetupPageActions.OpenLocationList) + ", exception : " + ex.Message);
                            }
                            finally
                            {
                                // Bindings are refreshed on every path, including a cancelled pick and
                                // an early return.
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
                            // A blank port defaults to 9001 before the device popup opens.
                            if (string.IsNullOrWhiteSpace(AddEditRegister.CCProcessConfig.Port))
                            {
                                AddEditRegister.CCProcessConfig.Port = "9001";
                            }

                            // The entries are seeded from the register's current card config, so the
                            // popup shows the saved values.
                            DeviceIdEntry = new ValidatableObject<string> { Value = AddEditRegister.CCProcessConfig.DeviceSerialNumber };
                            PortEntry = new ValidatableObject<string> { Value = AddEditRegister.CCProcessConfig.Port };

                            // Validation rules 6 and 7 cover the device id and port entries created
                            // just above.
                            AddValidations(6);
                            AddValidations(7);

                            await _navigationService.NavigateModal(AppPages.SetupDeviceModel);

                            break;
                        }
                    case BusinessSetupPageActions.OpenRegisterList:
                        {
                            try
                            {
                                // Sorted before the names are built so the popup index matches
                                // Regesters.
                                Regesters = Regesters.OrderBy(x => x.RegisterName).ToList();

                                var items = Regesters.Select(x => x.RegisterName).ToArray();

                                if (items.Any())
                                {
                                    var locationNum = await DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(items);

                                    if (locationNum != -1)
                                    {
                                        RegisterEntry = new ValidatableObject<string>();

                                        AddValidations(4);

                                        IsSpinner = true;

                                        // The tender settings are queried by RegisterId here, where
                                        // the location branch used LocationId.
                                        var items2 = await DependencyService.Get<IUserService>().GetElectronicTender(Regesters[locationNum].RegisterId.ToString(), BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);

                                        if (items2.Item2.ResponseCode == ResponseCode.UnAuthorized)
                                        {
                                            DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);

                                            return;
                                        }

                                        if (items2.Item2.ResponseCode == ResponseCode.Success)
                                        {
                                            // The register name is shown only when the tender lookup
                                            // succeeds.
                                            RegisterEntry = new ValidatableObject<string> { Value = Regesters[locationNum].RegisterName };

                                            // The merchant id comes from the location chosen earlier.
                                            // All other card settings come from this register's tender
                                            // reply.
                                            Regesters[locationNum].CCProcessConfig = new POSCrossApp.Models.RealmModels.CCProcessConfig
                                            {
                                                MerchantId = BusinessSetup.Location.CCProcessConfig.MerchantId,
                                                DeviceSerialNumber = items2.Item1.DeviceSerialNumber,
                                                ElectronicTenderType = items2.Item1.ElectronicTenderType,
                                                ElectronicTenderTypeText = items2.Item1.ElectronicTenderTypeText,
                                                IpAddress = items2.Item1.IpAddress,
                                                Port = items2.Item1.Port,
                                                SecureDevice = items2.Item1.SecureDevice,
                                                TerminalId = items2.Item1.TerminalId
                                            };

                                            MerchantIdEntry = new ValidatableObject<string> { Value = BusinessSetup.Location.CCProcessConfig.MerchantId };
                                        }
                                        else
                                        {
                                            await DependencyService.Get<IErrorReportingService>().GetError(items2.Item2);
                                        }

                                        // The form is rebuilt after the tender call whatever its
                                        // result. Its card config repeats the values stored on the
                                        // register above, taken from the same reply.
                                        AddEditRegister = new RegisterForm
                                        {
                                            VTISetting = new CommonModel.Entities.Account.VTISetting
                                            {
                                                Id = Regesters[locationNum].VTISetting.Id,
                                                IpAddress = Regesters[locationNum].VTISetting.IpAddress,
                                                Port = Regesters[locationNum].VTISetting.Port,
                                            },
                                            AddedBy = Regesters[locationNum].AddedBy,
                                            ApiKey = Regesters[locationNum].ApiKey,
                                            ApiSignature = Regesters[locationNum].ApiSignature,
                                            CashierMachine = Regesters[locationNum].CashierMachine,
                                            DefaultBarcode = Regesters[locationNum].DefaultBarcode,
                                            DefaultBiometric = Regesters[locationNum].DefaultBiometric,
                                            DefaultCreditCard = Regesters[locationNum].DefaultCreditCard,
                                            DefaultPrinter = new CommonModel.Entities.Account.PrinterInfo
                                            {
                                                Id = Regesters[locationNum].DefaultPrinter.Id,
                                                IpAddress = Regesters[locationNum].DefaultPrinter.IpAddress,
                                                Port = Regesters[locationNum].DefaultPrinter.Port,
                                                PrinterName = Regesters[locationNum].DefaultPrinter.PrinterName,
                                                PrinterTypeKey = Regesters[locationNum].DefaultPrinter.PrinterTypeKey,
                                            },
                                            InstallLocation = Regesters[locationNum].InstallLocation,
                                            IsCurrentRegister = Regesters[locationNum].IsCurrentRegister,
                                            RegisterId = Regesters[locationNum].RegisterId,
                                            RegisterName = new ValidatableObject<string> { Value = Regesters[locationNum].RegisterName },
                                            RegisterNo = Regesters[locationNum].RegisterNo,
                                            UniqueIdentificationCode = Regesters[locationNum].UniqueIdentificationCode,
                                            UseCashDrawer = Regesters[locationNum].UseCashDrawer,
                                            CashDrawerConfig = new CashDrawerConfig
                                            {
                                                OpenCashDrawerCashDrop = Regesters[locationNum].CashDrawerConfig.OpenCashDrawerCashDrop,
                                                OpenCashDrawerOnCashTransaction = Regesters[locationNum].CashDrawerConfig.OpenCashDrawerOnCashTransaction,
                                                OpenCashDrawerOnPayOut = Regesters[locationNum].CashDrawerConfig.OpenCashDrawerOnPayOut,
                                                UseCashDrawer = Regesters[locationNum].CashDrawerConfig.UseCashDrawer,
                                            },
                                            CashDropConfig = new CashDropConfig
                                            {
                                                UseCashDropWarningLimit = Regesters[locationNum].CashDropConfig.UseCashDropWarningLimit,
                                                CashDropThreshhold = Regesters[locationNum].CashDropConfig.CashDropThreshhold,
                                                CashDropWarningLimit = Regesters[locationNum].CashDropConfig.CashDropWarningLimit,
                                                LockInvoiceCreationAt = Regesters[locationNum].CashDropConfig.LockInvoiceCreationAt,
                                                TodayCashDrawerMoney = Regesters[locationNum].CashDropConfig.TodayCashDrawerMoney,
                                            },
                                            CashHandlingConfig = new CashHandlingConfig
                                            {
                                                AllowInvoiceDiscount = Regesters[locationNum].CashHandlingConfig.AllowInvoiceDiscount,
                                                AllowItemDiscount = Regesters[locationNum].CashHandlingConfig.AllowItemDiscount,
                                                CashVoidLimit = Regesters[locationNum].CashHandlingConfig.CashVoidLimit,
                                                MaxDiscountFlat = Regesters[locationNum].CashHandlingConfig.MaxDiscountFlat,
                                                MaxDiscountPer = Regesters[locationNum].CashHandlingConfig.MaxDiscountPer,
                                                MaxLineItemPrice = Regesters[locationNum].CashHandlingConfig.MaxLineItemPrice,
                                                OverrideItemDiscountIfInvoiceDiscount = Regesters[locationNum].CashHandlingConfig.OverrideItemDiscountIfInvoiceDiscount,
                                            },
                                            PrintingConfig = new PrintingConfig
                                            {
                                                EnableCashDropPrinting = Regesters[locationNum].PrintingConfig.EnableCashDropPrinting,
                                                EnableElectricPaymentPrinting = Regesters[locationNum].PrintingConfig.EnableElectricPaymentPrinting,
                                                EnablePayOutPrinting = Regesters[locationNum].PrintingConfig.EnablePayOutPrinting,
                                                EnableRecieptPrinting = Regesters[locationNum].PrintingConfig.EnableRecieptPrinting,
                                                FooterText = Regesters[locationNum].PrintingConfig.FooterText,
                                                IsShowVoidItemsOnReciept = Regesters[locationNum].PrintingConfig.IsShowVoidItemsOnReciept,
                                            },
                                            SecurityConfig = new SecurityConfig
                                            {
                                                EnableLogInByCard = Regesters[locationNum].SecurityConfig.EnableLogInByCard,
                                                EnableLogInByFingerPrint = Regesters[locationNum].SecurityConfig.EnableLogInByFingerPrint,
                                                EnableLogInByUsernamePassword = Regesters[locationNum].SecurityConfig.EnableLogInByUsernamePassword,
                                                ExpirePasswordsTime = Regesters[locationNum].SecurityConfig.ExpirePasswordsTime,
                                                IdleScreenLockTime = Regesters[locationNum].SecurityConfig.IdleScreenLockTime
                                            },
                                            TenderScreenConfig = new TenderScreenConfig
                                            {
                                                EnableCashPayment = Regesters[locationNum].TenderScreenConfig.EnableCashPayment,
                                                EnableCheckPayment = Regesters[locationNum].TenderScreenConfig.EnableCheckPayment,
                                                EnableCreditCardPayment = Regesters[locationNum].TenderScreenConfig.EnableCreditCardPayment,
                                                EnableDebitCartPayment = Regesters[locationNum].TenderScreenConfig.EnableDebitCartPayment,
                                                EnableGiftCardPayment = Regesters[locationNum].TenderScreenConfig.EnableGiftCardPayment,
                                                EnableManualCCPayment = Regesters[locationNum].TenderScreenConfig.EnableManualCCPayment,
                                                EnableOfgliceCCPayment = Regesters[locationNum].TenderScreenConfig.EnableOfgliceCCPayment
                                            },
                                            CCProcessConfig = new CommonModel.Entities.Account.CCProcessConfig
                                            {
                                                MerchantId = BusinessSetup.Location.CCProcessConfig.MerchantId,
                                                DeviceSerialNumber = items2.Item1.DeviceSerialNumber,
                                                ElectronicTenderTypeText = items2.Item1.ElectronicTenderTypeText,
                                                IpAddress = items2.Item1.IpAddress,
                                                Port = items2.Item1.Port,
                                                SecureDevice = items2.Item1.SecureDevice,
                                                TerminalId = items2.Item1.TerminalId
                                            }
                                        };

                                        // The list entry itself becomes the selected register, not a
                                        // copy.
                                        BusinessSetup.Register = Regesters[locationNum];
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
                                RaiseAllMembers();

                                OnPropertyChanged(nameof(AddEditRegister));
                                OnPropertyChanged(nameof(RegisterEntry));

                                // The card-payment step is re-evaluated after every register pick,
                                // including a cancelled one, so the step list follows the current
                                // form.
                                PerformAction(BusinessSetupPageActions.ShowElectronicTenderConfig);
                            }

                            break;
                        }
                    case BusinessSetupPageActions.ShowElectronicTenderConfig:
                        {
                            try
                            {
                                // When credit card payment is enabled, the terminal setup step is
                                // added. Otherwise the step is removed, and the button reads Save
                                // because there is no next step.
                                if (AddEditRegister.TenderScreenConfig.EnableCreditCardPayment)
                                {
                                    AddElectronicTenderStep();
                                }
                                else
                                {
                                    // The step is found by its Order value, which equals the enum's
                                    // integer value. It is removed only if present, so repeated calls
                                    // are harmless.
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
                            OnPropertyChanged(nameof(Steps));
                            OnPropertyChanged(nameof(NextSaveText));
                            break;
                        }
                    case BusinessSetupPageActions.OpenBusinessList:
                        {
                            try
                            {
                                // Passing no argument here lets the user choose the business.
                                // AutoSelectBusiness passes true instead.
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
                            // Index order follows ElectronicSecureDevices, so the response maps
                            // straight back to that list.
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
                            // Ignores repeated taps while a discovery is already running.
                            if (IsBusy)
                            {
                                break;
                            }

                            try
                            {
                                // The values are copied into the register only when both entries pass
                                // validation. Otherwise nothing is searched, but the finally block
                                // still runs.
                                if (DeviceIdEntry.Validate() && PortEntry.Validate())
                                {
                                    AddEditRegister.CCProcessConfig.Port = PortEntry.Value;
                                    AddEditRegister.CCProcessConfig.DeviceSerialNumber = DeviceIdEntry.Value;

                                    var port1 = 0;

                                    int.TryParse(AddEditRegister.CCProcessConfig.Port, out port1);

                                    IsBusy = true;
                                    IsSpinner = true;

                                    // The network search looks for the device by its serial number. On
                                    // success Item1 holds the address found, and on failure it holds
                                    // the message shown to the user.
                                    var result = await DependencyService.Get<IConfigurationService>()
                                   .DescoverDevice(9001,
                                   AddEditRegister.CCProcessConfig.DeviceSerialNumber,
                                   _cancellationTokenSource.Token);

                                    if (result.Item2)
                                    {
                                        await DependencyService.Get<IDialogService>().DisplayAlert("Info", "Success\nDevice Found at : " + result.Item1, "Ok");

                                        // The discovered address is stored as the terminal's IP for
                                        // this register.
                                        AddEditRegister.CCProcessConfig.IpAddress = result.Item1;

                                        OnPropertyChanged(nameof(AddEditRegister));

                                        // A global flag records whether the pin pad was found, and it
                                        // is cleared when the search fails.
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
                                // The busy flag and spinner are always reset, so a thrown error cannot
                                // block later searches.
                                IsSpinner = false;
                                IsBusy = false;

                                OnPropertyChanged(nameof(DeviceIdEntry));
                                OnPropertyChanged(nameof(PortEntry));
                            }

                            break;
                        }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Lets the user pick one of the businesses stored on the first local user, or takes the
        /// first one silently when isSelectDefault is true. It then loads that business's locations
        /// and clears the location and register steps. async void, so callers continue before this
        /// finishes.
        /// </summary>
        private async void GetBusinessLocations(bool isSelectDefault = false)
        {
            List<POSCrossApp.Models.RealmModels.BusinessSetup> _business = new List<POSCrossApp.Models.RealmModels.BusinessSetup>();
            string[] b = null;
            var u = _realmDb.All<Models.RealmModels.User>().ToList();
            if (u.Any())
            {
                if (u.FirstOrDefault().BusinessSetup != null)
                {
                    if (u.FirstOrDefault().BusinessSetup.Any())
                    {
                        foreach (var item in u.FirstOrDefault().BusinessSetup)
                        {
                            _business.Add(item);
                        }
                    }
                }
            }

            // Sorted by BusinessName while the labels show the display name. The index from the
            // picker still lines up because b is built from this same sorted list. With "Beta" and
            // "Alpha", index 0 is "Alpha".
            _business = _business.OrderBy(x => x.BusinessName).ToList();
            b = _business.Select(x => string.IsNullOrWhiteSpace(x.BusinessDisplayName) ? x.BusinessName : x.BusinessDisplayName).ToArray();

            if (b.Any())
            {
                // -1 is the picker's cancel value. Cancelling changes nothing.
                var res = -1;
                if (!isSelectDefault)
                {
                    res = await DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(b);
                }
                else
                {
                    res = 0;
                }

                if (res != -1)
                {
                    BusinessEntry = new();
                    AddValidations(2);
                    // A blank display name is filled with the real name so the entry below never
                    // shows empty. This changes the stored business object.
                    if (string.IsNullOrWhiteSpace(_business[res].BusinessDisplayName))
                    {
                        _business[res].BusinessDisplayName = _business[res].BusinessName;
                    }
                    BusinessSetup.Business = _business[res];
                    IsSpinner = true;
                    Tuple<List<LocationSetup>, CustomResponse> locationResponse = await DependencyService.Get<IUserService>().GetLocations(new CommonModel.Entities.Account.LocationSetup
                    {
                        LocationName = ""
                    }, BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);
                    if (locationResponse.Item2.ResponseCode == ResponseCode.UnAuthorized)
                    {
                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                        return;
                    }
                    else if (locationResponse.Item2.ResponseCode == ResponseCode.Success)
                    {
                        BusinessEntry = new ValidatableObject<string>
                        {
                            Value = _business[res].BusinessDisplayName
                        };
                        // A successful load replaces the location and register state with empty
                        // objects, so nothing from a previously chosen business carries over.
                        Locations = new(locationResponse.Item1);
                        BusinessSetup.Location = new();
                        BusinessSetup.Register = new();
                        LocationEntry = new();
                        RegisterEntry = new();
                        AddValidations(3);
                        AddValidations(4);
                    }
                    else
                    {
                        await DependencyService.Get<IErrorReportingService>().GetError(locationResponse.Item2);
                    }
                    IsSpinner = false;
                }
            }
        }
        /// <summary>
        /// Puts the wizard back at tab 0 with eight steps (Index 0-7, Order = Index + 1), the first
        /// one highlighted. The electronic tender step is not included here.
        /// AddElectronicTenderStep adds it as Index 8 / Order 9.
        /// </summary>
        private void ResetValues()
        {
            SelectedTab = 0;
            Steps = new()
            {
                new()
                {
                    BackgroundColor1 = Color.LightGray,
                    Icon = "\uDB83\uDCA1",
                    Index =0,
                    BackgroundColor = Color.LightGray,
                    Order = 1
                },
                new()
                {
                    BackgroundColor1 = Color.LightGray,
                    Icon = "\uDB83\uDCA3",
                    Index =1,
                    BackgroundColor = Color.LightGray,
                    Order = 2
                },
                new()
                {
                    BackgroundColor1 = Color.LightGray,
                    Icon = "\uDB83\uDCA5",
                    Index =2,
                    BackgroundColor =  Color.LightGray,
                    Order = 3
                },
                new()
                {
                    BackgroundColor1 = Color.LightGray,
                    Icon = "\uDB83\uDCA7",
                    Index =3,
                    BackgroundColor = Color.LightGray,
                    Order = 4
                },
                new()
                {
                    BackgroundColor1 = Color.LightGray,
                    Icon = "\uDB83\uDCA9",
                    Index =4,
                    BackgroundColor = Color.LightGray,
                    Order = 5
                },
                new()
                {
                    BackgroundColor1 = Color.LightGray,
                    Icon = "\uDB83\uDCAB",
                    Index =5,
                    BackgroundColor = Color.LightGray,
                    Order = 6
                },
                new()
                {
                    BackgroundColor1 = Color.LightGray,
                    Icon = "\uDB83\uDCAD",
                    Index=6,
                    BackgroundColor = Color.LightGray,
                    Order = 7
                },
                new()
                {
                    BackgroundColor1 = Color.LightGray,
                    Icon = "\uDB83\uDCAF",
                    Index=7,
                    BackgroundColor = Color.LightGray,
                    Order = 8
                }
            };

            // Highlights the first step. SelectedTab was set to 0 just above.
            Steps.Where(x => x.Index == SelectedTab).FirstOrDefault().BackgroundColor = PrimaryColor;

            BusinessEntry = new();
            RegisterEntry = new();
            LocationEntry = new();
            TaxEntry = new();
            BusinessSetup = new BusinessInfo()
            {
                Business = new Models.RealmModels.BusinessSetup(),
                Location = new LocationSetup(),
                Register = new Models.RealmModels.Register()

            };
            // Only the validations of the first step are registered. The later ones are added when
            // their steps load.
            AddValidations(0);
        }
        /// <summary>
        /// Adds the ninth step at most once, checked by Order 9, and switches the button back to
        /// Next, since tab 6 is no longer last.
        /// </summary>
        private void AddElectronicTenderStep()
        {
            if (Steps.Where(x => x.Order == 9).FirstOrDefault() == null)
            {
                NextSaveText = "Next";
                Steps.Add(new()
                {
                    Icon = "\uDB83\uDCB1",
                    Index = 8,
                    BackgroundColor = Color.LightGray,
                    BackgroundColor1 = Color.LightGray,
                    Order = 9
                });
            }
        }

        /// <summary>
        /// Loads locations for step 1. With stored businesses it hands over to the business picker.
        /// Otherwise it fetches the server list for the current business and opens the location
        /// page. Without a stored profile it reads the saved setup instead. The IsBusy guard drops
        /// repeat taps while a load runs.
        /// </summary>
        private async Task GetLocations()
        {
            try
            {
                if (IsBusy)
                {
                    return;
                }
                IsBusy = true;
                Locations = new();
                var res = _realmDb.All<Models.RealmModels.User>().FirstOrDefault();
                if (res != null)
                {
                    if (res.BusinessSetup.Count > 0)
                    {
                        // Not awaited, so the finally block below clears IsBusy and the spinner
                        // while the picker may still be open.
                        GetBusinessLocations();
                    }
                    else
                    {
                        IsSpinner = true;
                        Tuple<List<LocationSetup>, CustomResponse> locationResponse = await DependencyService.Get<IUserService>().GetLocations(new CommonModel.Entities.Account.LocationSetup
                        {
                            LocationName = ""
                        }, BusinessSetup.Business.BusinessName, _cancellationTokenSource.Token);

                        if (locationResponse.Item2.ResponseCode == ResponseCode.UnAuthorized)
                        {
                            DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                            return;
                        }
                        else if (locationResponse.Item2.ResponseCode == ResponseCode.Success)
                        {
                            // The entry shows the display name, even when it is blank, while the
                            // request above used BusinessName.
                            BusinessEntry = new ValidatableObject<string>
                            {
                                Value = BusinessSetup.Business.BusinessDisplayName
                            };
                            Locations = new(locationResponse.Item1);
                            BusinessSetup.Location = new();
                            BusinessSetup.Register = new();
                            LocationEntry = new();
                            RegisterEntry = new();
                            AddValidations(3);
                            AddValidations(4);
                            await DependencyService.Get<INavigationService>().NavigateBusinessSetupPage(new AddEditLocationPage());

                        }
                        else
                        {
                            try
                            {
                                await DependencyService.Get<IErrorReportingService>().GetError(locationResponse.Item2);
                            }
                            catch (Exception) { }
                        }
                    }
                }
                else
                {
                    // Runs after IsBusy was set above, so its own IsBusy guard returns at once.
                    GetBusinessSetup();
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                IsBusy = false;
                IsSpinner = false;

            }

        }

        /// <summary>
        /// Copies the first stored BusinessInfo into a new wrapper. Business, Location and Register
        /// are the stored objects themselves, so changing them needs a Realm write transaction.
        /// </summary>
        private void GetBusinessSetup()
        {
            if (IsBusy)
            {
                return;
            }
            try
            {
                IsBusy = true;
                IsSpinner = true;
                var businessInfo = _realmDb.All<BusinessInfo>().FirstOrDefault();
                if (businessInfo != null)
                {
                    BusinessSetup = new BusinessInfo()
                    {
                        Business = businessInfo.Business,
                        Location = businessInfo.Location,
                        Register = businessInfo.Register,
                        UniqueIdentificationCode = businessInfo.UniqueIdentificationCode
                    };
                }
            }
            catch (Exception ex)
            {

            }
            finally
            {
                IsSpinner = false;
                IsBusy = false;
                OnPropertyChanged(nameof(BusinessSetup));
            }
        }

        /// <summary>
        /// Fills city and state from the zip. A zip that does not parse as an integer throws inside
        /// the try, which is swallowed, so the fields stay as they were. Parsing drops leading
        /// zeros: "02134" is sent as 2134.
        /// </summary>
        private async Task GetZipInfo()
        {
            if (IsBusy)
            {
                return;
            }
            try
            {
                IsSpinner = true;
                IsBusy = true;
                var res = await DependencyService.Get<IConfigurationService>().ZipInfoService(int.Parse(AddEditLocation.Zip.Value), _cancellationTokenSource.Token);
                if (res.Item2.ResponseCode == ResponseCode.Success)
                {
                    // A success without a city leaves both fields unchanged, so a state is never
                    // set without its city.
                    if (!String.IsNullOrEmpty(res.Item1.City))
                    {
                        AddEditLocation.City.Value = res.Item1.City;
                        AddEditLocation.State.Value = res.Item1.State_fullname;
                    }
                }
                else
                {
                    try
                    {
                        await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                    }
                    catch (Exception) { }
                }
            }
            catch (Exception ex)
            {

            }
            finally
            {
                // Raised in finally so the form refreshes on every path, including a failed parse.
                OnPropertyChanged(nameof(AddEditLocation));
                IsBusy = false;
                IsSpinner = false;
            }
        }
        private async Task GetUSStates()
        {
            try
            {
                var res = await DependencyService.Get<IConfigurationService>().GetUSStates();
                // On failure States keeps its old value, but the notice below is still raised.
                States = new(res);
            }
            catch (Exception ex)
            {

            }
            finally
            {
                OnPropertyChanged(nameof(States));
            }
        }
        /// <summary>
        /// Raises change notices for every bound property. Useful after fields of these objects
        /// were changed in place, which the bindings would not otherwise see.
        /// </summary>
        private void RaiseAllMembers()
        {
            OnPropertyChanged(nameof(BusinessSetup));
            OnPropertyChanged(nameof(Location));
            OnPropertyChanged(nameof(Locations));
            OnPropertyChanged(nameof(SearchString));
            OnPropertyChanged(nameof(AddEditLocation));
            OnPropertyChanged(nameof(AddEditRegister));
            OnPropertyChanged(nameof(SelectedLocation));
            OnPropertyChanged(nameof(IsBluetooth));
            OnPropertyChanged(nameof(IsUSB));
            OnPropertyChanged(nameof(IsNetwork));
        }
    }
}
