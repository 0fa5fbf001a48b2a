/*
 * Covers the app's sign-in, log-in, log-out and session actions against the test server. Each body
 * starts its own AppHost in a fresh context through Sandbox.Run. Some bodies change the server
 * store under its lock before the action that reads it. Results are checked on the current page,
 * in app.Dialogs, in the local Realm or in Application.Current.Properties. LogOutFromHome and
 * Override are shared steps: the first goes from HomePage back to LogInPage, and the second drives
 * the manager code popup on the pay out tile.
 */
using System;
using System.IO;
using System.Linq;
using Host;
using POSCrossApp.Enums;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Utilities;
using POSCrossApp.ViewModels;
using POSCrossApp.Views;
using POSCrossApp.Views.PopUpModels;
using POSCrossApp.Views.PopUps;
using Realms;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xunit;

namespace POS.Tests
{
    public class SessionTests
    {
        [Fact]
        public void ClientSignInRefusesBadInputAndExpiredAccountThenGoesToSetup() => Sandbox.Run(typeof(SessionTests), nameof(ClientSignIn));

        [Fact]
        public void SignUpAndForgotPasswordOpenTheirLinks() => Sandbox.Run(typeof(SessionTests), nameof(Links));

        [Fact]
        public void UserLogInByShortNameRefusesOtherLocation() => Sandbox.Run(typeof(SessionTests), nameof(UserLogIn));

        [Fact]
        public void FingerprintLogInSaysNoSensor() => Sandbox.Run(typeof(SessionTests), nameof(Fingerprint));

        [Fact]
        public void SwitchBusinessClearsTheDevice() => Sandbox.Run(typeof(SessionTests), nameof(SwitchBusiness));

        [Fact]
        public void LogOutFromFunctionButtonFlyoutAndOnUnauthorisedReply() => Sandbox.Run(typeof(SessionTests), nameof(LogOut));

        [Fact]
        public void CheckInAndOutAreStored() => Sandbox.Run(typeof(SessionTests), nameof(CheckInOut));

        [Fact]
        public void ManagerOverrideLetsAGuardedActionGoOn() => Sandbox.Run(typeof(SessionTests), nameof(ManagerOverride));

        static void ClientSignIn()
        {
            using var app = AppHost.Start();
            Steps.SignIn(app, "owner.demostore.example", Steps.OwnerPassword);
            // A malformed address must be refused with exactly this alert text.
            Assert.Equal("Alert: Please provide valid email address.", app.Dialogs.Last);
            Steps.SignIn(app, Steps.OwnerEmail, "wrong");
            // Counting dialogs makes the test wait for the server's reply instead of reading the
            // previous alert again.
            Assert.True(app.WaitFor(() => app.Dialogs.Shown.Count == 2));
            Assert.Contains("InvalidUserNameOrPassword", app.Dialogs.Last);
            Assert.IsType<ClientLogInPage>(app.CurrentPage);
            // A refused sign-in leaves no User in the local Realm.
            Assert.Empty(Realm.GetInstance().All<User>());
            // The owner's first business is marked expired to reach that refusal, then set back to
            // DeploymentCompleted so the last sign-in succeeds.
            lock (app.Server.Store)
                app.Server.Store.User(Steps.OwnerEmail)["BusinessSetup"][0]["AccountStatus"] = (int)AccountStatus.AccountExpired;
            Steps.SignIn(app, Steps.OwnerEmail, Steps.OwnerPassword);
            Assert.True(app.WaitFor(() => app.Dialogs.Shown.Count == 3));
            Assert.Equal("Alert!: Your Account is expired.", app.Dialogs.Last);
            Assert.IsType<ClientLogInPage>(app.CurrentPage);
            lock (app.Server.Store)
                app.Server.Store.User(Steps.OwnerEmail)["BusinessSetup"][0]["AccountStatus"] = (int)AccountStatus.DeploymentCompleted;

            // With valid credentials the app goes to SetupPage, and the stored flags say the
            // client is signed in but setup is not complete.
            Steps.SignIn(app);
            Assert.IsType<SetupPage>(app.CurrentPage);
            Assert.Equal("U1001", Realm.GetInstance().All<User>().Single().UserID);
            Assert.True((bool)Application.Current.Properties[SettingKey.IsClientLogggedIn.ToString()]);
            Assert.False((bool)Application.Current.Properties[SettingKey.IsCompleteSetup.ToString()]);
        }

