/*
 * Checks the data sync that runs after setup and after a later log-in. StartUp snapshots the
 * server's VersionInfo and list counts under the Store lock, then compares them with Realm on the
 * app's thread. It then polls the line-display file and the pin-pad flag. NextStart edits two
 * server lists, bumping the version of only one, then logs out and back in. It expects only the
 * bumped item to be fetched again and the open ticket to be reported on the display.
 */
using System;
using System.IO;
using System.Linq;
using Host;
using POSCrossApp.Enums;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Models.RealmModels.Account.Permission;
using POSCrossApp.Models.ResponseModels;
using POSCrossApp.Utilities;
using POSCrossApp.Views;
using Realms;
using Xamarin.Forms;
using Xunit;
using static PosServer.Store;

namespace POS.Tests
{
    public class StartUpTests
    {
        [Fact]
        public void StartUpSyncsDataAndDevicesThenShowsHome() => Sandbox.Run(typeof(StartUpTests), nameof(StartUp));

        [Fact]
        public void NextStartFetchesOnlyChangedItemsAndResumesTheDraft() => Sandbox.Run(typeof(StartUpTests), nameof(NextStart));

        /// <summary>Setup's save opens the main set: StartUpPage syncs every data item, then HomePage.</summary>
        static void StartUp()
        {
            using var app = AppHost.Start();
            Steps.ToHome(app);

            // The snapshot is taken under the Store lock and compared afterwards, so the lock is
            // not held during app.Run.
            string[] versions;
            int discounts, roles, rights, categories, units, unitClasses;
            lock (app.Server.Store)
            {
                // Each entry is "item version" and the array is sorted, so the comparison does not
                // depend on list order.
                versions = app.Server.Store.List("VersionInfo").Select(v => Str(v["DataItem"]) + " " + Str(v["Version"])).OrderBy(v => v).ToArray();
                discounts = app.Server.Store.List("Discounts").Count();
                roles = app.Server.Store.List("Roles").Count();
                rights = app.Server.Store.List("Rights").Count();
                categories = app.Server.Store.List("FunctionCategories").Count();
                units = app.Server.Store.List("Units").Count();
                unitClasses = app.Server.Store.List("UnitClasses").Count();
            }
            app.Run(() =>
            {
                var realm = Realm.GetInstance();
                Assert.IsType<HomePage>(app.CurrentPage);
                // ToList materializes the Realm results so the string projection runs in memory.
                Assert.Equal(versions, realm.All<VersionInfo>().ToList().Select(v => v.DataItem + " " + v.Version).OrderBy(v => v).ToArray());
                Assert.Equal(discounts, realm.All<Discount>().Count());
                Assert.Equal(roles, realm.All<Roles>().Count());
                Assert.Equal(rights, realm.All<Rights>().Count());
                Assert.Equal(categories, realm.All<FunctionCategory>().Count());
                Assert.Equal(units, realm.All<Unit>().Count());
                Assert.Equal(unitClasses, realm.All<UnitClass>().Count());
                Assert.NotEmpty(realm.All<MainMenuConfiguration>().First().MainMenu);
                Assert.NotEmpty(realm.All<AppLangResource>());
                Assert.Equal("Customers", Application.Current.Resources[nameof(ResourceKey.PAGETITLECUSTOMERS)]);
            });
            // The display text is written by the server to a file and polled until the register's
            // connection line appears.
            Assert.True(app.WaitFor(() => Display(app).Contains("Connection from Register 1.")), "line display connected");
            Assert.True(app.WaitFor(() => GlobalVariables.Instance.IsPinPadConnected), "card terminal found");
        }

        /// <summary>
        /// The next start (log out, log in) fetches a data item whose server version rose, not one changed without a
        /// new version, and resumes the open ticket.
        /// </summary>
        static void NextStart()
        {
            using var app = AppHost.Start();
            Steps.ToHome(app);
            SaleSteps.ToDashboard(app);
            SaleSteps.AddProduct(app, "012345678905");
            // The draft invoice's number, which the display should show again after the next
            // log-in.
            var ticket = app.Run(() => SaleSteps.Cart(app).CurrentInvoice.InvoiceNumber);
            lock (app.Server.Store)
            {
                app.Server.Store.List("Discounts").First()["Name"] = "Spring sale";
                // Only Discounts gets a new version; Roles is renamed without one.
                app.Server.Store.Bump("Discounts");
                app.Server.Store.List("Roles").First()["Name"] = "Proprietor";
            }

            Steps.FromFlyout(app, ActionEnum.LogOutPage);
            Assert.True(app.WaitFor(() => app.CurrentPage is LogInPage));
            Steps.LogInAs(app, Steps.OwnerEmail, Steps.OwnerPassword);
            // Log-in runs the sync again before HomePage appears, so the wait is longer, at 20000
            // ms.
            Assert.True(app.WaitFor(() => app.CurrentPage is HomePage, 20000));
            app.WaitForIdle();

            app.Run(() =>
            {
                var realm = Realm.GetInstance();
                // One Bump from the seeded version gives version 2 in the local copy.
                Assert.Equal(2, realm.All<VersionInfo>().ToList().Single(v => v.DataItem == DataItem.Discounts).Version);
                Assert.Contains(realm.All<Discount>().ToList(), d => d.Name == "Spring sale");
                // Roles kept its version, so its renamed entry is not fetched.
                Assert.DoesNotContain(realm.All<Roles>().ToList(), r => r.Name == "Proprietor");
            });
            // Newlines are replaced by spaces so the message matches even when the display wraps
            // it across lines.
            Assert.True(app.WaitFor(() => Display(app).Replace(Environment.NewLine, " ").Contains("Running Previous Ticket... #: " + ticket)), "draft resumed");
        }

        /// <summary>
        /// Returns an empty string until the server has created the file, so WaitFor keeps polling
        /// instead of throwing.
        /// </summary>
        static string Display(AppHost app) => File.Exists(app.Server.DisplayFile) ? File.ReadAllText(app.Server.DisplayFile) : "";
    }
}
