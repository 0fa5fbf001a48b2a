/*
 * Drives the setup wizard end to end through AppHost. Each xUnit fact hands its class and a
 * private static scenario name to Sandbox.Run. Scenarios sign in with Steps, act on the
 * SetupPage's TabView inside app.Run, and wait with WaitFor and WaitForIdle between actions.
 * Results are checked in three places: the server's Store (read under a lock on it), the Realm
 * BusinessInfo record, and Application.Current.Properties. The tab index is the thread through
 * every scenario: 0 picks business, location and register, 8 and 9 add a location or a register,
 * and 10 holds the card terminal.
 */
using System.Linq;
using Host;
using POSCrossApp.Enums;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.ViewModels;
using POSCrossApp.Views;
using POSCrossApp.Views.PopUpModels;
using Realms;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xunit;

namespace POS.Tests
{
    public class SetupTests
    {
        [Fact]
        public void WizardSavesEachStepAndFinishes() => Sandbox.Run(typeof(SetupTests), nameof(Wizard));

        [Fact]
        public void WizardRefusesAnEmptyRequiredField() => Sandbox.Run(typeof(SetupTests), nameof(RequiredField));

        [Fact]
        public void AddLocationAndRegisterDuringSetup() => Sandbox.Run(typeof(SetupTests), nameof(AddLocationAndRegister));

        [Fact]
        public void DiscoverFindsTheCardTerminal() => Sandbox.Run(typeof(SetupTests), nameof(CardTerminal));

        [Fact]
        public void BusinessSetupReopensFromTheFlyout() => Sandbox.Run(typeof(SetupTests), nameof(Reopen));

        /// <summary>
        /// Reads SelectedIndex through app.Run, so it is safe to call inside WaitFor predicates.
        /// </summary>
        static int Tab(AppHost app) => app.Run(() => app.CurrentPage.Find<TabView>().SelectedIndex);

        /// <summary>
        /// Unlike Tab, this does not go through app.Run; it reads the page on whichever thread
        /// calls it.
        /// </summary>
        static View CurrentTab(AppHost app) => (View)app.CurrentPage.Find<TabView>().Content;