        static void Links()
        {
            // The console is swapped before the app starts so both link openings are captured; the
            // old writer is restored in finally.
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                using var app = AppHost.Start();
                // Sign Up is pressed on the first page; the app then goes home and logs out so
                // that Forgot Password can be pressed on the log-in page.
                app.Run(() => app.CurrentPage.Button("Don't have an account? Sign Up").Press());
                app.WaitForIdle();
                Steps.ToHome(app);
                LogOutFromHome(app);
                app.Run(() => app.CurrentPage.Button("Forgot Password?").Press());
                app.WaitForIdle();
            }
            finally
            {
                Console.SetOut(console);
            }
            // Lines starting with "Browser: " give the opened links, expected in order as the
            // contact link, then the forgot password link.
            var opened = output.ToString().Split('\n').Where(l => l.StartsWith("Browser: ")).Select(l => l.Substring(9).Trim());
            Assert.Equal(new[] { GlobalVariables.Instance.GetHost(Hosts.ContactUsLink), GlobalVariables.Instance.GetHost(Hosts.ForgotPasswordLink) }, opened);
        }

        static void LogOutFromHome(AppHost app)
        {
            // Waiting for idle after LogInPage appears lets the page finish loading before the
            // caller's next press.
            app.Run(() => app.CurrentPage.Tappable(HomePageActions.LogOut).Tap());
            Assert.True(app.WaitFor(() => app.CurrentPage is LogInPage));
            app.WaitForIdle();
        }

        static void UserLogIn()
        {
            using var app = AppHost.Start();
            Steps.ToHome(app);
            LogOutFromHome(app);

            // The clerk's log-in must be refused with Unauthorized Access, and the app stays on
            // LogInPage.
            Steps.LogInAs(app, "clerk", "Clerk#2026");
            Assert.True(app.WaitFor(() => app.CurrentPage is LogInPage));
            Assert.Equal("Alert: Unauthorized Access!", app.Dialogs.Last);

            Steps.LogInAs(app, "cashier", "Cashier#2026");
            Assert.True(app.WaitFor(() => app.CurrentPage is HomePage));
            app.WaitForIdle();
            // The short name "cashier" ends up as the full username held by UserViewModel.
            Assert.Equal("cashier@demostore", app.Run(() => DependencyService.Get<UserViewModel>().User.Username));
        }

        static void Fingerprint()
        {
            using var app = AppHost.Start();
            // Fingerprint log-in is switched on for location 1 before the app loads it, so the
            // button is offered.
            lock (app.Server.Store)
                app.Server.Store.Location("1")["SecurityConfig"]["EnableLogInByFingerPrint"] = true;
            Steps.ToHome(app);
            LogOutFromHome(app);
            app.Run(() => app.CurrentPage.Button("Log In with Fingerprint").Press());
            app.WaitForIdle();
            // Without a sensor the button stays visible, an alert explains why, and the page does
            // not change.
            Assert.True(app.Run(() => app.CurrentPage.Button("Log In with Fingerprint").IsVisible));
            Assert.Equal("Alert: Biometric authentication is not available or is not configured.", app.Dialogs.Last);
            Assert.IsType<LogInPage>(app.CurrentPage);
        }

        static void SwitchBusiness()
        {
            using var app = AppHost.Start();
            Steps.ToHome(app);
            LogOutFromHome(app);
            app.Run(() => app.CurrentPage.Button("Switch Business").Press());
            Assert.True(app.WaitFor(() => app.CurrentPage is ClientLogInPage));
            app.WaitForIdle();
            // Switching business asks for a restart and wipes local data: Realm users and products
            // are gone, the stored email is empty and the client flag is false.
            Assert.Equal("Info: Please restart POS App!", app.Dialogs.Last);
            var realm = Realm.GetInstance();
            Assert.Empty(realm.All<User>());
            Assert.Empty(realm.All<Product>());
            Assert.Equal("", Application.Current.Properties[SettingKey.Email.ToString()]);
            Assert.False((bool)Application.Current.Properties[SettingKey.IsClientLogggedIn.ToString()]);
        }

