/*
 * Runs the app's cash-drawer flows end to end against an AppHost and its server store: cash drops
 * from the home tile and from the flyout, the cash-drop warning loop, pay-outs and No Sale. Each
 * [Fact] hands a static scenario to Sandbox.Run by type and method name, and each scenario starts
 * its own AppHost and disposes it at the end. Scenarios seed or change server data under a lock on
 * app.Server.Store, drive pages through Steps and SaleSteps, then check the stored CashDrawers
 * records, the printed output and the dialogs shown. Drops and pay-outs are stored with negative
 * amounts.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using CommonModel.Entities.SaleProcessing;
using Host;
using POSCrossApp.Enums;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.ViewModels;
using POSCrossApp.Views;
using POSCrossApp.Views.PopUpModels;
using Realms;
using Xamarin.Forms;
using Xunit;

namespace POS.Tests
{
    public class CashDrawerTests
    {
        /// <summary>
        /// Sequence looked for in the printed output as the sign that the drawer was opened.
        /// </summary>
        const string DrawerKick = "\u001Bp\0";

        [Fact]
        public void DropCashFromHomeTileIsStoredAndPrinted() => Sandbox.Run(typeof(CashDrawerTests), nameof(DropCashFromTile));

        [Fact]
        public void DropCashFromFlyoutRefusesEmptyAmountAndTakesCents() => Sandbox.Run(typeof(CashDrawerTests), nameof(DropCashFromFlyout));

        [Fact]
        public void CashDropWarningOpensDropAndKeepsItOpen() => Sandbox.Run(typeof(CashDrawerTests), nameof(CashDropWarning));

        [Fact]
        public void PayOutFromFlyoutIsStoredAndPrinted() => Sandbox.Run(typeof(CashDrawerTests), nameof(PayOut));

        [Fact]
        public void NoSaleButtonOpensTheDrawer() => Sandbox.Run(typeof(CashDrawerTests), nameof(NoSale));

        static void DropCashFromTile()
        {
            using var app = AppHost.Start();
            // 300 in cash is recorded before the home page loads, so a drop of 50 leaves 250.
            AddCashSale(app, 300);
            Steps.ToHome(app);
            Steps.Tile(app, ResourceKey.DROPCASHTXTHOME);
            Assert.True(app.WaitFor(() => app.CurrentPage is DropCashModel), app.Describe());
            app.WaitForIdle();

            // Keys 5 then 0 give an amount of 50.
            SaleSteps.Keys(app, "5", "0");
            app.Run(() => app.CurrentPage.Button("Open Drawer").Press());
            // The kick has to reach the printer before Submit is pressed.
            Assert.True(app.WaitFor(() => SaleSteps.Printed(app).Contains(DrawerKick)), "drawer kick");
            app.Run(() => app.CurrentPage.Button("Submit").Press());
            Assert.True(app.WaitFor(() => app.CurrentPage is HomePage), app.Describe());

            var drop = Drawers(app).Single();
            // The 50 keyed in is stored as -50.
            Assert.Equal(-50m, drop["Amount"].GetValue<decimal>());
            Assert.Equal((int)CashDrawerType.CASH_DROP, drop["Type"].GetValue<int>());
            Assert.True(app.WaitFor(() => SaleSteps.Printed(app).Contains("Reason : Cash-Drop")), "cash-drop slip");
            // TodayMoney in Realm and on the home view model both fall from 300 to 250 once the
            // drop is saved.
            Assert.True(app.WaitFor(() => Realm.GetInstance().All<TodayMoney>().FirstOrDefault()?.Money == 250m), "today's cash");
            Assert.Equal(250m, app.Run(() => DependencyService.Get<HomeViewModel>().TodayMoney.Money));
        }

        static void DropCashFromFlyout()
        {
            using var app = AppHost.Start();
            lock (app.Server.Store)
            {
                // Register 101 has drawer opening and printing for cash drops turned off, so
                // nothing is expected to reach the printer in this scenario.
                var register = app.Server.Store.Register("101");
                register["CashDrawerConfig"]["OpenCashDrawerCashDrop"] = false;
                register["PrintingConfig"]["EnableCashDropPrinting"] = false;
            }
            Steps.ToHome(app);
            Steps.FromFlyout(app, ActionEnum.CashDropModal);
            Assert.True(app.WaitFor(() => app.CurrentPage is DropCashModel), app.Describe());
            app.WaitForIdle();

            // Open Drawer with no amount keyed is refused: the state label stays "Open Drawer" and
            // the amount field carries errors.
            app.Run(() => app.CurrentPage.Button("Open Drawer").Press());
            app.WaitForIdle();
            // The view model is read once here and used again below to wait until it is no longer
            // busy.
            var model = app.Run(() => (CashDrawerViewModel)app.CurrentPage.BindingContext);
            Assert.Equal("Open Drawer", model.DrawerState);
            Assert.NotEmpty(model.CashAmount.Errors);

            // Keys 1 2 . 5 0 give 12.50, stored as -12.5.
            Drop(app, "1", "2", ".", "5", "0");
            // A drop started from the flyout returns to the dashboard, while one started from the
            // home tile returns to the home page.
            Assert.True(app.WaitFor(() => app.CurrentPage is DashboardPage && !model.IsBusy), app.Describe());
            app.WaitForIdle();

            // The next drop's keypad starts afresh: whole digits again.
            Steps.FromFlyout(app, ActionEnum.CashDropModal);
            Assert.True(app.WaitFor(() => app.CurrentPage is DropCashModel), app.Describe());
            Drop(app, "2", "0");
            Assert.True(app.WaitFor(() => app.CurrentPage is DashboardPage), app.Describe());
            app.WaitForIdle();
            Assert.Equal(new[] { -12.5m, -20m }, Drawers(app).Select(d => d["Amount"].GetValue<decimal>()));
            // The printed output stays empty across both drops, because register 101 has cash-drop
            // printing and drawer opening turned off.
            Assert.Equal("", SaleSteps.Printed(app));
        }

        static void CashDropWarning()
        {
            using var app = AppHost.Start();
            AddCashSale(app, 600);
            Steps.ToHome(app);

            // The drop leaves 550 in the drawer, over the 500 threshold: the drop pop-up opens again by itself.
            Steps.Tile(app, ResourceKey.DROPCASHTXTHOME);
            Assert.True(app.WaitFor(() => app.CurrentPage is DropCashModel), app.Describe());
            Drop(app, "5", "0");
            Assert.True(app.WaitFor(() => Drawers(app).Count == 1 && app.CurrentPage is DropCashModel
                && DependencyService.Get<HomeViewModel>().TodayMoney.Money == 550m), app.Describe());
            app.WaitForIdle();

            // Cancelling while the drawer is still over the threshold does not close the pop-up;
            // an alert is shown instead.
            app.Run(() => app.CurrentPage.Button("Cancel").Press());
            app.WaitForIdle();
            Assert.IsType<DropCashModel>(app.CurrentPage);
            Assert.Equal("Alert: Please do Cash Drop First!", app.Dialogs.Last);

            // 450 left is under the threshold but over the 400 warning limit: the user is asked and declines.
            app.Dialogs.AlertAnswer = false;
            Drop(app, "1", "0", "0");
            // Two dialogs in all: the alert from the cancel above and the warning question
            // answered No.
            Assert.True(app.WaitFor(() => Drawers(app).Count == 2 && app.Dialogs.Shown.Count == 2), string.Join(" | ", app.Dialogs.Shown));
            app.WaitForIdle();
            // With the warning declined, the flow ends on the home page and the second drop is
            // saved.
            Assert.IsType<HomePage>(app.CurrentPage);
        }

        static void PayOut()
        {
            using var app = AppHost.Start();
            // Only drawer opening on cash drop is turned off here; the pay-out below still prints
            // the kick, so this setting does not stop a pay-out from opening the drawer.
            lock (app.Server.Store)
                app.Server.Store.Register("101")["CashDrawerConfig"]["OpenCashDrawerCashDrop"] = false;
            Steps.ToHome(app);
            Steps.FromFlyout(app, ActionEnum.PayOutModal);
            Assert.True(app.WaitFor(() => app.CurrentPage is PayOutModel), app.Describe());
            app.WaitForIdle();

            app.Run(() =>
            {
                var page = app.CurrentPage;
                page.Entry("Reason...").Type("Window cleaner");
                // The amount entry has no placeholder to find it by, so it is looked up by name.
                page.FindByName<Entry>("entry1").Type("25");
                page.Entry("Invoice No...").Type("7001");
                page.Button("Open Drawer").Press();
            });
            Assert.True(app.WaitFor(() => SaleSteps.Printed(app).Contains(DrawerKick)), "drawer kick");
            app.Run(() => app.CurrentPage.Button("Submit").Press());
            Assert.True(app.WaitFor(() => app.CurrentPage is DashboardPage), app.Describe());

            var payout = Drawers(app).Single();
            // A pay-out is stored as a negative amount with type CASH_DRAWER, not CASH_DROP.
            Assert.Equal(-25m, payout["Amount"].GetValue<decimal>());
            Assert.Equal((int)CashDrawerType.CASH_DRAWER, payout["Type"].GetValue<int>());
            Assert.Equal("Window cleaner", payout["Reason"].GetValue<string>());
            Assert.Equal("7001", payout["InvoiceNumber"].GetValue<string>());
            // The slip carries both the invoice number and the reason typed above.
            Assert.True(app.WaitFor(() => SaleSteps.Printed(app).Contains("Payout#: 7001") && SaleSteps.Printed(app).Contains("Reason : Window cleaner")), "payout slip");
        }

        static void NoSale()
        {
            using var app = AppHost.Start();
            Steps.ToHome(app);
            SaleSteps.ToDashboard(app);
            // No Sale opens the drawer and shows an alert but stores no CashDrawers record.
            SaleSteps.Tap(app, "No Sale");
            Assert.True(app.WaitFor(() => SaleSteps.Printed(app).Contains(DrawerKick)), "drawer kick");
            Assert.True(app.WaitFor(() => app.Dialogs.Shown.Contains("Alert: No Sale!")), string.Join(" | ", app.Dialogs.Shown));
            Assert.Empty(Drawers(app));
        }

        /// <summary>Keys the amount on the open drop pop-up, opens the drawer and submits.</summary>
        static void Drop(AppHost app, params string[] keys)
        {
            // The idle waits before keying and before Submit keep each press from running ahead of
            // the page's handling of the one before it, including on a pop-up that has just
            // reopened by itself.
            app.WaitForIdle();
            SaleSteps.Keys(app, keys);
            app.Run(() => app.CurrentPage.Button("Open Drawer").Press());
            app.WaitForIdle();
            app.Run(() => app.CurrentPage.Button("Submit").Press());
        }

        /// <summary>Setup data: a saved invoice paid in cash, so the server counts that much in the drawer.</summary>
        static void AddCashSale(AppHost app, decimal amount)
        {
            // The invoice number is fixed at "1", so two calls add two invoices with the same
            // number; the amount is joined into the JSON text as decimal.ToString writes it, so
            // 300 gives "Amount":300.
            lock (app.Server.Store)
                app.Server.Store.Db["Invoices"].AsArray().Add(JsonNode.Parse(
                    "{\"InvoiceNumber\":\"1\",\"Tenders\":[{\"TenderType\":0,\"Amount\":" + amount + "}]}"));
        }

        static System.Collections.Generic.List<JsonNode> Drawers(AppHost app)
        {
            // ToList copies the records while the lock is held, so callers can enumerate them
            // after the lock is released.
            lock (app.Server.Store)
                return app.Server.Store.List("CashDrawers").ToList();
        }
    }
}
