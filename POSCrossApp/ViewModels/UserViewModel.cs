/*
 * Keeps the signed-in user, the business record, and the user's rights and role names in step
 * across server calls, the local Realm database and the app-wide GlobalVariables singleton, and
 * raises change notifications so bound views refresh. The server methods fetch through
 * IUserService. On success they replace stored data by first removing every object of that type,
 * then adding or assigning the new objects. An UnAuthorized response leads to the shell's logout
 * command instead. The local methods copy the first stored User or BusinessInfo back into
 * properties and GlobalVariables, and the location, register and business requests take their ids
 * from GlobalVariables.Instance.Business, so that object must be loaded first. Methods that take
 * isSpinner toggle the spinner around their work, and errors are shown only when isError is true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;

using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.RealmModels.Account;
using POSCrossApp.Models.RealmModels.Account.Permission;
using POSCrossApp.Services;
using POSCrossApp.Utilities;
using POSCrossApp.Views.PopUps;
using Xamarin.Forms.Internals;
using POSCrossApp.Views;
using POSCrossApp.Models;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.ViewModels
{
    /// <summary>
    /// Relies on the inherited _realmDb, _cancellationTokenSource, IsSpinnerLoading,
    /// OnPropertyChanged and OnLoadingCompleted, none of which are declared here.
    /// </summary>
    public class UserViewModel : CrudVMBase
    {
        #region Public properties

        /// <summary>
        /// Each setter raises a notification on every assignment, even when the value is unchanged,
        /// so repeated loads always refresh bindings.
        /// </summary>
        public User User { get => _user; set { _user = value; OnPropertyChanged("User"); } }
        public BusinessInfo Business { get => _business; set { _business = value; OnPropertyChanged("Business"); } }
        /// <summary>
        /// A display string of role names joined with ", ", built by GetRolesFromLocal, rather than
        /// a collection.
        /// </summary>
        public string Roles { get => _roles; set { _roles = value; OnPropertyChanged("Roles"); } }

        /// <summary>
        /// The list is only ever replaced as a whole, never changed in place, so this setter's
        /// notification is what tells bindings about new rights.
        /// </summary>
        public List<Rights> Rights { get => _rights; set { _rights = value; OnPropertyChanged("Rights"); } }


        /// <summary>
        /// Lets a view trigger PerformAction with a UserPageActions value as the command parameter.
        /// </summary>
        public Command<UserPageActions> ActionCommand { get => _actionCommand; }
        #endregion

        #region Private properties

        /// <summary>
        /// Starts as an empty instance, so bindings and the null checks in the local role and
        /// rights loaders see an object before any load has run.
        /// </summary>
        private User _user = new User();
        private BusinessInfo _business = new BusinessInfo();
        private string _roles;

        private List<Rights> _rights;

        private readonly Command<UserPageActions> _actionCommand;

        #endregion


        #region Public Methods


        public UserViewModel() : base()
        {
            // Created once here and exposed read-only, so the command instance never changes
            // during the view model's life.
            _actionCommand = new Command<UserPageActions>(PerformAction);
        }

        /// <summary>
        /// Fetches the business setup for the global user id and business name. On success it
        /// clears stored BusinessSetup objects, links the first returned item to the first stored
        /// BusinessInfo, then stores the whole returned collection. For example, with two setups
        /// returned, only the first becomes business.Business, but both are written.
        /// </summary>
        public async Task GetBusinessFromServer(bool isSpinner = true, bool isError = true)
        {
            try
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = true;
                }
                // Reads GlobalVariables.Instance.Business.Business, so the business must already
                // be loaded into the global.
                var res = await DependencyService.Get<IUserService>().GetBusiness(GlobalVariables.Instance.Business.Business.UserID, GlobalVariables.Instance.Business.Business.BusinessName, _cancellationTokenSource.Token);
                if (res.Item2.ResponseCode == ResponseCode.Success)
                {
                    // The Realm work is posted to the main thread, so it can still be pending when
                    // the finally block turns the spinner off.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        using (var trans = _realmDb.BeginWrite())
                        {
                            // The delete is committed in its own transaction before anything new
                            // is written. No old setup survives alongside the new ones.
                            _realmDb.RemoveAll<BusinessSetup>();
                            trans.Commit();
                        }

                        // A BusinessInfo must already be stored, since the first one found
                        // receives the new setup.
                        var business = _realmDb.All<BusinessInfo>().FirstOrDefault();
                        _realmDb.Write(() =>
                        {
                            business.Business = res.Item1.FirstOrDefault();
                        });

                        _realmDb.Write(() =>
                        {
                            // Passing true updates objects with matching primary keys instead of
                            // failing on duplicates.
                            _realmDb.Add(res.Item1, true);
                        });
                    });
                }
                else if (isError)
                {
                    // This method has no separate UnAuthorized branch: every non-success response
                    // goes to the error service.
                    await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Runs on success, failure and exception alike, so the spinner is never left on by
                // this method.
                if (isSpinner)
                {
                    IsSpinnerLoading = false;
                }
            }
        }

        /// <summary>
        /// Two calls in sequence: the location itself, then the electronic tender configuration for
        /// the same location id. The location is stored only when both succeed. If the second call
        /// is UnAuthorized, the shell logs out and the fetched location is discarded.
        /// </summary>
        public async Task GetLocationFromServer(bool isSpinner = true, bool isError = true)
        {
            try
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = true;
                }
                var res = await DependencyService.Get<IUserService>().GetLocation(GlobalVariables.Instance.Business.Location.LocationId.ToString(), _cancellationTokenSource.Token);
                if (res.Item2.ResponseCode == ResponseCode.Success)
                {
                    var cc = await DependencyService.Get<IUserService>().GetElectronicTender(GlobalVariables.Instance.Business.Location.LocationId.ToString(),
                        GlobalVariables.Instance.Business.Business.BusinessName, _cancellationTokenSource.Token);

                    if(cc.Item2.ResponseCode == ResponseCode.UnAuthorized)
                    {
                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    }
                    else if (cc.Item2.ResponseCode == ResponseCode.Success)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            // Attaches the tender configuration to the location before it is
                            // written, so both are stored together.
                            res.Item1.CCProcessConfig = cc.Item1;

                            var business = _realmDb.All<BusinessInfo>().FirstOrDefault();
                            using (var trans = _realmDb.BeginWrite())
                            {
                                // Clears every stored LocationSetup, including the one business
                                // currently points to, before the new one is assigned.
                                _realmDb.RemoveAll<LocationSetup>();
                                trans.Commit();
                            }

                            _realmDb.Write(() =>
                            {
                                // Assigning the new object to a property of the stored
                                // BusinessInfo inside the write adds it to the database as part of
                                // that record.
                                business.Location = res.Item1;
                            });
                        });
                    }
                    else if (isError)
                    {
                        // Reports the tender call's response, not the location response, which had
                        // already succeeded.
                        await DependencyService.Get<IErrorReportingService>().GetError(cc.Item2);
                    }
                }
                else if (isError)
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                }

            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = false;
                }
            }
        }

        /// <summary>
        /// When the service returns true, the home screen is offered a green Check Out action.
        /// Otherwise it gets a red Check In action. There is no spinner handling here.
        /// </summary>
        internal async Task CheckTimeAttendance(bool isError)
        {
            try
            {
                var res = await DependencyService.Get<IUserService>().GetTimeAttendance(GlobalVariables.Instance.User.UserID, _cancellationTokenSource.Token);
                if(res.Item1)
                {
                    DependencyService.Get<HomeViewModel>().SetTime(new TimeModal() { Type = TAType.Checkout, Color = Color.Green, Icon = "\U000f0954", Text = "Check Out" });
                }
                else
                {
                    DependencyService.Get<HomeViewModel>().SetTime(new TimeModal() { Type = TAType.Checkin, Color = Color.Red, Icon = "\U000f0954", Text = "Check In" });
                    // The response is reported whenever the status is false and isError is set,
                    // even if the call itself went through.
                    if (isError)
                    {
                        await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Runs whatever the outcome, so loading is always marked complete and User and
                // Business are re-announced.
                OnLoadingCompleted(true);
                RaiseAllMembers();
            }
        }

        /// <summary>
        /// Same two-step pattern as GetLocationFromServer, but the request wraps the global
        /// register id in a LocationSetup with a single Register. The tender configuration is then
        /// looked up by register id instead of location id.
        /// </summary>
        public async Task GetRegisterFromServer(bool isSpinner = true, bool isError = true)
        {
            try
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = true;
                }
                // These request objects are CommonModel entities, separate from the Realm models
                // that are stored below.
                var res = await DependencyService.Get<IUserService>().GetRegister(new CommonModel.Entities.Account.LocationSetup
                {
                    LocationId = GlobalVariables.Instance.Business.Location.LocationId,
                    LocationName = GlobalVariables.Instance.LocationName,
                    Registers = new List<CommonModel.Entities.Account.Register>
                    {
                        new CommonModel.Entities.Account.Register
                        {
                            RegisterId = GlobalVariables.Instance.Business.Register.RegisterId,
                        }
                    }
                }, _cancellationTokenSource.Token);
                if (res.Item2.ResponseCode == ResponseCode.Success)
                {
                    var cc = await DependencyService.Get<IUserService>().GetElectronicTender(GlobalVariables.Instance.Business.Register.RegisterId.ToString(),
                        GlobalVariables.Instance.Business.Business.BusinessName, _cancellationTokenSource.Token);

                    if (cc.Item2.ResponseCode == ResponseCode.UnAuthorized)
                    {
                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    }
                    else if (cc.Item2.ResponseCode == ResponseCode.Success)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            res.Item1.CCProcessConfig = cc.Item1;

                            var business = _realmDb.All<BusinessInfo>().FirstOrDefault();
                            using (var trans = _realmDb.BeginWrite())
                            {
                                // Fully qualified to mean the Realm Register model, not the
                                // CommonModel Register used in the request.
                                _realmDb.RemoveAll<POSCrossApp.Models.RealmModels.Register>();
                                trans.Commit();
                            }

                            _realmDb.Write(() =>
                            {
                                // The returned register object replaces business.Register, with
                                // the tender configuration attached just above.
                                business.Register = res.Item1;
                            });
                        });
                    }
                    else if (isError)
                    {
                        await DependencyService.Get<IErrorReportingService>().GetError(cc.Item2);
                    }
                }
                else if (isError)
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                }

            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = false;
                }
            }
        }

        /// <summary>
        /// Copies every stored Rights object, without filtering by user, into the Rights property.
        /// If none are stored, the existing value is kept.
        /// </summary>
        internal async Task GetRightsFromLocal(bool isSpinner = true, bool isError = true)
        {
            try
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = true;
                }

                if (User is not null)
                {
                    // Rights Here
                    List<Rights> rights = _realmDb.All<Rights>().ToList();
                    if (rights.Any())
                    {
                        // A new list instance makes the setter fire and hands bindings a fresh
                        // reference.
                        Rights = new List<Rights>(rights);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = false;
                }
                // Always marks loading complete and re-raises User and Business, even when nothing
                // was loaded.
                OnLoadingCompleted(true);
                RaiseAllMembers();
            }
        }

        /// <summary>
        /// Matches each role id string in User.Role against stored roles by comparing
        /// RoleId.ToString(), then joins the matching names. For example, with User.Role ["1","3"]
        /// and stored roles 1 Admin, 2 Cashier and 3 Manager, Roles becomes "Admin, Manager".
        /// </summary>
        internal async Task GetRolesFromLocal(bool isSpinner = true, bool isError = true)
        {
            try
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = true;
                }

                if (User is not null)
                {
                    // Roles Here
                    List<Roles> roles = _realmDb.All<Roles>().ToList();
                    // With no stored roles, Roles keeps its previous value instead of being
                    // cleared.
                    if (roles.Any())
                    {
                        // Reset before appending. Every append below goes through the setter and
                        // raises a notification.
                        Roles = "";
                        foreach (var item in User.Role)
                        {
                            // Ids with no stored role are skipped. If several roles share an id,
                            // the first one wins.
                            Roles r = roles.Where(x => x.RoleId.ToString() == item).FirstOrDefault();
                            if (r != null)
                            {
                                Roles = Roles + r.Name + ", ";
                            }
                        }

                        // Trims the trailing separator. If no ids matched, Roles stays an empty
                        // string.
                        if (Roles.EndsWith(", "))
                        {
                            Roles = Roles.Remove(Roles.Length - 2);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = false;
                }
                OnLoadingCompleted(true);
                RaiseAllMembers();
            }
        }

        /// <summary>
        /// Loads the first stored user into User and the global, and the first stored BusinessInfo
        /// into the global only. Unlike GetBusinessInfo, it does not set the Business property.
        /// </summary>
        public async Task GetDataFromLocal(bool isSpinner = true, bool isError = true)
        {
            try
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = true;
                }

                // Get User
                List<User> list = _realmDb.All<User>().ToList();
                if (list.Any())
                {
                    User = list.FirstOrDefault();
                    GlobalVariables.Instance.User = list.FirstOrDefault();
                }

                // Get Business
                var listBusiness = _realmDb.All<BusinessInfo>();
                if (listBusiness.Any())
                {
                    // Provides the ids that the location, register, business and user requests
                    // read from GlobalVariables.
                    GlobalVariables.Instance.Business = listBusiness.FirstOrDefault();
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = false;
                }
                OnLoadingCompleted(true);
                RaiseAllMembers();
            }
        }

        /// <summary>
        /// Requests user info using the email of the first stored user, so a user must already be
        /// stored. The fetched user is accepted only if its company name equals the current
        /// business name and its locations include the current location id. Otherwise an alert is
        /// shown and the shell logs out. For example, UserLocations ["4","7"] with LocationId 7 is
        /// accepted, while ["4"] logs out.
        /// </summary>
        public async Task GetDataFromServer(bool isSpinner = true, bool isError = true)
        {
            try
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = true;
                }

                List<User> list = _realmDb.All<User>().ToList();
                var userInfoResult = await DependencyService.Get<IUserService>().GetUserInfo(list.FirstOrDefault().Email, _cancellationTokenSource.Token);

                if (userInfoResult.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    if (isError)
                    {
                        // Shows the server's own message with literal captions. The mismatch
                        // branch below uses resource keys instead.
                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert", userInfoResult.Item2.Message, "Ok");
                    }
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                }
                else if(userInfoResult.Item2.ResponseCode == ResponseCode.Success)
                {
                    // A negated OR, which means all three checks must hold: same company, at least
                    // one location, and the current location id among them.
                    if (!(userInfoResult.Item1.CompanyName != GlobalVariables.Instance.Business.Business.BusinessName || userInfoResult.Item1.UserLocations.Count == 0
                        || !userInfoResult.Item1.UserLocations.Contains(GlobalVariables.Instance.Business.Location.LocationId.ToString())))
                    {
                        // A blank UserID leaves the stored user unchanged, with no message.
                        if (!string.IsNullOrWhiteSpace(userInfoResult.Item1.UserID))
                        {
                            // Unlike the business, location and register writes, these run on the
                            // calling thread rather than being posted to the main thread.
                            using (var trans = _realmDb.BeginWrite())
                            {
                                _realmDb.RemoveAll<User>();
                                trans.Commit();
                            }

                            _realmDb.Write(() =>
                            {
                                _realmDb.Add(userInfoResult.Item1, true);
                            });
                            // The global and the property get the same server object that was just
                            // written.
                            GlobalVariables.Instance.User = userInfoResult.Item1;

                            User = userInfoResult.Item1;
                        }
                    }
                    else
                    {
                        if (isError)
                        {
                            await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.ALERTALERT, ResourceKey.UNAUTHORIZEALERT, ResourceKey.OKALERT);
                        }
                        DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                    }
                }
                else if (isError)
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(userInfoResult.Item2);
                }

            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = false;
                }
            }
        }

        /// <summary>
        /// On UnAuthorized it reports the error (if isError) and logs out. On success with a
        /// non-empty list, it replaces stored rights and the Rights property. An empty success list
        /// leaves both unchanged.
        /// </summary>
        internal async Task GetRightsFromServer(bool isSpinner = true, bool isError = true)
        {
            try
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = true;
                }

                var rightsResult = await DependencyService.Get<IUserService>().GetUserRights(_cancellationTokenSource.Token);
                if (rightsResult.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    if (isError)
                    {
                        await DependencyService.Get<IErrorReportingService>().GetError(rightsResult.Item2);
                    }
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                }
                else if (rightsResult.Item2.ResponseCode == ResponseCode.Success)
                {
                    if (rightsResult.Item1.Any())
                    {
                        // Update Rights
                        using (var trans = _realmDb.BeginWrite())
                        {
                            _realmDb.RemoveAll<Rights>();
                            trans.Commit();
                        }
                        _realmDb.Write(() =>
                        {
                            _realmDb.Add(rightsResult.Item1, true);
                        });
                        // The property takes the server list directly, the same instance that was
                        // just written.
                        Rights = rightsResult.Item1;
                    }
                }
                else if (isError)
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(rightsResult.Item2);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = false;
                }
            }
        }

        /// <summary>
        /// Mirrors GetRightsFromServer but only updates storage. The Roles string is rebuilt only
        /// when GetRolesFromLocal runs afterwards.
        /// </summary>
        internal async Task GetRolesFromServer(bool isSpinner = true, bool isError = true)
        {
            try
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = true;
                }

                var rolesResult = await DependencyService.Get<IUserService>().GetUserRoles(_cancellationTokenSource.Token);
                if (rolesResult.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    if(isError)
                    {
                        await DependencyService.Get<IErrorReportingService>().GetError(rolesResult.Item2);
                    }
                    // Logout runs whether or not the error was reported.
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                }
                else if (rolesResult.Item2.ResponseCode == ResponseCode.Success)
                {
                    if (rolesResult.Item1.Any())
                    {
                        // Update Roles
                        using (var trans = _realmDb.BeginWrite())
                        {
                            _realmDb.RemoveAll<Roles>();
                            trans.Commit();
                        }
                        _realmDb.Write(() =>
                        {
                            _realmDb.Add(rolesResult.Item1, true);
                        });
                    }
                }
                else if (isError)
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(rolesResult.Item2);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = false;
                }
            }
        }

        /// <summary>
        /// Values without a case do nothing.
        /// </summary>
        public void PerformAction(UserPageActions customerActions)
        {
            switch (customerActions)
            {
                case UserPageActions.RaiseAllMembers:
                    RaiseAllMembers();
                    break;
                case UserPageActions.GetUser:
                    // GetUser chains into GetBusinessInfo by itself, so both are loaded by this
                    // one action.
                    GetUser();
                    break;
                case UserPageActions.GetBusinessInfo:
                    GetBusinessInfo();
                    break;

            }
        }

        /// <summary>
        /// Casts the enum to its underlying int and looks for its string form in User.UserRights.
        /// For example, a value of 12 is found only if "12" is listed. If it is missing, the
        /// manager override popup decides.
        /// </summary>
        public async Task<bool> CheckRight(AppRights right, bool delay = false)
        {
            bool rights = false;
            try
            {
                int cat = (int)right;

                rights = User.UserRights.Contains(cat.ToString());

                if (!rights)
                {
                    // The popup result is turned into a string, and only the exact text "true"
                    // grants the right.
                    if ((await App.Current.MainPage.Navigation.ShowPopupAsync(new ManagerOverridePopUp())).ToString() == "true")
                    {
                        rights = true;
                    }

                    // The 500 ms pause happens only after the popup was shown, and only when the
                    // caller asks for it.
                    if (delay)
                    {
                        await Task.Delay(TimeSpan.FromMilliseconds(500));
                    }
                }
            }
            catch (Exception ex)
            {

            }
            // Stays false when any step throws, including when User.UserRights cannot be read.
            return rights;
        }

        /// <summary>
        /// Sends p as the override value together with the current location id. Returns true only
        /// when the response is Success and its flag is true.
        /// </summary>
        public async Task<bool> ManagerOverride(string p, bool isSpinner, bool isError)
        {
            bool managerOverride = false;
            try
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = true;
                }

                var res = await DependencyService.Get<IUserService>().GetManagerOverride(new POSCrossApp.Services.ManagerOverride
                {
                    LocationId = GlobalVariables.Instance.Business.Location.LocationId.ToString(),
                    Override = p
                }, _cancellationTokenSource.Token);

                // This is not an else-if chain. After an UnAuthorized logout, the next check also
                // fails the Success test, so the error service is called too when isError is set.
                if (res.Item2.ResponseCode == ResponseCode.UnAuthorized)
                {
                    if (isError)
                    {
                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert", res.Item2.Message, "Ok");
                    }
                    DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                }

                if (res.Item2.ResponseCode == ResponseCode.Success)
                {
                    if (res.Item1)
                    {
                        managerOverride = true;
                    }
                }
                else if (isError)
                {
                    await DependencyService.Get<IErrorReportingService>().GetError(res.Item2);
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                if (isSpinner)
                {
                    IsSpinnerLoading = false;
                }
            }
            return managerOverride;
        }
        #endregion


        #region Private Methods

        /// <summary>
        /// Loads the first stored user into User and the global. The finally block always moves on
        /// to loading the business, even if reading the user threw.
        /// </summary>
        private void GetUser()
        {
            try
            {
                var list = _realmDb.All<User>();
                if (list.Any())
                {
                    User = list.FirstOrDefault();
                    GlobalVariables.Instance.User = User;
                }
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Routed through PerformAction rather than calling GetBusinessInfo directly. The
                // result is the same.
                PerformAction(UserPageActions.GetBusinessInfo);
            }

        }


        /// <summary>
        /// Sets both the Business property and the global. It has no exception handling, so a
        /// failure here reaches the command that invoked it.
        /// </summary>
        private void GetBusinessInfo()
        {
            // Get Business
            var list = _realmDb.All<BusinessInfo>();
            if (list.Any())
            {
                Business = list.FirstOrDefault();
                GlobalVariables.Instance.Business = Business;
            }
        }

        /// <summary>
        /// Re-announces only User and Business, not Roles or Rights, which notify through their own
        /// setters.
        /// </summary>
        void RaiseAllMembers()
        {
            OnPropertyChanged(nameof(User));
            OnPropertyChanged(nameof(Business));
        }
        #endregion
    }
}