        static void Wizard()
        {
            using var app = AppHost.Start();
            Steps.SignIn(app);
            // Steps.NextThrough invokes onTab once per loop pass, so each index visited by Next is
            // recorded once, even when the callback moves Back and forward again.
            var tabs = new System.Collections.Generic.List<int>();
            Steps.SetUp(app, tab =>
            {
                tabs.Add(tab);
                // Tapping tab 1's checkbox clears the item-discount setting, which the asserts
                // below expect to be false on the server and in Realm.
                if (tab == 1)
                    app.Run(() => CurrentTab(app).Tappable(CurrentTab(app).Find<CheckBox>()).Tap());
                // On tab 2, going Back to 1 and Next again must land on 2 once more, so the outer
                // loop continues from where it left off.
                if (tab == 2)
                {
                    app.Run(() => CurrentTab(app).Button("Back").Press());
                    Assert.True(app.WaitFor(() => Tab(app) == 1));
                    app.Run(() => Steps.NextButton(app.CurrentPage).Press());
                    Assert.True(app.WaitFor(() => Tab(app) == 2));
                    app.WaitForIdle();
                }
            });
            // Indexes 8 and 9 are absent because they are only reached through the Add New
            // buttons. The last Next on tab 10 leaves SetupPage.
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 10 }, tabs);
            // The server's Store is read under a lock on it, as everywhere in these tests.
            lock (app.Server.Store)
                Assert.False((bool)app.Server.Store.Register("101")["CashHandlingConfig"]["AllowItemDiscount"]);
            // Properties are keyed by the SettingKey member's name.
            Assert.True((bool)Application.Current.Properties[SettingKey.IsCompleteSetup.ToString()]);
            Assert.Equal("Register 1", Application.Current.Properties[SettingKey.RegisterName.ToString()]);
            // Single also asserts that setup left exactly one BusinessInfo record.
            var info = Realm.GetInstance().All<BusinessInfo>().Single();
            Assert.Equal("Main Street", info.Location.LocationName);
            Assert.False(info.Register.CashHandlingConfig.AllowItemDiscount);
        }

        static void RequiredField()
        {
            using var app = AppHost.Start();
            Steps.SignIn(app);
            Assert.True(app.WaitFor(() => !string.IsNullOrEmpty(app.CurrentPage.Entry("Select Business").Text)));
            // Presses Next with no location chosen; only the business has been filled in at this
            // point.
            app.Run(() => Steps.NextButton(app.CurrentPage).Press());
            app.WaitForIdle();
            // Validation keeps the wizard on tab 0.
            Assert.Equal(0, Tab(app));
            // The Location label keeps its caption in span 0 and the error message in span 1. The
            // ?. skips labels that have no FormattedText.
            var error = app.Run(() => app.CurrentPage.Find<Label>(l => l.FormattedText?.Spans[0].Text == "Location* ").FormattedText.Spans[1].Text);
            Assert.False(string.IsNullOrEmpty(error));
        }

        static void AddLocationAndRegister()
        {
            using var app = AppHost.Start();
            Steps.SignIn(app);
            Assert.True(app.WaitFor(() => !string.IsNullOrEmpty(app.CurrentPage.Entry("Select Business").Text)));
            app.Run(() => app.CurrentPage.Button("Add New Location").Press());
            app.WaitForIdle();
            // Add New Location jumps straight to tab 8.
            Assert.Equal(8, Tab(app));
            // Next on an empty location form must not leave tab 8.
            app.Run(() => Steps.NextButton(app.CurrentPage).Press());
            app.WaitForIdle();
            Assert.Equal(8, Tab(app));
            app.Run(() =>
            {
                var view = CurrentTab(app);
                view.Entry("Name...").Type("Lake Side");
                view.Entry("Phone No...").Type("(312) 555-0100");
                view.Entry("Country...").Type("US");
                view.Entry("Address...").Type("1 Lake Shore Drive");
                var zip = view.Entry("Zip Code...");
                zip.Type("60601");
                // Leaving the zip entry triggers the lookup that fills City and State.
                zip.Leave();
            });
            // City and State are not typed by the test, so their values must come from the zip
            // lookup.
            Assert.True(app.WaitFor(() => CurrentTab(app).Entry("City...").Text == "Chicago"));
            Assert.Equal("Illinois", app.Run(() => CurrentTab(app).Entry("State...").Text));
            app.Run(() => CurrentTab(app).Tappable(BusinessSetupPageActions.OpenStates).Tap());
            Assert.True(app.WaitFor(() => app.CurrentPage is SelectPopUpModal));
            Assert.Contains("Illinois", app.Run(() => app.CurrentPage.Find<ListView>().ItemsSource.Cast<string>()));
            // Pick takes an index, so the index of the state's name is looked up in the list
            // first.
            Steps.Pick(app, app.Run(() => app.CurrentPage.Find<ListView>().ItemsSource.Cast<string>().ToList().IndexOf("Illinois")));
            app.Run(() => Steps.NextButton(app.CurrentPage).Press());
            // Save returns to tab 0, and the new location is posted to the server.
            Assert.True(app.WaitFor(() => Tab(app) == 0));
            app.WaitForIdle();
            lock (app.Server.Store)
                Assert.Contains(app.Server.Store.Locations, l => (string)l["LocationName"] == "Lake Side" && (string)l["City"] == "Chicago");
            // The newly saved location becomes the current selection.
            Assert.Equal("Lake Side", app.Run(() => app.CurrentPage.Entry("Select Location").Text));
            app.Run(() => app.CurrentPage.Tappable(BusinessSetupPageActions.OpenLocationList).Tap());
            Assert.True(app.WaitFor(() => app.CurrentPage is SelectPopUpModal));
            var names = app.Run(() => app.CurrentPage.Find<ListView>().ItemsSource.Cast<string>().ToList());
            // Both the new location and the seeded one are listed, in this order.
            Assert.Equal(new[] { "Lake Side", "Main Street" }, names);
            // Taps the first Grid that has a gesture recognizer, which closes the list and returns
            // to SetupPage.
            app.Run(() => app.CurrentPage.Find<Grid>(g => g.GestureRecognizers.Any()).Tap());
            Assert.True(app.WaitFor(() => app.CurrentPage is SetupPage));

            app.Run(() => app.CurrentPage.Button("Add New Register").Press());
            app.WaitForIdle();
            // Add New Register jumps to tab 9.
            Assert.Equal(9, Tab(app));
            app.Run(() => CurrentTab(app).Entry("Register Name...").Type("Register 2"));
            app.Run(() => CurrentTab(app).Tappable(BusinessSetupPageActions.OpenPrinterTypes).Tap());
            Assert.True(app.WaitFor(() => app.CurrentPage is SelectPopUpModal));
            // Printer type 1 makes the view model report Bluetooth, which enables the device list
            // opened next.
            Steps.Pick(app, 1);
            Assert.True(app.Run(() => DependencyService.Get<BusinessSetupViewModel>().IsBluetooth));
            app.Run(() => CurrentTab(app).Tappable(BusinessSetupPageActions.OpenBlueToothDevices).Tap());
            Assert.True(app.WaitFor(() => app.CurrentPage is BluetoothDevicesModel));
            app.WaitForIdle();
            // No Bluetooth devices are found under the host, so the list is empty and is closed by
            // popping the modal.
            Assert.Empty(app.Run(() => app.CurrentPage.Find<ListView>().ItemsSource.Cast<object>()));
            app.Run(() => app.CurrentPage.Navigation.PopModalAsync());
            Assert.True(app.WaitFor(() => app.CurrentPage is SetupPage));
            app.Run(() => Steps.NextButton(app.CurrentPage).Press());
            Assert.True(app.WaitFor(() => Tab(app) == 0));
            app.WaitForIdle();
            // The new register is stored under the new location's Registers array on the server.
            lock (app.Server.Store)
                Assert.Contains(app.Server.Store.Locations.Single(l => (string)l["LocationName"] == "Lake Side")["Registers"].AsArray(),
                    r => (string)r["RegisterName"] == "Register 2");
        }

        static void CardTerminal()
        {
            using var app = AppHost.Start();
            Steps.SignIn(app);
            Steps.SetUp(app, tab =>
            {
                // Only tab 10, the payment-device tab, needs action; every other tab just gets
                // Next.
                if (tab != 10)
                    return;
                app.Run(() => CurrentTab(app).Tappable(BusinessSetupPageActions.OpenSecureDevices).Tap());
                Assert.True(app.WaitFor(() => app.CurrentPage is SelectPopUpModal));
                Steps.Pick(app, 0);
                app.Run(() => CurrentTab(app).Button("Setup Payment Device Now").Press());
                Assert.True(app.WaitFor(() => app.CurrentPage is SetupDeviceModel));
                app.Run(() =>
                {
                    app.CurrentPage.Entry("Enter device serial number").Type("1000200030004000");
                    app.CurrentPage.Button("Discover").Press();
                });
                // Discovery can be slow, so this waits up to 10000 ms for an Info dialog.
                Assert.True(app.WaitFor(() => app.Dialogs.Last?.StartsWith("Info: ") == true, 10000));
                // The device is reported at the loopback address, which later appears as the saved
                // IpAddress.
                Assert.Equal("Info: Success\nDevice Found at : 127.0.0.1", app.Dialogs.Last);
                // Cancel only closes the device modal; the discovered address still reaches the
                // server through the wizard's Save.
                app.Run(() => app.CurrentPage.Button("Cancel").Press());
                Assert.True(app.WaitFor(() => app.CurrentPage is SetupPage));
            });
            var secureDevice = app.Run(() => DependencyService.Get<BusinessSetupViewModel>().ElectronicSecureDevices[0].Name);
            lock (app.Server.Store)
            {
                var cc = app.Server.Store.Register("101")["CCProcessConfig"];
                Assert.Equal("127.0.0.1", (string)cc["IpAddress"]);
                Assert.Equal(secureDevice, (string)cc["SecureDevice"]);
            }
        }

        static void Reopen()
        {
            using var app = AppHost.Start();
            // Setup must already be complete so the flyout offers the business-setup entry.
            Steps.ToHome(app);
            Steps.FromFlyout(app, ActionEnum.BusinessSetupModal);
            Assert.True(app.WaitFor(() => app.CurrentPage is SetupPage));
            app.WaitForIdle();
            Assert.Equal(0, Tab(app));
            // On reopening, all three selectors are prefilled with the saved business, location
            // and register.
            Assert.Equal(new[] { "Demo Store", "Main Street", "Register 1" },
                app.Run(() => new[] { "Select Business", "Select Location", "Select Register" }.Select(p => app.CurrentPage.Entry(p).Text).ToArray()));
            app.Run(() => Steps.NextButton(app.CurrentPage).Press());
            Assert.True(app.WaitFor(() => Tab(app) == 1));
            app.WaitForIdle();
            app.Run(() => CurrentTab(app).Button("Back").Press());
            Assert.True(app.WaitFor(() => Tab(app) == 0));
            app.WaitForIdle();
            // The only visible button with a font icon leaves setup without saving and lands on
            // the dashboard.
            app.Run(() => app.CurrentPage.Find<Button>(b => b.IsVisible && b.ImageSource is FontImageSource).Press());
            Assert.True(app.WaitFor(() => app.CurrentPage is DashboardPage));
            app.WaitForIdle();

            Steps.FromFlyout(app, ActionEnum.BusinessSetupModal);
            Assert.True(app.WaitFor(() => app.CurrentPage is SetupPage));
            app.WaitForIdle();
            // SetUp is not needed here because the selections are already filled, so this goes
            // straight to Next through every tab.
            Steps.NextThrough(app, tab =>
            {
                if (tab == 1)
                    app.Run(() => CurrentTab(app).Tappable(CurrentTab(app).Find<CheckBox>()).Tap());
            });
            // The checkbox toggle made while reopening must be saved both on the server and in
            // Realm.
            lock (app.Server.Store)
                Assert.False((bool)app.Server.Store.Register("101")["CashHandlingConfig"]["AllowItemDiscount"]);
            Assert.False(Realm.GetInstance().All<BusinessInfo>().Single().Register.CashHandlingConfig.AllowItemDiscount);
        }
    }
}