        static void LogOut()
        {
            using var app = AppHost.Start();
            Steps.ToHome(app);
            SaleSteps.ToDashboard(app);
            // First way out: the dashboard's Log Out function button.
            SaleSteps.Tap(app, "Log Out");
            Assert.True(app.WaitFor(() => app.CurrentPage is LogInPage));
            app.WaitForIdle();
            Steps.LogInAs(app, "cashier", "Cashier#2026");
            Assert.True(app.WaitFor(() => app.CurrentPage is HomePage));
            app.WaitForIdle();

            // Second way out: the flyout entry, which must also empty the stored token.
            Steps.FromFlyout(app, ActionEnum.LogOutPage);
            Assert.True(app.WaitFor(() => app.CurrentPage is LogInPage));
            app.WaitForIdle();
            Assert.Equal("", Application.Current.Properties[SettingKey.Token.ToString()]);

            Steps.LogInAs(app, "cashier", "Cashier#2026");
            Assert.True(app.WaitFor(() => app.CurrentPage is HomePage));
            app.WaitForIdle();
            // Third way out: with the server's tokens cleared, the call made by Check In is
            // rejected and the app must return to LogInPage.
            lock (app.Server.Store)
                app.Server.Store.Tokens.Clear();
            app.Run(() => app.CurrentPage.Find<Button>(b => Equals(b.CommandParameter, HomePageActions.CheckInCheckOut)).Press());
            Assert.True(app.WaitFor(() => app.CurrentPage is LogInPage));
        }

        static void CheckInOut()
        {
            using var app = AppHost.Start();
            Steps.ToHome(app);
            Assert.NotNull(app.Run(() => app.CurrentPage.Find<Label>(l => l.Text == "Olivia Owner")));
            // The button is found by its command parameter because its text switches between Check
            // In and Check Out.
            Button TimeButton() => app.Run(() => app.CurrentPage.Find<Button>(b => Equals(b.CommandParameter, HomePageActions.CheckInCheckOut)));
            var button = TimeButton();
            Assert.Equal("Check In", app.Run(() => button.Text));
            app.Run(() => button.Press());
            Assert.True(app.WaitFor(() => button.Text == "Check Out"));
            LogOutFromHome(app);
            Steps.LogInAs(app, Steps.OwnerEmail, Steps.OwnerPassword);
            Assert.True(app.WaitFor(() => app.CurrentPage is HomePage));
            // The button is looked up again after logging back in, since the HomePage shown now
            // may be a new one.
            button = TimeButton();
            // The checked-in state must survive a log out and log in.
            Assert.True(app.WaitFor(() => button.Text == "Check Out"), button.Text);
            app.Run(() => button.Press());
            Assert.True(app.WaitFor(() => button.Text == "Check In"));
            // The server must hold one check-in (type 0) followed by one check-out (type 1) for
            // U1001.
            lock (app.Server.Store)
                Assert.Equal(new[] { 0, 1 }, app.Server.Store.List("TimeAttendance").Where(t => (string)t["UserId"] == "U1001").Select(t => (int)t["Type"]));
        }

        static void ManagerOverride()
        {
            using var app = AppHost.Start();
            Steps.ToHome(app);
            LogOutFromHome(app);
            Steps.LogInAs(app, "cashier", "Cashier#2026");
            Assert.True(app.WaitFor(() => app.CurrentPage is HomePage));
            app.WaitForIdle();

            // A wrong code leaves HomePage shown, while the right code lets the pay out page open.
            Override(app, "9999");
            Assert.IsType<HomePage>(app.CurrentPage);
            Override(app, "1234");
            Assert.True(app.WaitFor(() => app.CurrentPage is PayOutModel));
        }

        static void Override(AppHost app, string code)
        {
            Steps.Tile(app, ResourceKey.PAYOUTTXTHOME);
            // The guarded tile must open the manager override popup as the last open popup.
            Assert.True(app.WaitFor(() => NavigationExtensions.OpenPopups.LastOrDefault() is ManagerOverridePopUp));
            app.Run(() =>
            {
                var popup = (ManagerOverridePopUp)NavigationExtensions.OpenPopups.Last();
                ((View)popup.Content).Find<Entry>(e => e.Placeholder == "Manager Code").Type(code);
                ((View)popup.Content).Button("Ok").Press();
            });
            // Waits until every popup is closed and the home view model is not busy, so the caller
            // sees the outcome of the code.
            Assert.True(app.WaitFor(() => !NavigationExtensions.OpenPopups.Any() && !DependencyService.Get<HomeViewModel>().IsBusy));
            app.WaitForIdle();
        }
    }
}
