/*
 * Drives the checkout screen end to end through AppHost. Each xUnit fact hands a static scenario
 * to Sandbox.Run by name. Each scenario starts its own AppHost and walks the UI to CheckOutModel
 * or to the invoice list. It then checks what reached the server store, the local Realm database,
 * the console or the printed output. ToCheckout, Row, TapRow and PayByCard build on each other to
 * reach a tender row and pay on it, and Reprint does the same for the invoice list's row menu.
 * Server store access happens inside a lock on the store, and JSON taken out of it is deep-cloned
 * first.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using CommonModel.Enums;
using Host;
using POSCrossApp.Enums;
using POSCrossApp.Models;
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
    public class CheckoutTests
    {
        /// <summary>
        /// Barcodes of the two products the scenarios ring up; a cart of one Coffee gives the $2.72
        /// total that CashSale, CardSale and CardRefund check.
        /// </summary>
        const string Coffee = "012345678905", Juice = "012345678912";

        /// <summary>
        /// Each fact passes this type and the name of a static scenario method to Sandbox.Run, so
        /// the scenario methods themselves carry no xUnit attributes.
        /// </summary>
        [Fact]
        public void CashSaleWithTheKeypad() => Sandbox.Run(typeof(CheckoutTests), nameof(CashSale));

        [Fact]
        public void ChargingAnEmptyCartIsRefused() => Sandbox.Run(typeof(CheckoutTests), nameof(EmptyCart));

        [Fact]
        public void CardSaleThroughTheTerminal() => Sandbox.Run(typeof(CheckoutTests), nameof(CardSale));

        [Fact]
        public void CardSaleAtTheSignatureAmountTakesTheSignature() => Sandbox.Run(typeof(CheckoutTests), nameof(SignedCardSale));

        [Fact]
        public void DeclinedCardLeavesTheInvoiceUnpaid() => Sandbox.Run(typeof(CheckoutTests), nameof(DeclinedCard));

        [Fact]
        public void CardAmountStopsAtTheBalanceAndHoldsProcessUntilApproved() => Sandbox.Run(typeof(CheckoutTests), nameof(CardAmountRules));

        [Fact]
        public void CardRefundUsesTheReturnProcessor() => Sandbox.Run(typeof(CheckoutTests), nameof(CardRefund));

        [Fact]
        public void VoidingAnInvoiceVoidsItsCardPayment() => Sandbox.Run(typeof(CheckoutTests), nameof(VoidInvoice));

        [Fact]
        public void ReprintFromTheInvoiceListReachesTheNetworkPrinter() => Sandbox.Run(typeof(CheckoutTests), nameof(ReprintNetwork));

        [Fact]
        public void ReprintWithTheDefaultPrinterPrintsTheReceiptHtml() => Sandbox.Run(typeof(CheckoutTests), nameof(ReprintDefault));

        [Fact]
        public void ReprintWithNoBluetoothPrinterConnectedPrintsTheReceiptHtml() => Sandbox.Run(typeof(CheckoutTests), nameof(ReprintBluetooth));

        [Fact]
        public void PreviewFromTheInvoiceListShowsTheReceipt() => Sandbox.Run(typeof(CheckoutTests), nameof(Preview));

        /// <summary>Signs in, puts the products in the cart and presses its Charge button; ends on CheckOutModel.</summary>
        static CartViewModel ToCheckout(AppHost app, params string[] barcodes)
        {
            // The order matters: home first, then the sales dashboard, before any product can be
            // added.
            Steps.ToHome(app);
            SaleSteps.ToDashboard(app);
            foreach (var barcode in barcodes)
                SaleSteps.AddProduct(app, barcode);
            var cart = SaleSteps.Cart(app);
            // The Charge button is matched by prefix, so any text after "Charge" does not matter;
            // the null check skips buttons without text.
            app.Run(() => app.CurrentPage.Find<Button>(b => b.Text != null && b.Text.StartsWith("Charge")).Press());
            // Passing app.Describe() as the message puts the current screen into the failure
            // output if checkout never opens.
            Assert.True(app.WaitFor(() => app.CurrentPage is CheckOutModel), app.Describe());
            // Lets pending UI work finish before callers read the tenders.
            app.WaitForIdle();
            return cart;
        }

        /// <summary>The tender row of the given order, as CheckOutModel's item template builds it for the tender.</summary>
        static View Row(Page page, int order)
        {
            var list = page.Find<CollectionView>();
            // CreateContent builds a new row view, not the one on screen; binding it to the same
            // TenderModel makes taps on it act on that tender as the visible row would.
            var row = (View)list.ItemTemplate.CreateContent();
            // Single throws when no tender, or more than one, has this order, so a missing row
            // fails right here.
            row.BindingContext = Tenders(page).Single(t => t.Order == order);
            return row;
        }

        /// <summary>Taps the tender row, which moves the keypad to it.</summary>
        static void TapRow(AppHost app, int order) => app.Run(() => Row(app.CurrentPage, order).Find<View>(v => TouchEffect.GetCommand(v) != null).Tap());

        /// <summary>Pays on the first card row: taps the row, types the amount on the keypad, taps the row's tick.</summary>
        static void PayByCard(AppHost app, params string[] keys)
        {
            // Order 2 is the card row; in the scenarios it is read back as Tenders(...)[1], with
            // the cash row (order 1) at index 0.
            TapRow(app, 2);
            SaleSteps.Keys(app, keys);
            // The first Image in the row is the tick; tapping it submits the amount typed for this
            // tender.
            app.Run(() => Row(app.CurrentPage, 2).Find<Image>().Tap());
        }

        /// <summary>
        /// The array follows the list's own ItemsSource order, and callers index it by position.
        /// </summary>
        static TenderModel[] Tenders(Page page) => ((IEnumerable)page.Find<CollectionView>().ItemsSource).Cast<TenderModel>().ToArray();

        /// <summary>
        /// Returns the whole text of the first label that starts with the prefix, for example
        /// "Total : $2.72" for "Total".
        /// </summary>
        static string Label(AppHost app, string start) => app.Run(() => app.CurrentPage.Find<Label>(l => l.Text != null && l.Text.StartsWith(start)).Text);

        static void CashSale()
        {
            using var app = AppHost.Start();
            // Card payment is turned off on every register before sign-in, which leaves cash as
            // the only visible tender of the four.
            lock (app.Server.Store)
                foreach (var register in app.Server.Store.Registers)
                    register["TenderScreenConfig"]["EnableCreditCardPayment"] = false;
            var cart = ToCheckout(app, Coffee);
            var number = app.Run(() => cart.CurrentInvoice.InvoiceNumber);
            Assert.Equal(new[] { true, false, false, false }, app.Run(() => Tenders(app.CurrentPage).Select(t => t.IsVisible).ToArray()));

            // Tendering $10 against the $2.72 total leaves 10 - 2.72 = 7.28 as change. The labels,
            // the stored invoice and the receipt must all agree on that figure.
            SaleSteps.Keys(app, "$10");
            Assert.Equal("Total : $2.72", Label(app, "Total"));
            Assert.Equal("Change : $7.28", Label(app, "Change"));
            SaleSteps.Keys(app, "Process");

            Assert.True(app.WaitFor(() => app.CurrentPage is DashboardPage), app.Describe());
            // Waiting for a TodayMoney row keeps the later Single() from running before the sale
            // is recorded locally.
            Assert.True(app.WaitFor(() => Realm.GetInstance().All<TodayMoney>().Any()));
            var invoice = SaleSteps.Invoice(app, number);
            // Enum values are compared as ints because the stored invoice holds them as numbers.
            Assert.Equal((int)PostedStatus.Posted, (int)Dec(invoice["PostedStatus"]));
            Assert.Equal(7.28m, Dec(invoice["Change"]));
            // Only Cash tenders are summed, which checks that the full $10 handed over was
            // recorded, not just the $2.72 total.
            Assert.Equal(10m, invoice["Tenders"].AsArray().Where(t => (int)Dec(t["TenderType"]) == (int)TenderType.Cash).Sum(t => Dec(t["Amount"])));
            Assert.Equal(2.72m, app.Run(() => Realm.GetInstance().All<TodayMoney>().Single().Money));
            Assert.Contains("Invoice: " + number, SaleSteps.Printed(app));
            Assert.Matches(@"Change\t +\$7\.28", SaleSteps.Printed(app));
            // A new invoice number and an empty cart show that the cart was reset for the next
            // sale.
            Assert.NotEqual(number, app.Run(() => cart.CurrentInvoice.InvoiceNumber));
            Assert.Empty(app.Run(() => cart.CartItems));
        }

        static void EmptyCart()
        {
            using var app = AppHost.Start();
            Steps.ToHome(app);
            SaleSteps.ToDashboard(app);

            // Charge is pressed with no products added, so the app must refuse.
            app.Run(() => app.CurrentPage.Find<Button>(b => b.Text != null && b.Text.StartsWith("Charge")).Press());
            app.WaitForIdle();

            Assert.Contains("Alert: Your cart is empty", app.Dialogs.Shown);
            Assert.IsType<DashboardPage>(app.CurrentPage);
        }

        static void CardSale()
        {
            using var app = AppHost.Start();
            var cart = ToCheckout(app, Coffee);
            var number = app.Run(() => cart.CurrentInvoice.InvoiceNumber);

            PayByCard(app, "Exact");

            // The shown dialogs are joined into the message, so a payment error alert appears in
            // the output when the dashboard never returns.
            Assert.True(app.WaitFor(() => app.CurrentPage is DashboardPage), app.Describe() + string.Join(" | ", app.Dialogs.Shown));
            app.WaitForIdle();
            var invoice = SaleSteps.Invoice(app, number);
            Assert.Equal((int)PostedStatus.Posted, (int)Dec(invoice["PostedStatus"]));
            // Single expects exactly one card tender on the invoice.
            var tender = invoice["ElectronicTenders"].AsArray().Single();
            var payment = Payment(app);
            // RecordNo ties the invoice's card tender to the payment the server recorded.
            Assert.Equal(Str(payment["RecordNo"]), Str(tender["RecordNo"]));
            Assert.Equal("EMVSale", Str(tender["TranCode"]));
            Assert.Equal(number, Str(tender["InvoiceNo"]));
            // The "Exact" key charged the whole $2.72 balance to the card.
            Assert.Equal(2.72m, Dec(tender["Authorize"]));
            Assert.Equal(2.72m, invoice["Tenders"].AsArray().Where(t => (int)Dec(t["TenderType"]) == (int)TenderType.CreditCard).Sum(t => Dec(t["Amount"])));
            var printed = SaleSteps.Printed(app);
            // The receipt must carry the auth code and both the cardholder and merchant copies.
            Assert.Contains("AUTH CODE " + Str(tender["AuthCode"]), printed);
            Assert.Contains("-----CardHolder Copy-----", printed);
            Assert.Contains("-----Merchant Copy-----", printed);
            Assert.NotEqual(number, app.Run(() => cart.CurrentInvoice.InvoiceNumber));
        }

        static void SignedCardSale()
        {
            using var app = AppHost.Start();
            // Seven Juice items bring the total to the $30.41 checked below, enough to require a
            // signature.
            var cart = ToCheckout(app, Juice, Juice, Juice, Juice, Juice, Juice, Juice);
            var number = app.Run(() => cart.CurrentInvoice.InvoiceNumber);

            PayByCard(app, "Exact");
            Assert.True(app.WaitFor(() => app.CurrentPage is SignaturePopUpModal), app.Describe());
            // The first modal is kept so the wait below can tell the new modal from it.
            var first = app.CurrentPage;
            app.Run(() => first.Button("Sign Again").Press());
            Assert.True(app.WaitFor(() => app.CurrentPage is SignaturePopUpModal && app.CurrentPage != first), app.Describe());
            // The second signature is drawn alone: the terminal's five points.
            var signature = app.Run(() => DependencyService.Get<SignaturePopUpViewModel>());
            Assert.Equal(5, app.Run(() => signature.Points.Count));
            app.Run(() => app.CurrentPage.Button("Accept").Press());

            Assert.True(app.WaitFor(() => app.CurrentPage is DashboardPage), app.Describe() + string.Join(" | ", app.Dialogs.Shown));
            app.WaitForIdle();
            var tender = SaleSteps.Invoice(app, number)["ElectronicTenders"].AsArray().Single();
            Assert.Equal(30.41m, Dec(tender["Authorize"]));
            // CVM "SIGN" records that the signature served as cardholder verification.
            Assert.Equal("SIGN", Str(tender["CVM"]));
            // The tender keeps the accepted image of the signature, in Base64.
            Assert.Equal(Convert.ToBase64String(app.Run(() => signature.Signature)), Str(tender["Signature"]) ?? "");
        }

        static void DeclinedCard()
        {
            using var app = AppHost.Start();
            var cart = ToCheckout(app, Juice, Juice, Juice, Juice);
            var number = app.Run(() => cart.CurrentInvoice.InvoiceNumber);

            // Console output is captured to read the decline reason. The original writer is
            // restored in finally, so a failed wait does not leave it redirected.
            var console = Console.Out;
            var output = new StringWriter();
            // TextWriter.Synchronized serializes writes from several threads to the StringWriter.
            Console.SetOut(TextWriter.Synchronized(output));
            try
            {
                // Types 13.13 on the card row before tapping its tick.
                PayByCard(app, "1", "3", ".", "1", "3");
                Assert.True(app.WaitFor(() => app.Dialogs.Shown.Contains("Alert: Transaction not approved.")));
            }
            finally
            {
                Console.SetOut(console);
            }
            app.WaitForIdle();
            Assert.Contains("Transaction Failed: DECLINED", output.ToString());
            Assert.IsType<CheckOutModel>(app.CurrentPage);
            // The card row stays not done after the decline, and no electronic tender is kept on
            // the invoice.
            Assert.False(app.Run(() => Tenders(app.CurrentPage)[1].IsDone));
            Assert.Empty(app.Run(() => cart.CurrentInvoice.ElectronicTenders));
            Assert.NotEqual((int)PostedStatus.Posted, (int)Dec(SaleSteps.Invoice(app, number)?["PostedStatus"]));
            // No payment reaches the server store after a decline.
            lock (app.Server.Store)
                Assert.Empty(app.Server.Store.List("Payments"));
        }

        static void CardAmountRules()
        {
            using var app = AppHost.Start();
            ToCheckout(app, Coffee);

            // The card amount is capped at the balance: typing 5, and then $20, on the card row
            // both leave 2.72, the $2.72 total.
            TapRow(app, 2);
            SaleSteps.Keys(app, "5");
            Assert.Equal(2.72m, app.Run(() => Tenders(app.CurrentPage)[1].Amount));
            SaleSteps.Keys(app, "$20");
            Assert.Equal(2.72m, app.Run(() => Tenders(app.CurrentPage)[1].Amount));

            // $10 on the cash row covers more than the total, yet Process stays disabled while the
            // card row holds an amount that is not approved.
            TapRow(app, 1);
            SaleSteps.Keys(app, "$10");
            Assert.Equal(10m, app.Run(() => Tenders(app.CurrentPage)[0].Amount));
            Assert.False(app.Run(() => app.CurrentPage.Button("Process").IsEnabled));
            // Pressing Process anyway must neither leave checkout nor record a payment.
            SaleSteps.Keys(app, "Process");
            app.WaitForIdle();
            Assert.IsType<CheckOutModel>(app.CurrentPage);
            lock (app.Server.Store)
                Assert.Empty(app.Server.Store.List("Payments"));
        }

        static JsonNode Payment(AppHost app)
        {
            // DeepClone copies the node so callers can read it after the lock is released; Single
            // fails unless there is exactly one payment.
            lock (app.Server.Store)
                return app.Server.Store.List("Payments").Single().DeepClone();
        }

        static void CardRefund()
        {
            using var app = AppHost.Start();
            Steps.ToHome(app);
            SaleSteps.ToDashboard(app);
            SaleSteps.AddProduct(app, Coffee);
            var cart = SaleSteps.Cart(app);
            var number = app.Run(() => cart.CurrentInvoice.InvoiceNumber);
            // Return Invoice turns the current invoice into a return before Refund opens checkout
            // on it.
            SaleSteps.Tap(app, "Return Invoice");
            app.Run(() => app.CurrentPage.Find<Button>(b => b.Text != null && b.Text.StartsWith("Refund")).Press());
            Assert.True(app.WaitFor(() => app.CurrentPage is CheckOutModel), app.Describe());
            app.WaitForIdle();

            PayByCard(app, "Exact");

            Assert.True(app.WaitFor(() => app.CurrentPage is DashboardPage), app.Describe() + string.Join(" | ", app.Dialogs.Shown));
            app.WaitForIdle();
            var invoice = SaleSteps.Invoice(app, number);
            Assert.Equal((int)TransactionType.Return, (int)Dec(invoice["InvoiceType"]));
            Assert.Equal((int)PostedStatus.Posted, (int)Dec(invoice["PostedStatus"]));
            var payment = Payment(app);
            // The refund goes through the return transaction code for the full $2.72.
            Assert.Equal("EMVReturn", Str(payment["TranCode"]));
            Assert.Equal(2.72m, Dec(payment["Amount"]));
            Assert.Equal(Str(payment["RecordNo"]), Str(invoice["ElectronicTenders"].AsArray().Single()["RecordNo"]));
            Assert.Contains("RETURN", SaleSteps.Printed(app));
        }

        static void VoidInvoice()
        {
            using var app = AppHost.Start();
            var cart = ToCheckout(app, Coffee, Juice);
            var number = app.Run(() => cart.CurrentInvoice.InvoiceNumber);
            // A card payment of 5 is recorded as one electronic tender before Cancel leaves
            // checkout with the invoice still current.
            PayByCard(app, "5");
            Assert.True(app.WaitFor(() => cart.CurrentInvoice.ElectronicTenders.Count == 1));
            app.WaitForIdle();
            app.Run(() => app.CurrentPage.Button("Cancel").Press());
            Assert.True(app.WaitFor(() => app.CurrentPage is DashboardPage));
            app.WaitForIdle();

            // Void on the dashboard acts on the current invoice, which still carries the card
            // tender.
            app.Run(() => app.CurrentPage.Button("Void").Press());

            // The invoice number changing shows that the void finished and a new invoice began.
            Assert.True(app.WaitFor(() => cart.CurrentInvoice.InvoiceNumber != number), string.Join(" | ", app.Dialogs.Shown));
            app.WaitForIdle();
            Assert.Contains("Alert: You sure want to void invoice?", app.Dialogs.Shown);
            Assert.True((bool)Payment(app)["Voided"]);
            var invoice = SaleSteps.Invoice(app, number);
            Assert.Equal((int)TransactionType.Void, (int)Dec(invoice["InvoiceType"]));
            Assert.Equal((int)PostedStatus.Posted, (int)Dec(invoice["PostedStatus"]));
            // The void adds a second electronic tender that voids the first by its record number,
            // in that order.
            Assert.Equal(new[] { "EMVSale", "EMVVoidSaleByRecordNo" }, invoice["ElectronicTenders"].AsArray().Select(t => Str(t["TranCode"])).ToArray());
            Assert.Contains("VOID", SaleSteps.Printed(app));
        }

        /// <summary>Opens the invoice list from HomePage and chooses the item (Print) in the row menu of the seeded sale INV1001.</summary>
        static void Reprint(AppHost app, string item = "Print")
        {
            Steps.ToHome(app);
            Steps.Tile(app, ResourceKey.INVOICESTXTHOME);
            // The list loads after the page, so the wait checks in turn for InvoicePage, the list
            // view and the seeded INV1001 row; ?. and == true treat a null ItemsSource as not yet
            // loaded.
            Assert.True(app.WaitFor(() => app.CurrentPage is InvoicePage && app.CurrentPage.Descendants().OfType<PostInvoiceListView>().Any()
                && ((IEnumerable)app.CurrentPage.Find<PostInvoiceListView>().Find<CollectionView>().ItemsSource)?.Cast<PurchaseHistory>().Any(r => r.InvoiceNumber == "INV1001") == true), app.Describe());
            app.WaitForIdle();
            var index = app.Run(() =>
            {
                var list = app.CurrentPage.Find<PostInvoiceListView>().Find<CollectionView>();
                var row = ((IEnumerable)list.ItemsSource).Cast<PurchaseHistory>().First(r => r.InvoiceNumber == "INV1001");
                ((InvoiceViewModel)list.BindingContext).MenuCommand.Execute(row);
                // The item's position in row.Actions is the index PickAction taps; an item that is
                // not there gives -1.
                return row.Actions.IndexOf(item);
            });
            Steps.PickAction(app, index);
        }

        static void ReprintNetwork()
        {
            using var app = AppHost.Start();
            Reprint(app);

            Assert.True(app.WaitFor(() => SaleSteps.Printed(app).Contains("Reprint Copy")));
            var printed = SaleSteps.Printed(app);
            // The printed data must begin and end with these fixed control sequences around the
            // receipt text.
            Assert.StartsWith("\u001b@", printed);
            Assert.Contains("Invoice: INV1001", printed);
            Assert.Contains("-----Reprint Copy-----", printed);
            Assert.EndsWith("\u001dVB\u0003", printed);
        }

        static void ReprintDefault() => ReprintAsHtml(CommonModel.Entities.Account.PrinterType.Default);

        static void ReprintBluetooth() => ReprintAsHtml(CommonModel.Entities.Account.PrinterType.Bluetooth);

        static void ReprintAsHtml(CommonModel.Entities.Account.PrinterType printerType)
        {
            using var app = AppHost.Start();
            // Every register's default printer is set to the given type before sign-in.
            lock (app.Server.Store)
                foreach (var register in app.Server.Store.Registers)
                    register["DefaultPrinter"]["PrinterTypeKey"] = (int)printerType;
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(output));
            try
            {
                Reprint(app);
                // The console line shows that the HTML print ran; the captured output serves as
                // the failure message.
                Assert.True(app.WaitFor(() => output.ToString().Contains("Print: Inv # INV1001")), output.ToString());
            }
            finally
            {
                Console.SetOut(console);
            }

            // Nothing was written to the server's printer file for these printer types.
            Assert.False(File.Exists(app.Server.PrinterFile));
        }

        static void Preview()
        {
            using var app = AppHost.Start();
            Reprint(app, "Preview");

            Assert.True(app.WaitFor(() => app.CurrentPage is PrintPreviewModal), app.Describe());
            // The cast to HtmlWebViewSource reads the receipt HTML that the preview shows.
            var html = app.Run(() => ((HtmlWebViewSource)app.CurrentPage.Find<WebView>().Source).Html);
            Assert.Contains("INV1001", html);
            Assert.Contains("Coffee 12oz", html);
            Assert.False(File.Exists(app.Server.PrinterFile));
        }
    }
}
