/*
 * Runs a client sign-in screen. The page binds Email and Password and sends ClientLogInPageActions
 * values through ActionCommand, which either runs the sign-in flow or opens a contact link in a
 * browser. Sign-in checks the input and calls the user service, then stores the returned tokens
 * and email on the shared GlobalVariables instance and in settings. It then fetches the user
 * record, replaces the locally stored User in Realm and branches on the first business setup's
 * account status. The logged-in flags are saved and the main page opened only when that status
 * reaches the default case and the business is set up.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Text;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace POSCrossApp.ViewModels
{
    public class ClientLogInViewModel : CrudVMBase
    {
        private string _email = "";
        private string _password = "";
        /// <summary>
        /// Initial text shown while the user record is fetched; nothing in this class assigns
        /// LoadingText after construction.
        /// </summary>
        private string _loadingText = "Fetching User Info...";

        private Command<Enums.ClientLogInPageActions> _actionCommand;
        /// <summary>
        /// Set once a token is received; cleared by the status alerts, the incomplete-setup alert,
        /// the user-info error path and the exception handler, but left set on the path that opens
        /// the main page.
        /// </summary>
        private bool _isGettingUserInfo = false;

        public string LoadingText
        {
            get => _loadingText;
            set
            {
                _loadingText = value;
                OnPropertyChanged(nameof(LoadingText));
            }
        }

        /// <summary>
        /// Like the other bound properties, the setter raises a change notification on every
        /// assignment, even when the value is the same.
        /// </summary>
        public string Email
        {
            get => _email;
            set
            {
                _email = value;
                OnPropertyChanged(nameof(Email));
            }
        }

        public bool IsGettingUserInfo
        {
            get => _isGettingUserInfo;
            set
            {
                _isGettingUserInfo = value;
                OnPropertyChanged(nameof(IsGettingUserInfo));
            }
        }

        public string Password
        {
            get => _password;
            set
            {
                _password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        /// <summary>
        /// Exposes the single command built in the constructor; the page supplies the action as the
        /// command parameter.
        /// </summary>
        public Command<Enums.ClientLogInPageActions> ActionCommand => _actionCommand;

        public ClientLogInViewModel()
        {
            // Only an execute delegate is given, so CanExecute always returns true and repeated
            // taps are stopped by the IsBusy check in LogIn.
            _actionCommand = new Command<Enums.ClientLogInPageActions>(PerformAction);
            RaiseAllMembers();
        }

        /// <summary>
        /// LogIn is itself async void and is not awaited, so PerformAction returns before sign-in
        /// finishes; any action value other than LogIn and SignUp does nothing.
        /// </summary>
        public async void PerformAction(Enums.ClientLogInPageActions obj)
        {
            switch (obj)
            {
                case Enums.ClientLogInPageActions.LogIn:
                    LogIn();
                    break;
                case Enums.ClientLogInPageActions.SignUp:
                    // Opens the contact-us host taken from the global settings; any exception from
                    // the launch is reported to the user as a missing browser.
                    try
                    {
                        await Browser.OpenAsync(Utilities.GlobalVariables.Instance.GetHost(Utilities.Hosts.ContactUsLink));
                    }
                    catch (Exception e)
                    {
                        await DependencyService.Get<Interfaces.IDialogService>().DisplayAlert("Alert", "Currently there is no browser install on your device.", "Ok");
                    }
                    break;
            }
        }
        private async void LogIn()
        {
            // A second tap while a sign-in is running returns silently; IsBusy is set only after
            // validation passes, so a validation alert does not block a retry.
            if (IsBusy)
                return;
            try
            {
                // The result is consulted only when both fields are non-blank, because blank input
                // goes to the enter-email-and-password alert at the end instead.
                bool isValidEmail = new EmailAddressAttribute().IsValid(Email);
                if ((!string.IsNullOrWhiteSpace(Email)) && !string.IsNullOrWhiteSpace(Password))
                {
                    if (isValidEmail == false)
                    {
                        await DependencyService.Get<Interfaces.IDialogService>().DisplayAlert("Alert", "Please provide valid email address.", "Ok");
                        return;
                    }
                    // The spinner covers only the sign-in request, which receives the token of the
                    // shared _cancellationTokenSource.
                    IsSpinner = true;
                    IsBusy = true;
                    var signInResult = await DependencyService.Get<Interfaces.IUserService>().SignIn(Email, Password, _cancellationTokenSource.Token);
                    // Item1 carries the token payload and Item2 the response status; a non-success
                    // status is handed to the error reporter further down.
                    if (signInResult.Item2.ResponseCode == Enums.ResponseCode.Success)
                    {
                        // A success response with a blank access token is treated as a wrong email
                        // or password.
                        if (!string.IsNullOrWhiteSpace(signInResult.Item1.Access_Token))
                        {
                            // Swaps the spinner for the user-info loading state before the slower
                            // persistence and fetch steps.
                            IsSpinner = false;
                            IsGettingUserInfo = true;
                            // Each value is set on the global instance and then persisted through
                            // the setting service. All three are stored before the account status
                            // is checked, so they stay saved even when a status alert later stops
                            // entry.
                            Utilities.GlobalVariables.Instance.Token = signInResult.Item1.Access_Token;
                            await DependencyService.Get<Interfaces.ISettingService>().SaveSetting(Enums.SettingKey.Token, Utilities.GlobalVariables.Instance.Token);
                            Utilities.GlobalVariables.Instance.RefreshToken = signInResult.Item1.Refresh_Token;
                            await DependencyService.Get<Interfaces.ISettingService>().SaveSetting(Enums.SettingKey.RefreshToken, Utilities.GlobalVariables.Instance.RefreshToken);
                            Utilities.GlobalVariables.Instance.UserEmail = Email;
                            await DependencyService.Get<Interfaces.ISettingService>().SaveSetting(Enums.SettingKey.Email, Email);
                            // Kept in the device's secure storage for the fingerprint sign-in.
                            await SecureStorage.SetAsync(Enums.SettingKey.Password.ToString(), Password);
                            var userInfoResult = await DependencyService.Get<Interfaces.IUserService>().GetUserInfo(Email, _cancellationTokenSource.Token);
                            // On an unauthorized user-info response the server's message is shown,
                            // then the main shell's log-out command runs with true.
                            if (userInfoResult.Item2.ResponseCode == Enums.ResponseCode.UnAuthorized)
                            {
                                await DependencyService.Get<Interfaces.IDialogService>().DisplayAlert("Alert", userInfoResult.Item2.Message, "Ok");
                                DependencyService.Get<MainShellViewModel>().OpenLogOutCommand(true);
                            }
                            else if (userInfoResult.Item2.ResponseCode == Enums.ResponseCode.Success)
                            {
                                // A success with a blank UserID ends the flow without an alert.
                                if ((!string.IsNullOrWhiteSpace(userInfoResult.Item1.UserID)))
                                {
                                    // Every stored User is deleted and committed before the new
                                    // record is added, so afterwards the table holds only the user
                                    // who just signed in.
                                    using (var write = _realmDb.BeginWrite())
                                    {
                                        _realmDb.RemoveAll<Models.RealmModels.User>();
                                        write.Commit();
                                    }

                                    _realmDb.Write(() =>
                                    {
                                        // Passing true makes Realm update an object with a
                                        // matching primary key instead of throwing on the
                                        // duplicate.
                                        _realmDb.Add(userInfoResult.Item1, true);
                                    });
                                    Utilities.GlobalVariables.Instance.User = userInfoResult.Item1;

                                    // Branches on the first business setup entry: each of the four
                                    // named statuses shows an alert and stops, and any other
                                    // status falls through to the IsBusinessSetup check.
                                    switch (Utilities.GlobalVariables.Instance.User.BusinessSetup.FirstOrDefault().AccountStatus)
                                    {
                                        case Models.RealmModels.AccountStatus.DeactivatedAccount:
                                            await DependencyService.Get<Interfaces.IDialogService>().DisplayAlert("Alert!", "Please check your email to activate your account.", "Ok");
                                            IsGettingUserInfo = false;
                                            break;
                                        case Models.RealmModels.AccountStatus.AccountExpired:
                                            await DependencyService.Get<Interfaces.IDialogService>().DisplayAlert("Alert!", "Your Account is expired.", "Ok");
                                            IsGettingUserInfo = false;
                                            break;
                                        case Models.RealmModels.AccountStatus.ActivatedAccount:
                                            await DependencyService.Get<Interfaces.IDialogService>().DisplayAlert("Alert!", "Your Business account setup is in progress. Please wait for confirmation email.", "Ok");
                                            IsGettingUserInfo = false;
                                            break;
                                        case Models.RealmModels.AccountStatus.DeploymentInProgress:
                                            IsGettingUserInfo = false;
                                            await DependencyService.Get<Interfaces.IDialogService>().DisplayAlert("Alert!", "Your Business account setup is in progress. Please wait for confirmation email.", "Ok");
                                            break;
                                        default:
                                            // The client and logged-in flags are saved as true and
                                            // setup-complete as false, and the same three values
                                            // are mirrored on the global instance so the rest of
                                            // the app sees them immediately.
                                            if (Utilities.GlobalVariables.Instance.User.IsBusinessSetup)
                                            {
                                                await DependencyService.Get<Interfaces.ISettingService>().SaveSetting(Enums.SettingKey.IsClientLogggedIn, true);
                                                await DependencyService.Get<Interfaces.ISettingService>().SaveSetting(Enums.SettingKey.IsLoggedIn, true);
                                                await DependencyService.Get<Interfaces.ISettingService>().SaveSetting(Enums.SettingKey.IsCompleteSetup, false);
                                                Utilities.GlobalVariables.Instance.IsSetupComplete = false;
                                                Utilities.GlobalVariables.Instance.IsClientLoggedIn = true;
                                                Utilities.GlobalVariables.Instance.IsLoggedIn = true;
                                                // Prepares the shared BusinessSetupViewModel: its
                                                // close button is hidden and its BusinessSetup is
                                                // stamped with this device's id. The assignment is
                                                // made inside a Realm write transaction, which Realm
                                                // requires when the object is managed by the
                                                // database.
                                                DependencyService.Get<BusinessSetupViewModel>().IsShowCloseButton = false;
                                                using (var write = _realmDb.BeginWrite())
                                                {
                                                    DependencyService.Get<BusinessSetupViewModel>().BusinessSetup.UniqueIdentificationCode = DependencyService.Get<Interfaces.IGetDeviceIdService>().GetDeviceId();
                                                    write.Commit();
                                                }
                                                // The credentials are cleared before the main page
                                                // replaces the root, so the bound fields are empty
                                                // afterwards.
                                                Email = "";
                                                Password = "";
                                                await _navigationService.ReplaceMainPage(Enums.AppPages.MainPage);
                                            }
                                            else
                                            {
                                                IsGettingUserInfo = false;
                                                await DependencyService.Get<Interfaces.IDialogService>().DisplayAlert(Enums.ResourceKey.ALERTALERT, Enums.ResourceKey.COMPLETEBUSINESSSETUPALERT, Enums.ResourceKey.OKALERT);
                                            }
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // Any other user-info status goes to the error reporter and ends
                                // the loading state.
                                await DependencyService.Get<Interfaces.IErrorReportingService>().GetError(userInfoResult.Item2);
                                IsGettingUserInfo = false;
                            }
                        }
                        else
                        {
                            await DependencyService.Get<Interfaces.IDialogService>().DisplayAlert(Enums.ResourceKey.ALERTALERT, Enums.ResourceKey.INCORRECTUSERNAMEPASSWORDALERT, Enums.ResourceKey.OKALERT);
                        }
                    }
                    else
                    {
                        // A non-success sign-in status is passed to the error reporter, which
                        // receives the whole response object.
                        await DependencyService.Get<Interfaces.IErrorReportingService>().GetError(signInResult.Item2);
                    }
                }
                else
                {
                    // Reached when either field is null, empty or whitespace only.
                    await DependencyService.Get<Interfaces.IDialogService>().DisplayAlert(Enums.ResourceKey.INFOALERT, Enums.ResourceKey.ENTEREMAILPASSWORDALERT, Enums.ResourceKey.OKALERT);
                }
            }
            catch(Exception e)
            {
                // Any exception, including ones from settings, secure storage or Realm, ends the
                // loading state and shows the exception's message.
                IsGettingUserInfo = false;
                await DependencyService.Get<Interfaces.IDialogService>().DisplayAlert("Alert", e.Message, "Ok");
            }
            finally
            {
                // Runs on every exit, including the early return after the invalid-email alert. It
                // clears the spinner and busy flag and re-announces the bound fields so the page
                // shows their current values.
                IsSpinner = false;
                OnPropertyChanged(nameof(Email));
                OnPropertyChanged(nameof(Password));
                OnPropertyChanged(nameof(IsGettingUserInfo));
                IsBusy = false;
            }
        }

        public void RaiseAllMembers()
        {
        }
    }
}
