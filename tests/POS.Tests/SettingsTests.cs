/*
 * Drives the settings page end to end through the UI helpers. Each fact passes a static job
 * method, by name, to Sandbox.Run, and each job starts its own AppHost and reaches SettingPage
 * through sign-in, setup and the home tile. A job switches sections through the side menu, taps a
 * section's edit control, changes entries and presses that section's save button. It then checks
 * the result in up to three places: the in-memory server store (read under a lock on it), the
 * Realm BusinessInfo record, and the view model or controls after a reload. UI work runs inside
 * app.Run, and each action is followed by WaitForIdle or WaitFor before anything is read.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using Host;
using POSCrossApp.Enums;
using POSCrossApp.Interfaces;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.ViewModels;
using POSCrossApp.Views;
using POSCrossApp.Views.CustomViews;
using POSCrossApp.Views.PopUpModels;
using Realms;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xunit;
using static PosServer.Store;

namespace POS.Tests
{
    public class SettingsTests
    {
        /// <summary>Home tile "Settings"; ends on SettingPage.</summary>
        static SettingViewModel OpenSettings(AppHost app)
        {
            Steps.ToHome(app);
            Steps.Tile(app, ResourceKey.SETTINGSTXTHOME);
            // WaitFor polls until navigation lands on SettingPage; WaitForIdle then lets the
            // page's pending work settle before the binding context is cast and returned.
            Assert.True(app.WaitFor(() => app.CurrentPage is SettingPage));
            app.WaitForIdle();
            return app.Run(() => (SettingViewModel)app.CurrentPage.BindingContext);
        }

        /// <summary>Taps the menu entry and returns the section view it shows.</summary>
        static T Tab<T>(AppHost app, string text) where T : View
        {
            // The tap goes to the label's parent Grid, because the touch-effect command sits on
            // the Grid. Requiring that command keeps a label with the same text elsewhere on the
            // page from matching.
            app.Run(() => ((View)app.CurrentPage.Find<Label>(l => l.Text == text && l.Parent is Grid g && TouchEffect.GetCommand(g) != null).Parent).Tap());
            app.WaitForIdle();
            // Find throws when the page has no T, so a menu tap that does not bring up the
            // expected section fails the test here.
            return app.Run(() => app.CurrentPage.Find<T>());
        }

        static void Press(AppHost app, View view, SettingPageActions action)
        {
            // Equals compares the boxed enum parameter by value, so the button whose
            // CommandParameter is this action matches.
            app.Run(() => view.Find<Button>(b => Equals(b.CommandParameter, action)).Press());
            app.WaitForIdle();
        }

        /// <summary>The section's edit pencil, then its Save.</summary>
        static void EditAndSave(AppHost app, View section, string edit, Action change, SettingPageActions save)
        {
            // The edit control must be tapped first to put the section in edit mode; only then are
            // its fields changed and saved, in this order.
            app.Run(() => section.Tappable(edit).Tap());
            app.WaitForIdle();
            app.Run(change);
            Press(app, section, save);
        }

        /// <summary>
        /// The register node is cloned while the store lock is held, so the test reads a copy that
        /// the server cannot change after the lock is released.
        /// </summary>
        static JsonNode Register(AppHost app, string id) { lock (app.Server.Store) return app.Server.Store.Register(id).DeepClone(); }

        [Fact]
        public void SettingsOpenOnTheStoredBusinessAndLocation() => Sandbox.Run(typeof(SettingsTests), nameof(OpenJob));

        static void OpenJob()
        {
            using var app = AppHost.Start();
            var vm = OpenSettings(app);
            // Tab1 is the section shown when the page first opens; switching to Location must set
            // Tab2 and clear Tab1.
            Assert.True(vm.Tabs.Tab1);
            Assert.Equal(new[] { "Demo Store", "hello@demostore.example", "2125550100", "100 Main Street, 10001, New York, NY, US" },
                app.Run(() => app.CurrentPage.Find<SettBusinessInfoView>().Descendants().OfType<Entry>().Select(e => e.Text).ToArray()));
            var location = Tab<SettLocationInfoView>(app, "Location");
            Assert.True(vm.Tabs.Tab2 && !vm.Tabs.Tab1);
            Assert.Equal("Main Street", app.Run(() => location.Entry("Name...").Text));
        }

        [Fact]
        public void EachSectionSavesToServerAndRealmAndShowsOnTheNextLoad() => Sandbox.Run(typeof(SettingsTests), nameof(SectionsJob));

        static void SectionsJob()
        {
            using var app = AppHost.Start();
            var vm = OpenSettings(app);
            // The Realm instance is opened inside app.Run, and every later read of it also goes
            // through app.Run, because Realm instances stay on the thread that opened them.
            var realm = app.Run(() => Realm.GetInstance());
            BusinessInfo Stored() => realm.All<BusinessInfo>().First();

            var invoice = Tab<SettInvoiceHandInfoView>(app, "Invoice Handling");
            // Each section's edit control is found by its own command parameter: "2" for invoice
            // handling, "3" for tax, and so on up to "8" for tender.
            EditAndSave(app, invoice, "2", () => invoice.Entry("Max Discount Percentage").Text = "35", SettingPageActions.SaveCashHandlingConfig);
            var tax = Tab<SettTaxInfoView>(app, "Tax");
            EditAndSave(app, tax, "3", () => tax.Find<Entry>().Text = "7.5", SettingPageActions.SaveTaxConfig);
            var printing = Tab<SettPrintingInfoView>(app, "Printing");
            EditAndSave(app, printing, "4", () => printing.Find<Editor>().Text = "Come again", SettingPageActions.SavePrintingConfig);
            // each of these sections unticks its first box by tapping the box's label
            void Untick(View view, string edit, SettingPageActions save) => EditAndSave(app, view, edit, () => view.Find<Label>(l => TouchEffect.GetCommand(l) != null).Tap(), save);
            Untick(Tab<SettCashDrawerInfoView>(app, "Cash Drawer"), "5", SettingPageActions.SaveCashDrawerConfig);
            Untick(Tab<SettCashDropInfoView>(app, "Cash Drop"), "6", SettingPageActions.SaveCashDropConfig);
            Untick(Tab<SettSecurityInfoView>(app, "Security"), "7", SettingPageActions.SaveSecurityConfig);
            Untick(Tab<SettTenderInfoView>(app, "Tender"), "8", SettingPageActions.SaveTenderScreenConfig);
            var card = Tab<SettElectronicTenderInfoView>(app, "Electronic Tender");
            // The merchant id is only checked here. This section is saved by pressing its save
            // button directly, with no edit step before it.
            Assert.Equal("DEMO-MID-0001", app.Run(() => card.Entry("Merchant Id").Text));
            app.Run(() => card.Entry("Terminal Id").Text = "T009");
            Press(app, card, SettingPageActions.SaveCCTenderConfig);
            // the register's own fields last: its save leaves the sections saved before it alone
            var register = Tab<SettRegisterInfoView>(app, "Register");
            // The printer type starts as Network. After the register's edit control ("1") is
            // tapped, tapping this entry opens a pick list, and index 1 switches the flags to
            // Bluetooth.
            Assert.Equal("Network", app.Run(() => register.Entry("Printer Type").Text));
            app.Run(() => register.Tappable("1").Tap());
            app.WaitForIdle();
            app.Run(() => register.Entry("Printer Type").Tap());
            Steps.Pick(app, 1);
            Assert.True(vm.IsBluetooth && !vm.IsNetwork);
            // The port entry is found by its current text, which must equal the view model's port,
            // rather than by a placeholder.
            app.Run(() => register.Find<Entry>(e => e.Text == vm.Register.VTISetting.Port).Text = "5001");
            Press(app, register, SettingPageActions.SaveRegisterConfig);
            // The register save is the last one, so the test waits for it to reach Realm before it
            // checks every section below.
            Assert.True(app.WaitFor(() => app.Run(() => Stored().Register.VTISetting.Port) == "5001"));

            var server = Register(app, "101");
            Assert.Equal("5001", Str(server["VTISetting"]["Port"]));
            // The server stores Bluetooth as PrinterTypeKey 0; the Network pick in the register
            // job gives 1.
            Assert.Equal(0m, Dec(server["DefaultPrinter"]["PrinterTypeKey"]));
            Assert.Equal(35m, Dec(server["CashHandlingConfig"]["MaxDiscountPer"]));
            // Tax is kept on location "1", not on the register, so it is read from the location
            // node.
            lock (app.Server.Store) Assert.Equal(7.5m, Dec(app.Server.Store.Location("1")["TaxConfig"]["Tax1"]));
            Assert.Equal("Come again", Str(server["PrintingConfig"]["FooterText"]));
            Assert.False((bool)server["CashDrawerConfig"]["UseCashDrawer"]);
            Assert.False((bool)server["CashDropConfig"]["UseCashDropWarningLimit"]);
            Assert.False((bool)server["SecurityConfig"]["EnableLogInByUsernamePassword"]);
            Assert.False((bool)server["TenderScreenConfig"]["EnableCashPayment"]);
            Assert.Equal("T009", Str(server["CCProcessConfig"]["TerminalId"]));
            app.Run(() =>
            {
                var r = Stored().Register;
                Assert.Equal("5001", r.VTISetting.Port);
                Assert.Equal(0, r.DefaultPrinter.PrinterTypeKey);
                Assert.Equal(35m, r.CashHandlingConfig.MaxDiscountPer);
                Assert.Equal(7.5m, Stored().Location.TaxConfig.Tax1);
                Assert.Equal("Come again", r.PrintingConfig.FooterText);
                Assert.False(r.CashDrawerConfig.UseCashDrawer || r.CashDropConfig.UseCashDropWarningLimit || r.SecurityConfig.EnableLogInByUsernamePassword || r.TenderScreenConfig.EnableCashPayment);
                Assert.Equal("T009", r.CCProcessConfig.TerminalId);
            });

            // the next load (start-up reads the forms from Realm) shows the saved values
            app.Run(() => vm.GetDataFromLocal());
            app.WaitForIdle();
            Assert.Equal("35", app.Run(() => invoice.Entry("Max Discount Percentage").Text));
            Assert.Equal("7.5", app.Run(() => tax.Find<Entry>().Text));
            Assert.Equal("Come again", app.Run(() => printing.Find<Editor>().Text));
            Assert.Equal("T009", app.Run(() => card.Entry("Terminal Id").Text));
            Assert.False(vm.Register.CashDrawerConfig.UseCashDrawer || vm.Register.TenderScreenConfig.EnableCashPayment);
            Assert.Equal("5001", vm.Register.VTISetting.Port);
            Assert.Equal("Bluetooth", app.Run(() => register.Entry("Printer Type").Text));
        }
        [Fact]
        public void BadValuesAreRefusedByTheSectionsValidation() => Sandbox.Run(typeof(SettingsTests), nameof(BadValuesJob));

        static void BadValuesJob()
        {
            using var app = AppHost.Start();
            var vm = OpenSettings(app);
            var tax = Tab<SettTaxInfoView>(app, "Tax");
            // A tax of -5 is refused in three ways: an error on TaxEntry, the section still in
            // edit mode, and the server's Tax1 still at its seed of 8.875.
            EditAndSave(app, tax, "3", () => tax.Find<Entry>().Text = "-5", SettingPageActions.SaveTaxConfig);
            Assert.Contains("Tax must be positive.", vm.TaxEntry.Errors);
            Assert.True(vm.Location.TaxConfig.IsEdit);
            lock (app.Server.Store) Assert.Equal(8.875m, Dec(app.Server.Store.Location("1")["TaxConfig"]["Tax1"]));

            var card = Tab<SettElectronicTenderInfoView>(app, "Electronic Tender");
            // An empty merchant id is refused even though the terminal id changed, so the server
            // keeps T001.
            app.Run(() => { card.Entry("Merchant Id").Text = ""; card.Entry("Terminal Id").Text = "T009"; });
            Press(app, card, SettingPageActions.SaveCCTenderConfig);
            Assert.Contains("Merchant Id is Required.", vm.MerchantIdEntry.Errors);
            Assert.Equal("T001", Str(Register(app, "101")["CCProcessConfig"]["TerminalId"]));

            // the amount entries take back their old text when the new one is not a number
            var invoice = Tab<SettInvoiceHandInfoView>(app, "Invoice Handling");
            app.Run(() => invoice.Tappable("2").Tap());
            var percent = app.Run(() => invoice.Entry("Max Discount Percentage"));
            var before = app.Run(() => percent.Text);
            // The test does not wait for idle after setting "abc"; the entry has already put back
            // its previous text, and the view model's MaxDiscountPer stays at 50.
            app.Run(() => percent.Text = "abc");
            Assert.Equal(before, app.Run(() => percent.Text));
            Assert.Equal(50m, vm.Register.CashHandlingConfig.MaxDiscountPer);
        }

        [Fact]
        public void AddARegisterAndPickAnotherFromTheList() => Sandbox.Run(typeof(SettingsTests), nameof(RegistersJob));

        static void RegistersJob()
        {
            using var app = AppHost.Start();
            var vm = OpenSettings(app);
            var realm = app.Run(() => Realm.GetInstance());
            var register = Tab<SettRegisterInfoView>(app, "Register");
            app.Run(() => register.Tappable("1").Tap());
            app.WaitForIdle();
            app.Run(() => register.Button("Add Register").Press());
            Assert.True(app.WaitFor(() => app.CurrentPage is AddEditRegisterModel));
            var modal = app.CurrentPage;
            // "BO" has two characters, below the 3 the rule asks for, so Save leaves the modal
            // open and adds the length error.
            app.Run(() => modal.Entry("Register Name...").Text = "BO");
            app.Run(() => modal.Button("Save").Press());
            app.WaitForIdle();
            Assert.IsType<AddEditRegisterModel>(app.CurrentPage);
            Assert.Contains("Register Name must be 3-50 charactor long", vm.AddEditRegister.RegisterName.Errors);

            // The printer type list on the modal is opened through the control whose parameter is
            // OpenPrinterTypes1, and index 2 there gives Network.
            app.Run(() => { modal.Entry("Register Name...").Text = "Back Office"; modal.Entry("VTI Port").Text = "5002"; modal.Tappable(SettingPageActions.OpenPrinterTypes1).Tap(); });
            Steps.Pick(app, 2);
            Assert.Equal("Network", app.Run(() => modal.Entry("Printer Type").Text));
            app.Run(() => modal.Button("Save").Press());
            Assert.True(app.WaitFor(() => app.CurrentPage is SettingPage));
            app.WaitForIdle();
            lock (app.Server.Store)
            {
                // Single throws unless exactly one register on location "1" is named Back Office.
                // Its id, 102, follows the seed register's 101.
                var added = app.Server.Store.Location("1")["Registers"].AsArray().Single(r => Str(r["RegisterName"]) == "Back Office");
                Assert.Equal("102", Str(added["RegisterId"]));
                Assert.Equal("5002", Str(added["VTISetting"]["Port"]));
                Assert.Equal(1m, Dec(added["DefaultPrinter"]["PrinterTypeKey"]));
            }
            // Adding a register also makes it the current register in Realm.
            Assert.Equal("Back Office", app.Run(() => realm.All<BusinessInfo>().First().Register.RegisterName));

            // the list is in name order: Back Office, Register 1
            app.Run(() => register.Entry("Register Name...").Tap());
            Assert.True(app.WaitFor(() => app.CurrentPage is SelectPopUpModal));
            // The names come back in name order, so index 1 is Register 1, with id 101.
            Assert.Equal(new[] { "Back Office", "Register 1" }, app.Run(() => app.CurrentPage.Find<ListView>().ItemsSource.Cast<string>().ToArray()));
            Steps.Pick(app, 1);
            Assert.Equal(101, vm.Register.RegisterId);
            Assert.Equal("Register 1", app.Run(() => register.Entry("Register Name...").Text));
        }

        [Fact]
        public void ChangeLanguageReloadsThePageTexts() => Sandbox.Run(typeof(SettingsTests), nameof(LanguageJob));

        static void LanguageJob()
        {
            using var app = AppHost.Start();
            var vm = OpenSettings(app);
            var realm = app.Run(() => Realm.GetInstance());
            var lang = Tab<SettLangInfoView>(app, "Language");
            // Writing "stale" into the resource gives a marker; the wait after saving succeeds
            // only once the save has replaced it.
            app.Run(() => Application.Current.Resources["PAGETITLESETTING"] = "stale");
            app.Run(() => lang.Entry("Type").Tap());
            Assert.True(app.WaitFor(() => app.CurrentPage is SelectPopUpModal));
            Assert.Equal(new[] { "English" }, app.Run(() => app.CurrentPage.Find<ListView>().ItemsSource.Cast<string>().ToArray()));
            Steps.Pick(app, 0);
            Assert.Equal("English", app.Run(() => lang.Entry("Type").Text));
            // Picking a language already writes the AppLanguage setting, before Save is pressed.
            Assert.Equal("English", app.Run(() => DependencyService.Get<ISettingService>().GetSetting<string>(SettingKey.AppLanguage).Result));
            Press(app, lang, SettingPageActions.SaveLanguageConfig);
            Assert.True(app.WaitFor(() => app.Run(() => (string)Application.Current.Resources["PAGETITLESETTING"]) != "stale"));
            // The resources are loaded with ToList and then filtered in memory by
            // ResourceKey.ToString(). The one matching entry must equal what the application now
            // shows.
            var stored = app.Run(() => realm.All<AppLangResource>().ToList().Single(r => r.ResourceKey.ToString() == "PAGETITLESETTING").Resource);
            Assert.Equal(stored, app.Run(() => Application.Current.Resources["PAGETITLESETTING"]));
        }

        [Fact]
        public void ChangePasswordRefusesABadConfirmationAndReplacesTheOldPassword() => Sandbox.Run(typeof(SettingsTests), nameof(PasswordJob));

        static void PasswordJob()
        {
            using var app = AppHost.Start();
            var vm = OpenSettings(app);
            var view = Tab<SettChangePassView>(app, "Change Password");
            // The store's password for U1001 is read under the store lock.
            string Stored() { lock (app.Server.Store) return Str(app.Server.Store.Db["Passwords"]["U1001"]); }
            void Change(string old, string password, string confirm)
            {
                app.Run(() => { view.Entry("Old Password...").Text = old; view.Entry("New Password...").Text = password; view.Entry("Confirm Password...").Text = confirm; });
                Press(app, view, SettingPageActions.ChangePassword);
            }

            Change(Steps.OwnerPassword, "New#2027", "New#2028");
            // When the confirmation does not match, the error is raised on the second item of the
            // Password tuple.
            Assert.Contains("Passwords do not match.", vm.Password.Item2.Errors);
            Change(Steps.OwnerPassword, Steps.OwnerPassword, Steps.OwnerPassword);
            // Changing to the same password keeps the stored value; this is checked at once, with
            // no wait.
            Assert.Equal(Steps.OwnerPassword, Stored());
            Change(Steps.OwnerPassword, "New#2027", "New#2027");
            Assert.True(app.WaitFor(() => Stored() == "New#2027"));
            // kept for the fingerprint sign-in in the device's secure storage, not among the plain settings
            string Kept() => app.Run(() => Xamarin.Essentials.SecureStorage.GetAsync(SettingKey.Password.ToString()).Result);
            // The failure message passes the last value read from secure storage.
            Assert.True(app.WaitFor(() => Kept() == "New#2027"), Kept());
            // The password must not appear among the plain settings read through ISettingService.
            Assert.Empty(app.Run(() => DependencyService.Get<ISettingService>().GetSetting<string>(SettingKey.Password).Result));

            var users = app.Run(() => DependencyService.Get<IUserService>());
            // After the change, the old password no longer signs in and the new one does.
            Assert.NotEqual(ResponseCode.Success, users.SignIn(Steps.OwnerEmail, Steps.OwnerPassword, default).Result.Item2.ResponseCode);
            Assert.Equal(ResponseCode.Success, users.SignIn(Steps.OwnerEmail, "New#2027", default).Result.Item2.ResponseCode);
        }
        [Fact]
        public void EditNeedsTheRightOrAManagersOverride() => Sandbox.Run(typeof(SettingsTests), nameof(GuardJob));

        static void GuardJob()
        {
            using var app = AppHost.Start();
            // The cashier account goes through sign-in and setup itself, because ToHome signs in
            // as the owner. If SetupPage never appears, the message includes the screen
            // description and any dialogs shown.
            Steps.SignIn(app, "cashier@demostore.example", "Cashier#2026");
            Assert.True(app.WaitFor(() => app.CurrentPage is SetupPage), app.Describe() + string.Join(" | ", app.Dialogs.Shown));
            app.WaitForIdle();
            Steps.SetUp(app);
            Steps.Tile(app, ResourceKey.SETTINGSTXTHOME);
            Assert.True(app.WaitFor(() => app.CurrentPage is SettingPage));
            app.WaitForIdle();
            var vm = app.Run(() => (SettingViewModel)app.CurrentPage.BindingContext);
            var popups = Xamarin.CommunityToolkit.Extensions.NavigationExtensions.OpenPopups;
            // Waits for any open popup, casts the newest one to the override popup, and throws
            // when none appears.
            POSCrossApp.Views.PopUps.ManagerOverridePopUp Override() =>
                app.WaitFor(() => popups.Count > 0) ? app.Run(() => (POSCrossApp.Views.PopUps.ManagerOverridePopUp)popups.Last()) : throw new Exception("no override asked");

            var register = Tab<SettRegisterInfoView>(app, "Register");
            app.Run(() => register.Tappable("1").Tap());
            var popup = Override();
            // Pressing the popup's button with no text leaves the register out of edit mode.
            app.Run(() => popup.Content.Find<Button>(b => b.Text == null).Press());
            app.WaitForIdle();
            Assert.False(vm.Register.IsEdit);

            var invoice = Tab<SettInvoiceHandInfoView>(app, "Invoice Handling");
            app.Run(() => invoice.Tappable("2").Tap());
            popup = Override();
            // Entering a manager code and pressing Ok lets the invoice section enter edit mode,
            // which the test waits for.
            app.Run(() => { popup.Content.Entry("Manager Code").Text = "1234"; popup.Content.Button("Ok").Press(); });
            Assert.True(app.WaitFor(() => vm.Register.CashHandlingConfig.IsEdit));
        }
    }
}
