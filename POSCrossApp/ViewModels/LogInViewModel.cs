/*
 * Backs the login screen: it holds the branding text and images shown there, the typed email and
 * password, and one command that routes page actions to their handlers. Email login signs in
 * through the user service, stores the tokens and credentials, then fetches the user record, saves
 * it to Realm, and uses the account status and the business and location match to decide whether
 * the session becomes logged in. Fingerprint login verifies the user biometrically, then repeats
 * the same sign-in using the email setting and the password in secure storage, which this class
 * saves after a token is received. Switching business clears persisted flags, credentials and
 * Realm tables, resets other view models and returns to the main page. Session state is shared
 * through GlobalVariables.Instance and the setting service, and the code keeps the two in step.
 */
using System;
using System.Linq;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;
using POSCrossApp.Enums;
using POSCrossApp.Extensions;
using POSCrossApp.Interfaces;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;
using Realms;
namespace POSCrossApp.ViewModels
{
    /// <summary>
    /// Uses _realmDb, _navigationService, _cancellationTokenSource, IsBusy, IsSpinner and AppTitle,
    /// which are not declared here and so come from CrudVMBase.
    /// </summary>
    public class LogInViewModel : CrudVMBase
    {
        private string _slogan = "Welcome to Connect";

        private string _image = "http://media.example/crs/group.png";

        private string _icon = "http://media.example/crs/connect.png";

        private string _displayName = "Connect";

        /// <summary>
        /// Email and Password start empty and are cleared again after a successful login, so the
        /// fields do not keep old credentials.
        /// </summary>
        private string _email = "";

        private string _password = "";

        /// <summary>
        /// A single command whose LogInPageActions argument picks the handler in PerformAction.
        /// </summary>
        private Command<LogInPageActions> _actionCommand;

        public string DisplayName
        {
            get
            {
                return _displayName;
            }
            set
            {
                _displayName = value;
                // Each setter raises the change with a literal name, which must match the property
                // name exactly or bound views will not refresh.
                OnPropertyChanged("DisplayName");
            }
        }

        public string Slogan
        {
            get
            {
                return _slogan;
            }
            set
            {
                _slogan = value;
                OnPropertyChanged("Slogan");
            }
        }

