using System;
using System.Linq;
using Host;
using POSCrossApp.Enums;
using POSCrossApp.Views;
using POSCrossApp.Views.PopUpModels;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;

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
            app.Run(() =>
            {
                var page = app.CurrentPage;
                page.Entry("Email").Type(OwnerEmail);
                page.Entry("Password").Type(OwnerPassword);
                page.Button("Log In").Press();
            });
            Require(app.WaitFor(() => app.CurrentPage is SetupPage), app, "SetupPage after sign-in");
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

        public static Button NextButton(Page page)
        {
            var tab = (View)page.Find<TabView>().Content;
            return tab.Find<Button>(b => b.Text == "Next" || b.Text == "Save");
        }

        static void Require(bool ok, AppHost app, string what)
        {
            if (!ok)
                throw new Exception($"Expected {what}; shown: {app.Describe()}; dialogs: {string.Join(" | ", app.Dialogs.Shown)}");
        }
    }
}
