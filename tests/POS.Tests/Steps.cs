using System;
using System.Linq;
using Host;
using POSCrossApp.Enums;
using POSCrossApp.Views;
using POSCrossApp.Views.PopUpModels;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xunit;

namespace POS.Tests
{
    /// <summary>The steps every job starts with: client sign-in, the setup wizard, the home page.</summary>
    public static class Steps
    {
        public const string OwnerEmail = "owner@demostore.example";
        public const string OwnerPassword = "Owner#2026";

        /// <summary>Signs in as the seed owner on ClientLogInPage; ends on SetupPage.</summary>
        public static void SignIn(AppHost app)
        {
            SignIn(app, OwnerEmail, OwnerPassword);
            Require(app.WaitFor(() => app.CurrentPage is SetupPage), app, "SetupPage after sign-in");
            app.WaitForIdle();
        }

        /// <summary>Fills ClientLogInPage's email and password and presses Log In; ends with the app idle.</summary>
        public static void SignIn(AppHost app, string email, string password)
        {
            app.Run(() =>
            {
                var page = app.CurrentPage;
                page.Entry("Email").Type(email);
                page.Entry("Password").Type(password);
                page.Button("Log In").Press();
            });
            app.WaitForIdle();
        }

        /// <summary>Fills LogInPage's user name (or email) and password and presses Log In; ends with the app idle.</summary>
        public static void LogInAs(AppHost app, string name, string password)
        {
            app.Run(() =>
            {
                app.CurrentPage.Entry("Email or user name").Type(name);
                app.CurrentPage.Entry("Password").Type(password);
                app.CurrentPage.Button("Log In").Press();
            });
            app.WaitForIdle();
        }

        /// <summary>
        /// Completes the setup wizard on SetupPage: the first location and register from the server's lists, Next
        /// through every tab; ends on HomePage. onTab, if given, runs with the tab's index before its Next is pressed.
        /// </summary>
        public static void SetUp(AppHost app, Action<int> onTab = null)
        {
            Require(app.WaitFor(() => !string.IsNullOrEmpty(app.CurrentPage.Entry("Select Business").Text)), app, "business chosen");
            Choose(app, BusinessSetupPageActions.OpenLocationList, 0);
            Require(app.WaitFor(() => !string.IsNullOrEmpty(app.CurrentPage.Entry("Select Location").Text)), app, "location chosen");
            Choose(app, BusinessSetupPageActions.OpenRegisterList, 0);
            Require(app.WaitFor(() => !string.IsNullOrEmpty(app.CurrentPage.Entry("Select Register").Text)), app, "register chosen");
            NextThrough(app, onTab);
        }

        /// <summary>Presses Next through every tab of SetupPage; ends on HomePage. onTab as in SetUp.</summary>
        public static void NextThrough(AppHost app, Action<int> onTab = null)
        {
            for (int i = 0; i < 12 && app.CurrentPage is SetupPage; i++)
            {
                var tab = app.Run(() => app.CurrentPage.Find<TabView>().SelectedIndex);
                onTab?.Invoke(tab);
                app.Run(() => NextButton(app.CurrentPage).Press());
                app.WaitFor(() => !(app.CurrentPage is SetupPage) || app.CurrentPage.Find<TabView>().SelectedIndex != tab, 5000);
                app.WaitForIdle();
            }
            Require(app.WaitFor(() => app.CurrentPage is HomePage), app, "HomePage after setup");
            app.WaitForIdle();
        }

        /// <summary>Signs in and completes setup; ends on HomePage with the app idle.</summary>
        public static void ToHome(AppHost app)
        {
            SignIn(app);
            SetUp(app);
        }

        /// <summary>Taps the setup field whose touch command opens a list, and picks the item at the index.</summary>
        static void Choose(AppHost app, BusinessSetupPageActions action, int index)
        {
            app.Run(() => app.CurrentPage.Tappable(action).Tap());
            Pick(app, index);
        }

        /// <summary>Picks the item at the index on the open SelectPopUpModal.</summary>
        public static void Pick(AppHost app, int index)
        {
            Require(app.WaitFor(() => app.CurrentPage is SelectPopUpModal), app, "a list to pick from");
            app.Run(() =>
            {
                var list = app.CurrentPage.Find<ListView>();
                list.SelectedItem = list.ItemsSource.Cast<object>().ElementAt(index);
            });
            app.WaitFor(() => !(app.CurrentPage is SelectPopUpModal));
            app.WaitForIdle();
        }

        /// <summary>
        /// Picks the item at the index on the open row menu (ActionSheetPopUpModal). The server holds its answers
        /// until the menu has closed, as a network would: on loopback a reply could land while the pop is under way.
        /// </summary>
        public static void PickAction(AppHost app, int index)
        {
            Assert.True(app.WaitFor(() => app.CurrentPage is ActionSheetPopUpModal), app.Describe());
            app.WaitForIdle();
            lock (app.Server.Store)
            {
                app.Run(() =>
                {
                    var list = app.CurrentPage.Find<ListView>();
                    list.SelectedItem = list.ItemsSource.Cast<object>().ElementAt(index);
                });
                Assert.True(app.WaitFor(() => !(app.CurrentPage is ActionSheetPopUpModal)), app.Describe());
            }
            app.WaitForIdle();
        }

        /// <summary>Presses the HomePage tile that shows the text of the language resource; ends with the app idle.</summary>
        public static void Tile(AppHost app, ResourceKey key)
        {
            Assert.True(app.WaitFor(() => app.CurrentPage is HomePage));
            app.Run(() =>
            {
                var text = (string)Application.Current.Resources[key.ToString()];
                Assert.False(string.IsNullOrEmpty(text));
                app.CurrentPage.Button(text).Press();
            });
            app.WaitForIdle();
        }

        /// <summary>From the dashboard (the home page has no flyout), opens the flyout and taps its item with the action.</summary>
        public static void FromFlyout(AppHost app, ActionEnum action)
        {
            if (app.CurrentPage is HomePage)
                Tile(app, ResourceKey.CREATEINVOICETXTHOME);
            NavigationTests.OpenFlyout(app);
            NavigationTests.Menu(app, action);
        }

        public static Button NextButton(Page page)
        {
            var tab = (View)page.Find<TabView>().Content;
            return tab.Find<Button>(b => b.Text == "Next" || b.Text == "Save");
        }

        internal static void Require(bool ok, AppHost app, string what)
        {
            if (!ok)
                throw new Exception($"Expected {what}; shown: {app.Describe()}; dialogs: {string.Join(" | ", app.Dialogs.Shown)}");
        }
    }
}
