/*
 * Runs the loading and step-indicator side of the business setup wizard. It recolors the steps as
 * the user moves forward or back, and loads businesses, locations, zip details and US states from
 * the local Realm store and from services resolved through DependencyService. Each remote call
 * returns a tuple of payload and CustomResponse: UnAuthorized logs out through MainShellViewModel,
 * Success updates view-model state, and any other code goes to the error reporting service.
 * ResetValues builds the Steps entries with Index 0 to 7, and AddElectronicTenderStep can add one
 * with Index 8. SetSelectedTab finds steps in that list by Index, and IsBusy stops GetLocations,
 * GetBusinessSetup and GetZipInfo from overlapping.
 */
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
using PrinterInfo = CommonModel.Entities.Account.PrinterInfo;
using POSCrossApp.Models;
using POSCrossApp.Extensions;

namespace POSCrossApp.ViewModels
{
    public partial class BusinessSetupViewModel : CrudVMBase
    {
        /// <summary>
        /// Updates the step indicator for a move to tab. Each step has two colors: BackgroundColor
        /// marks the step as current, and BackgroundColor1 marks it as done. Tab 10 is handled
        /// apart from the others because it stands for the step with Index 8, with Index 7 as the
        /// step before it. All other tab values are used directly as the Index.
        /// </summary>
        private void SetSelectedTab(int tab, bool isNext = true)
        {
            if (isNext)
            {
                if (tab == 10)
                {
                    Steps.Where(x => x.Index == 8).FirstOrDefault().BackgroundColor = PrimaryColor;
                    Steps.Where(x => x.Index == 7).FirstOrDefault().BackgroundColor1 = PrimaryColor;
                    Steps.Where(x => x.Index == 7).FirstOrDefault().Icon = "\uDB81\uDDE0";
                    Steps.Where(x => x.Index == 8).FirstOrDefault().BackgroundColor1 = Color.LightGray;
                }
                else
                {
                    // Moving forward, the new step turns PrimaryColor, and the step before it gets
                    // PrimaryColor on BackgroundColor1 plus the done icon. Example:
                    // SetSelectedTab(3) highlights step 3, marks step 2 done, and grays step 3's
                    // BackgroundColor1.
                    Steps.Where(x => x.Index == tab).FirstOrDefault().BackgroundColor = PrimaryColor;
                    Steps.Where(x => x.Index == tab - 1).FirstOrDefault().BackgroundColor1 = PrimaryColor;
                    Steps.Where(x => x.Index == tab - 1).FirstOrDefault().Icon = "\uDB81\uDDE0";
                    Steps.Where(x => x.Index == tab).FirstOrDefault().BackgroundColor1 = Color.LightGray;
                }
            }
            else
            {
                // Moving back, tabs 1 to 8 restore the icon of step tab-1 to the one ResetValues
                // gave it, which undoes the done icon from the forward move. For example, tab 1
                // gives step 0 its first icon back. Tab values with no case here leave all icons
                // as they are.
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
                    case 10:
                        Steps.Where(x => x.Index == 7).FirstOrDefault().Icon = "\uDB83\uDCB1";
                        break;
                }

                // Clears the colors that the forward move set: the step left behind loses its
                // highlight, and the step before it loses its done color. Tab 10 again stands for
                // Index 8, with Index 7 as the step before it.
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
            // Only properties of existing Steps items changed, and the list itself was not
            // replaced, so the change is announced on Steps by hand.
            OnPropertyChanged(nameof(Steps));
        }
        /// <summary>
        /// Fetches the current Location by Id, then opens AddEditLocationPage as a popup and awaits
        /// an int? result. Unless the popup returns -1, the fetched data is written into the view
        /// model and back to the stored business location.
        /// </summary>
        private async void OpenLocationEdit(object p)
        {
            try
            {
                // Item1 holds the fetched location, and Item2 holds the response status that picks
                // the branch below.
                var LocationSetupDetails = await DependencyService.Get<IUserService>().GetLocation(Location.Id, _cancellationTokenSource.Token);
                if (LocationSetupDetails != null)
                {
                    // An expired session logs the user out, and nothing else in this method runs.
                    if (LocationSetupDetails.Item2.ResponseCode == ResponseCode.UnAuthorized)
                    {
                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                        return;
                    }

                    if (LocationSetupDetails.Item2.ResponseCode == ResponseCode.Success)
                    {
                        var res = LocationSetupDetails.Item1;
                        var response = await DependencyService.Get<INavigationService>().NavigateToPopUpModal<int?>(new AddEditLocationPage());
                        // A result of -1 skips all updates. A null result skips only the form
                        // rebuild below, so the Realm update still runs.
                        if (response != -1)
                        {
                            if (response != null)
                            {
                                // Before the form is replaced, LocationEntry gets a new object and
                                // rule set 3 is registered again. The same set is registered
                                // wherever this file resets the location fields.
                                LocationEntry = new ValidatableObject<string>();
                                AddValidations(3);
                                AddEditLocation = new LocationForm();
                                AddEditLocation.Title = res.Title ?? "";
                                AddEditLocation.LocationName.Value = res.LocationName ?? "";
                                AddEditLocation.LocationCode.Value = res.LocationCode ?? "";
                                AddEditLocation.Zip.Value = res.Zip ?? "";
                                // The form shows the phone number formatted by ToFormattedPhone.
                                // The Realm copy below keeps the number exactly as fetched.
                                AddEditLocation.Phone.Value = res.PhoneNumber.ToFormattedPhone() ?? "";
                                AddEditLocation.Address.Value = res.Address ?? "";
                                AddEditLocation.City.Value = res.City ?? "";
                                AddEditLocation.State.Value = res.State ?? "";
                                AddEditLocation.Country.Value = res.Country ?? "";
                                AddEditLocation.UIC.Value = res.UniqueIdentificationCode ?? "";
                                AddEditLocation.Id = res.Id;

                                // DefaultLanguage is the fetched language flagged IsDefault, or
                                // null if none is flagged. The Languages list gets new objects
                                // that carry only Id and Title.
                                AddEditLocation.DefaultLanguage = res.Languages.Where(x => x.IsDefault).FirstOrDefault();
                                AddEditLocation.Languages = new List<CommonModel.Entities.Account.Language>();
                                foreach (var item in res.Languages)
                                {
                                    AddEditLocation.Languages.Add(new CommonModel.Entities.Account.Language { Id = item.Id, Title = item.Title });
                                }

                                AddEditLocation.Registers = new List<CommonModel.Entities.Account.Register>();
                                foreach (var item in res.Registers)
                                {
                                    // Each register is rebuilt as a new CommonModel Register, with
                                    // new VTISetting and PrinterInfo objects made from the fetched
                                    // values. The form therefore holds its own objects, not the
                                    // fetched ones.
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
                                // The stored location is updated only when the first Realm user
                                // owns the first business setup. Names are compared through
                                // ToLower, so "Admin" and "admin" count as the same user.
                                var user = _realmDb.All<Models.RealmModels.User>().FirstOrDefault();
                                if (user.BusinessSetup.Any())
                                {
                                    if (user.UserName.ToLower() == user.BusinessSetup.First().UserName.ToLower())
                                    {
                                        // BusinessSetup is assigned straight to this local, so any
                                        // edit made through it changes the view model's own
                                        // BusinessInfo.
                                        BusinessInfo businessInfoRealm = BusinessSetup;

                                        if (businessInfoRealm != null)
                                        {
                                            if (businessInfoRealm.Location != null)
                                            {
                                                // The stored location fields are overwritten in
                                                // place from the fetched data. Title is not among
                                                // them, and the phone number is kept unformatted.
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

                                        // Realm's Add with update set to true saves the user,
                                        // replacing any stored object that has the same primary
                                        // key.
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
                            // Any status other than Success or UnAuthorized goes to the error
                            // reporting service. An exception thrown by that call is ignored.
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
        /// Collects the first Realm user's businesses and lets the user pick one, or takes the
        /// first one when isSelectDefault is true. It then loads that business's locations and
        /// clears the location and register choices.
        /// </summary>
        private async void GetBusinessLocations(bool isSelectDefault = false)
        {
            List<POSCrossApp.Models.RealmModels.BusinessSetup> businesses = new List<POSCrossApp.Models.RealmModels.BusinessSetup>();
            string[] businessNames = null;
            var users = _realmDb.All<Models.RealmModels.User>().ToList();
            if (users.Any())
            {
                // The user's BusinessSetup list may be null or empty, and in either case no names
                // are offered.
                if (users.FirstOrDefault().BusinessSetup != null)
                {
                    if (users.FirstOrDefault().BusinessSetup.Any())
                    {
                        foreach (var item in users.FirstOrDefault().BusinessSetup)
                        {
                            businesses.Add(item);
                        }
                    }
                }
            }

            // Sorted by BusinessName while the labels show the display name. The index from the
            // picker still lines up because businessNames is built from this same sorted list. With "Beta" and
            // "Alpha", index 0 is "Alpha".
            businesses = businesses.OrderBy(x => x.BusinessName).ToList();
            businessNames = businesses.Select(x => string.IsNullOrWhiteSpace(x.BusinessDisplayName) ? x.BusinessName : x.BusinessDisplayName).ToArray();

            if (businessNames.Any())
            {
                // A result of -1 means no business was picked, and the method then changes
                // nothing.
                var res = -1;
                if (!isSelectDefault)
                {
                    res = await DependencyService.Get<INavigationService>().NavigateToSelectPopUpModal<int>(businessNames);
                }
                else
                {
                    // Without a picker, index 0 is used, which is the first name in sorted order.
                    res = 0;
                }

                if (res != -1)
                {
                    // The business entry is reset, and rule set 2 is registered again for the
                    // newly picked business.
                    BusinessEntry = new();
                    AddValidations(2);
                    // A blank display name is filled with the real name so the entry below never
                    // shows empty. This changes the stored business object, so it is written in a
                    // transaction.
                    if (string.IsNullOrWhiteSpace(businesses[res].BusinessDisplayName))
                    {
                        _realmDb.Write(() => businesses[res].BusinessDisplayName = businesses[res].BusinessName);
                    }
                    // The picked business becomes current. Its BusinessName, not its display name,
                    // is the key sent to GetLocations.
                    BusinessSetup.Business = businesses[res];
                    IsSpinner = true;
                    // The request sends a LocationSetup with an empty LocationName along with the
                    // business name, and it can be cancelled through _cancellationTokenSource.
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
                        // On success, the entry shows the display name filled in above. Locations
                        // gets the fetched list, and the location and register choices start again
                        // from empty, with rule sets 3 and 4 registered once more.
                        BusinessEntry = new ValidatableObject<string>
                        {
                            Value = businesses[res].BusinessDisplayName
                        };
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
                        // An unexpected status is reported, and the location list stays as it was.
                        await DependencyService.Get<IErrorReportingService>().GetError(locationResponse.Item2);
                    }
                    IsSpinner = false;
                }
            }
        }
        /// <summary>
        /// Puts the wizard back at its start. It builds eight gray steps, where each Order equals
        /// its Index plus one (Index 0 has Order 1, and Index 7 has Order 8). It also clears every
        /// entry and sets an empty BusinessInfo.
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

            // SelectedTab was just set to 0, so this highlights the first step.
            Steps.Where(x => x.Index == SelectedTab).FirstOrDefault().BackgroundColor = PrimaryColor;

            BusinessEntry = new();
            RegisterEntry = new();
            LocationEntry = new();
            TaxEntry = new();
            // Business, Location and Register start as new empty objects, so later code can set
            // their fields without checking for null.
            BusinessSetup = new BusinessInfo()
            {
                Business = new Models.RealmModels.BusinessSetup(),
                Location = new LocationSetup(),
                Register = new Models.RealmModels.Register()

            };
            // Every step's rules are registered here; AddValidations with Other adds them all.
            AddValidations((int)ValidationsType.Other);
        }
        /// <summary>
        /// Adds the electronic tender step, with Index 8, to the end of Steps. The check on Order
        /// means a second call adds nothing and leaves NextSaveText alone.
        /// </summary>
        private void AddElectronicTenderStep()
        {
            if (Steps.Where(x => x.Order == (int)BusinessSetUpSteps.ElectronicTenderScreenSetup).FirstOrDefault() == null)
            {
                NextSaveText = "Next";
                Steps.Add(new()
                {
                    Icon = "\uDB83\uDCB1",
                    Index = 8,
                    BackgroundColor = Color.LightGray,
                    BackgroundColor1 = Color.LightGray,
                    Order = (int)BusinessSetUpSteps.ElectronicTenderScreenSetup
                });
            }
        }

        /// <summary>
        /// Loads locations in one of three ways. If the first Realm user has businesses, the work
        /// goes to GetBusinessLocations. If the user has none, locations are fetched for the
        /// current business and the location page is opened. If there is no user, GetBusinessSetup
        /// loads the stored setup instead.
        /// </summary>
        private async Task GetLocations()
        {
            try
            {
                // A second call made while one is already running returns at once.
                if (IsBusy)
                {
                    return;
                }
                IsBusy = true;
                // Locations is emptied before any load, so the earlier list is not shown while the
                // new one loads.
                Locations = new();
                var res = _realmDb.All<Models.RealmModels.User>().FirstOrDefault();
                if (res != null)
                {
                    if (res.BusinessSetup.Count > 0)
                    {
                        // GetBusinessLocations is async void and is not awaited. The finally block
                        // below can therefore clear IsBusy and IsSpinner while its picker and
                        // request are still pending.
                        GetBusinessLocations();
                    }
                    else
                    {
                        IsSpinner = true;
                        // The request uses the BusinessName already held in
                        // BusinessSetup.Business, because this user has no stored businesses to
                        // choose from.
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
                                Value = BusinessSetup.Business.BusinessDisplayName
                            };
                            Locations = new(locationResponse.Item1);
                            BusinessSetup.Location = new();
                            BusinessSetup.Register = new();
                            LocationEntry = new();
                            RegisterEntry = new();
                            AddValidations(3);
                            AddValidations(4);
                            // Only this path opens AddEditLocationPage, and it does so after the
                            // location fields and rules have been reset.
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
                    // IsBusy is cleared first, or GetBusinessSetup's own IsBusy guard would return at once.
                    IsBusy = false;
                    GetBusinessSetup();
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                // This runs on every path, including the early return on logout, so the busy flags
                // never stay set.
                IsBusy = false;
                IsSpinner = false;

            }

        }

        /// <summary>
        /// Reads the first stored BusinessInfo and sets BusinessSetup to a new BusinessInfo. That
        /// new object points to the stored Business, Location and Register and copies the
        /// UniqueIdentificationCode. When nothing is stored, BusinessSetup keeps its current value,
        /// but the change is still announced in finally.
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
                    // Only the outer BusinessInfo is new. Its Business, Location and Register are
                    // the same objects the query returned.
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
        /// Looks up the zip code typed in the location form and fills in City and State from the
        /// result. IsBusy stops overlapping lookups.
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
                // int.Parse reads the zip as a number, so "02134" is sent as 2134. Text that is
                // not a number throws here and ends the lookup in the catch.
                var res = await DependencyService.Get<IConfigurationService>().ZipInfoService(int.Parse(AddEditLocation.Zip.Value), _cancellationTokenSource.Token);
                if (res.Item2.ResponseCode == ResponseCode.Success)
                {
                    // City and State change only when the lookup returns a non-empty City. State
                    // gets the full state name from State_fullname.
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
                // The form change is announced even when the lookup failed, so bindings always
                // re-read AddEditLocation.
                OnPropertyChanged(nameof(AddEditLocation));
                IsBusy = false;
                IsSpinner = false;
            }
        }
        /// <summary>
        /// Loads the US state list into States.
        /// </summary>
        private async Task GetUSStates()
        {
            try
            {
                var res = await DependencyService.Get<IConfigurationService>().GetUSStates();
                // States is replaced with a new collection built from the result, not changed in
                // place.
                States = new(res);
            }
            catch (Exception ex)
            {

            }
            finally
            {
                // The change is announced even after a failure, so bindings re-read whatever
                // States holds at that point.
                OnPropertyChanged(nameof(States));
            }
        }
        /// <summary>
        /// Announces ten properties at once, so bindings re-read each of them after several were
        /// changed together.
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