        public string Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
                OnPropertyChanged("Image");
            }
        }

        public string Icon
        {
            get
            {
                return _icon;
            }
            set
            {
                _icon = value;
                OnPropertyChanged("Icon");
            }
        }

        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                _email = value;
                OnPropertyChanged("Email");
            }
        }

        /// <summary>
        /// Calls the setting service again on every read and blocks on the task's Result to return
        /// a plain bool.
        /// </summary>
        public bool IsUseFingerPrint => DependencyService.Get<ISettingService>().GetSetting<bool>(SettingKey.IsFingerPrint).Result;

        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                OnPropertyChanged("Password");
            }
        }

        public Command<LogInPageActions> ActionCommand => _actionCommand;

        public LogInViewModel()
        {
            // The command is built in the constructor, so ActionCommand is ready before the page
            // binds to it.
            _actionCommand = new Command<LogInPageActions>(PerformAction);
            // Notifies the default Image, Icon and Slogan values so bindings show them at once.
            RaiseAllMembers();
        }
        /// <summary>
        /// Being async void, the command does not wait for this method. The login handlers are also
        /// async void and are not awaited, so this returns before a login finishes.
        /// </summary>
        public async void PerformAction(LogInPageActions obj)
        {
            
            switch (obj)
            {
                case LogInPageActions.SwitchBusiness:
                    try
                    {
                        // Nothing is cleared unless the user confirms with Yes.
                        if (await DependencyService.Get<IDialogService>().DisplayConfirm("Alert", "Are you sure you want to switch business?", "Yes", "No"))
                        {
                            DependencyService.Get<ClientLogInViewModel>().IsGettingUserInfo = false;
                            // Each flag is written to persisted settings and then mirrored into
                            // GlobalVariables, so stored and in-memory state agree after the
                            // switch.
                            await DependencyService.Get<ISettingService>().SaveSetting(SettingKey.IsClientLogggedIn, false);
                            GlobalVariables.Instance.IsClientLoggedIn = false;
                            await DependencyService.Get<ISettingService>().SaveSetting(SettingKey.IsLoggedIn, false);
                            GlobalVariables.Instance.IsLoggedIn = false;
                            await DependencyService.Get<ISettingService>().SaveSetting(SettingKey.IsCompleteSetup, false);
                            GlobalVariables.Instance.IsSetupComplete = false;
                            await DependencyService.Get<ISettingService>().SaveSetting(SettingKey.DraftInvoice, "");
                            await DependencyService.Get<ISettingService>().SaveSetting(SettingKey.IsSignedUp, false);
                            GlobalVariables.Instance.IsSignedUp = false;
                            // Removes the password that fingerprint login reads from secure
                            // storage.
                            SecureStorage.Remove(SettingKey.Password.ToString());
                            await DependencyService.Get<ISettingService>().SaveSetting(SettingKey.Email, "");
                            // All listed Realm types are deleted inside one transaction. If an
                            // exception is thrown before Commit, disposing the transaction
                            // discards these deletions.
                            using (Transaction transaction = _realmDb.BeginWrite())
                            {
                                _realmDb.RemoveAll<User>();
                                _realmDb.RemoveAll<POSCrossApp.Models.RealmModels.PrQty>();
                                _realmDb.RemoveAll<VersionInfo>();
                                _realmDb.RemoveAll<BusinessSetup>();
                                _realmDb.RemoveAll<AppLangResource>();
                                _realmDb.RemoveAll<Department>();
                                _realmDb.RemoveAll<POSCrossApp.Models.RealmModels.Discount>();
                                _realmDb.RemoveAll<POSCrossApp.Models.RealmModels.FunctionCategory>();
                                _realmDb.RemoveAll<POSCrossApp.Models.RealmModels.FunctionButton>();
                                _realmDb.RemoveAll<POSCrossApp.Models.RealmModels.TodayMoney>();
                                _realmDb.RemoveAll<POSCrossApp.Models.RealmModels.Unit>();
                                _realmDb.RemoveAll<POSCrossApp.Models.RealmModels.Product>();
                                transaction.Commit();
                            }

                            // Other view models fetched from DependencyService keep their
                            // in-memory cart, function and setup data, so each is reset explicitly
                            // after the database is cleared.
                            DependencyService.Get<CartViewModel>().CartItems = new System.Collections.ObjectModel.ObservableCollection<CartItem>();
                            DependencyService.Get<CartViewModel>().CurrentInvoice = null;
                            DependencyService.Get<FunctionViewModel>().PerformAction(FunctionActions.ResetValues);
                            DependencyService.Get<BusinessSetupViewModel>().PerformAction(BusinessSetupPageActions.ResetValues);
                            await DependencyService.Get<INavigationService>().ReplaceMainPage(AppPages.MainPage);
                            // The restart notice appears only after the main page has been
                            // replaced.
                            await DependencyService.Get<IDialogService>().DisplayAlert("Info", "Please restart POS App!", "Ok");
                        }
                    }
                    catch (System.Exception)
                    {

                    }
                    break;
                case LogInPageActions.LogInByFingerPrint:
                    LogInByFingerPrint();
                    break;
                case LogInPageActions.LogInByEmail:
                    LogInByEmail();
                    break;
                case LogInPageActions.ForgotPassword:
                    try
                    {
                        // Opens the forgot-password host in the browser, and any exception is
                        // reported as a missing browser.
                        await Browser.OpenAsync(GlobalVariables.Instance.GetHost(Hosts.ForgotPasswordLink));
                    }
                    catch (Exception)
                    {
                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Currently there is no browser install on your device.", "Ok");
                    }
                    break;
                case LogInPageActions.GetBusinessInfo:
                    try
                    {
                        // Only the first stored BusinessInfo is used. If none exists, the current
                        // branding values stay as they are.
                        BusinessInfo businessInfo = _realmDb.All<BusinessInfo>().FirstOrDefault();
                        if (businessInfo != null)
                        {
                            // Each value falls back when Business or its field is null. For
                            // example, a null Slogan with AppTitle "Connect" gives "Welcome to
                            // Connect".
                            DisplayName = businessInfo.Business?.BusinessDisplayName ?? AppTitle;
                            Image = businessInfo.Business?.BackgroundImage ?? "http://media.example/crs/group.png";
                            Icon = businessInfo.Business?.Logo ?? "http://media.example/crs/connect.png";
                            Slogan = businessInfo.Business?.Slogan ?? ("Welcome to " + AppTitle);
                        }
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        // Raised in finally so the page refreshes even when the lookup failed or
                        // found nothing. DisplayName is not listed because its setter already
                        // raised it.
                        OnPropertyChanged("Image");
                        OnPropertyChanged("Icon");
                        OnPropertyChanged("Slogan");
                    }
                    break;
            }
        }
        /// <summary>
        /// Checks that biometrics are available before prompting. After a successful scan, it does
        /// not sign in itself but hands off to LogInByEmail with isFinger set.
        /// </summary>
        private async void LogInByFingerPrint()
        {

            try
            {
                if (await CrossFingerprint.Current.IsAvailableAsync())
                {
                    AuthenticationRequestConfiguration authRequest = new AuthenticationRequestConfiguration("Authentication", "Authenticate access to your personal data");
                    FingerprintAuthenticationResult result = await CrossFingerprint.Current.AuthenticateAsync(authRequest);
                    if (result.Authenticated)
                    {
                        LogInByEmail(isFinger: true);
                    }
                    else
                    {
                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Access Denied!", "Ok");
                    }
                }
                else
                {
                    await DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Biometric authentication is not available or is not configured.", "Ok");
                }
            }
            catch (System.Exception)
            {

            }
        }
        private async void LogInByEmail(bool isFinger = false)
        {
            
            // Repeated taps while a sign-in is running are ignored. IsBusy is set only after the
            // empty-field check below passes.
            if (IsBusy)
            {
                return;
            }
            try
            {
                // Only typed logins are checked for blanks. Fingerprint login takes its
                // credentials from storage instead.
                if (!isFinger && (string.IsNullOrWhiteSpace(Email) || string.IsNullOrWhiteSpace(Password)))
                {
                    await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.INFOALERT, ResourceKey.ENTEREMAILPASSWORDALERT, ResourceKey.OKALERT);
                    return;
                }
                string email = "";
                string password = "";
                IsSpinner = true;
                IsBusy = true;
                Tuple<UserRensponse, CustomResponse> result;
                if (isFinger)
                {
                    email = await DependencyService.Get<ISettingService>().GetSetting<string>(SettingKey.Email);
                    password = await SecureStorage.GetAsync(SettingKey.Password.ToString());
                    result = await DependencyService.Get<IUserService>().SignIn(email, password, _cancellationTokenSource.Token);
                }
                else
                {
                    email = Email;
                    password = Password;
                    // Input that is not an email is treated as a username and given the business
                    // domain. For example, "cashier1" with BusinessName "Shop" becomes
                    // "cashier1@shop".
                    if (!Email.IsValidEmail())
                    {
                        email += ("@" + GlobalVariables.Instance.BusinessName.ToLower());
                    }
                    result = await DependencyService.Get<IUserService>().SignIn(email, Password, _cancellationTokenSource.Token);
                }
                // Success needs both a Success response code and a non-blank access token. A
                // Success response with an empty token shows the incorrect username or password
                // alert instead.
                if (result.Item2.ResponseCode == ResponseCode.Success)
                {
                    if (!string.IsNullOrWhiteSpace(result.Item1.Access_Token))
                    {
                        // Tokens, email and password are saved before the user record is fetched,
                        // so they stay stored even if a later check rejects the user or forces a
                        // logout.
                        GlobalVariables.Instance.Token = (result.Item1.Access_Token);
                        await DependencyService.Get<ISettingService>().SaveSetting(SettingKey.Token, GlobalVariables.Instance.Token);
                        GlobalVariables.Instance.RefreshToken = (result.Item1.Refresh_Token);
                        await DependencyService.Get<ISettingService>().SaveSetting(SettingKey.RefreshToken, GlobalVariables.Instance.RefreshToken);
                        GlobalVariables.Instance.UserEmail = (email);
                        await DependencyService.Get<ISettingService>().SaveSetting(SettingKey.Email, email);
                        await SecureStorage.SetAsync(SettingKey.Password.ToString(), password);
                        Tuple<User, CustomResponse> userInfoResult = await DependencyService.Get<IUserService>().GetUserInfo(email, _cancellationTokenSource.Token);
                        // An unauthorized user-info response shows the server message and forces a
                        // logout.
                        if (userInfoResult.Item2.ResponseCode == ResponseCode.UnAuthorized)
                        {
                            await DependencyService.Get<IDialogService>().DisplayAlert("Alert", userInfoResult.Item2.Message, "Ok");
                            DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(force: true);
                        }
                        else if (userInfoResult.Item2.ResponseCode == ResponseCode.Success)
                        {
                            // Asks UserViewModel to load business info. Because PerformAction is
                            // not awaited, this runs alongside the rest of this method.
                            DependencyService.Get<UserViewModel>().PerformAction(UserPageActions.GetBusinessInfo);
                            if (!string.IsNullOrWhiteSpace(userInfoResult.Item1.UserID))
                            {
                                // Any previously stored User rows are removed in a separate
                                // committed write before the fresh record is added, so at most
                                // this user's record remains.
                                using (Transaction transaction = _realmDb.BeginWrite())
                                {
                                    _realmDb.RemoveAll<User>();
                                    transaction.Commit();
                                }

                                _realmDb.Write(delegate
                                {
                                    // update: true makes Add replace an existing object with the
                                    // same primary key instead of failing.
                                    _realmDb.Add(userInfoResult.Item1, update: true);
                                });
                                GlobalVariables.Instance.User = userInfoResult.Item1;
                                // The status of the first BusinessSetup decides the outcome. The
                                // four listed statuses only show a message and leave IsLoggedIn
                                // unchanged.
                                switch (GlobalVariables.Instance.User.BusinessSetup.FirstOrDefault().AccountStatus)
                                {
                                    case AccountStatus.DeactivatedAccount:
                                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert!", "Please check your email to activate your account.", "Ok");
                                        break;
                                    case AccountStatus.AccountExpired:
                                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert!", "Your Account is expired.", "Ok");
                                        break;
                                    case AccountStatus.ActivatedAccount:
                                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert!", "Your Business account setup is in progress. Please wait for confirmation email.", "Ok");
                                        break;
                                    case AccountStatus.DeploymentInProgress:
                                        await DependencyService.Get<IDialogService>().DisplayAlert("Alert!", "Your Business account setup is in progress. Please wait for confirmation email.", "Ok");
                                        break;
                                    default:
                                        // The user must have a completed business setup, a company
                                        // name equal to the current business name, and a location
                                        // list containing the current location id as a string. Any
                                        // mismatch forces a logout.
                                        if (!GlobalVariables.Instance.User.IsBusinessSetup)
                                        {
                                            await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.ALERTALERT, ResourceKey.COMPLETEBUSINESSSETUPALERT, ResourceKey.OKALERT);
                                        }
                                        else if (userInfoResult.Item1.CompanyName != GlobalVariables.Instance.Business.Business.BusinessName || userInfoResult.Item1.UserLocations.Count == 0 || !userInfoResult.Item1.UserLocations.Contains(GlobalVariables.Instance.Business.Location.LocationId.ToString()))
                                        {
                                            await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.ALERTALERT, ResourceKey.UNAUTHORIZEALERT, ResourceKey.OKALERT);
                                            DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(force: true);
                                        }
                                        else
                                        {
                                            // This is the only branch that marks the session as
                                            // logged in and leaves the login page.
                                            await DependencyService.Get<ISettingService>().SaveSetting(SettingKey.IsLoggedIn, true);
                                            GlobalVariables.Instance.IsLoggedIn = true;
                                            Email = "";
                                            Password = "";
                                            await _navigationService.ReplaceMainPage(AppPages.MainPage);
                                        }
                                        break;
                                }
                            }
                        }
                        else
                        {
                            // Any other user-info response code goes to the error reporting
                            // service.
                            await DependencyService.Get<IErrorReportingService>().GetError(userInfoResult.Item2);
                        }
                    }
                    else
                    {
                        // Reached when sign-in reports Success but returns no access token.
                        await DependencyService.Get<IDialogService>().DisplayAlert(ResourceKey.ALERTALERT, ResourceKey.INCORRECTUSERNAMEPASSWORDALERT, ResourceKey.OKALERT);
                    }
                }
                else
                {
                    // A failed sign-in response is passed to the error reporting service rather
                    // than shown here.
                    await DependencyService.Get<IErrorReportingService>().GetError(result.Item2);
                }
            }
            catch (System.Exception)
            {
                // Any exception in the flow, including storage and network failures, becomes one
                // generic alert.
                await DependencyService.Get<IDialogService>().DisplayAlert("Alert", "Unable to log in. Please try again.", "Ok");
            }
            finally
            {
                // Always stops the spinner and refreshes the credential fields. IsBusy is released
                // last, so a new attempt can only start after cleanup.
                IsSpinner = false;
                OnPropertyChanged("Email");
                OnPropertyChanged("Password");
                IsBusy = false;
            }
        }
        /// <summary>
        /// Re-raises only the three image and slogan properties. DisplayName, Email and Password
        /// are not included.
        /// </summary>
        public void RaiseAllMembers()
        {
            OnPropertyChanged("Image");
            OnPropertyChanged("Icon");
            OnPropertyChanged("Slogan");
        }
    }
}
