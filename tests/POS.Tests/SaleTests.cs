/*
 * xUnit tests that drive a sale on the app's dashboard end to end, through an AppHost that hosts
 * the app and a fake server. Each [Fact] hands its static job method to Sandbox.Run, so every job
 * starts the app in a fresh load context. A job mostly begins at the dashboard via Dashboard(). It
 * acts on controls or view-model commands inside app.Run and polls with app.WaitFor. It then
 * checks the cart's formatted lines and totals, the last alert recorded by app.Dialogs, and the
 * server's store. The checked store data are product quantities, stored invoices and function
 * buttons, which the helpers read under a lock on the store.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Host;
using POSCrossApp.Enums;
using POSCrossApp.ViewModels;
using POSCrossApp.Views;
using POSCrossApp.Views.CustomViews;
using POSCrossApp.Views.PopUpModels;
using POSCrossApp.Views.PopUps;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xunit;

namespace POS.Tests
{
    public class SaleTests
    {
        /// <summary>
        /// Barcodes of seeded products. The assertions show their names: Coffee 12oz, Orange Juice
        /// 1L, Chocolate Bar, Lager 6-pack and Paper Bag.
        /// </summary>
        const string Coffee = "012345678905", Juice = "012345678912", Chocolate = "012345678936", Lager = "012345678950", Bag = "012345678967";

        /// <summary>
        /// Starts the app, signs in to the home page and opens the dashboard with its cart; each
        /// job disposes the returned host with using.
        /// </summary>
        static AppHost Dashboard()
        {
            var app = AppHost.Start();
            Steps.ToHome(app);
            SaleSteps.ToDashboard(app);
            return app;
        }

        /// <summary>
        /// Reads a product's quantity on the server, found by its exact name; First throws if no
        /// product has that name.
        /// </summary>
        static decimal Stock(AppHost app, string name)
        {
            // Stock asserts rely on the app's update having reached the store within this pause,
            // since the read itself does not wait.
            Thread.Sleep(300);
            lock (app.Server.Store)
                return PosServer.Store.Dec(app.Server.Store.List("Products").First(p => (string)p["ItemName"] == name)["Quantity"]);
        }

        /// <summary>
        /// One string per cart line, in cart order, which puts the newest line first. Qty uses
        /// "0.##", so a quantity of 2 shows as "x2", and the price always has two decimals, e.g.
        /// "Coffee 12oz x2 5.00".
        /// </summary>
        static string[] Lines(AppHost app) => app.Run(() => SaleSteps.Cart(app).CartItems.Select(c => $"{c.ItemName} x{c.Qty:0.##} {c.LinePrice:0.00}").ToArray());

        /// <summary>Presses a cart line's button (minus, plus, remove) as its row binds it, with the line's Id.</summary>
        static void Line(AppHost app, string name, Func<CartViewModel, System.Windows.Input.ICommand> command)
        {
            app.Run(() =>
            {
                var cart = SaleSteps.Cart(app);
                // First picks the earliest matching line, so calling this twice for a name with
                // two lines removes both in turn.
                command(cart).Execute(cart.CartItems.First(c => c.ItemName == name).Id.ToString());
            });
            // Same pause-then-idle wait as SaleSteps.Tap, giving the command's work time to start
            // before WaitForIdle is checked.
            Thread.Sleep(300);
            app.WaitForIdle();
        }

        /// <summary>
        /// Looks up a function button by Id across every category's Items; DeepClone gives a copy
        /// that can be read after the lock is released.
        /// </summary>
        static System.Text.Json.Nodes.JsonNode ServerButton(AppHost app, string id)
        {
            lock (app.Server.Store)
                return app.Server.Store.List("FunctionCategories").SelectMany(c => c["Items"].AsArray()).First(b => (string)b["Id"] == id).DeepClone();
        }

        [Fact]
        public void RingUpBySearchTapAndScan() => Sandbox.Run(typeof(SaleTests), nameof(RingUpBySearchTapAndScanJob));

        static void RingUpBySearchTapAndScanJob()
        {
            using var app = Dashboard();
            app.Run(() =>
            {
                // Types without pressing return; the search here runs from the button whose
                // parameter is SearchFromDashboard.
                app.CurrentPage.Find<Entry>(e => e.IsVisible && e.ReturnType == ReturnType.Search).Type("chips");
                app.CurrentPage.Find<Button>(b => Equals(b.CommandParameter, ProductActions.SearchFromDashboard)).Press();
            });
            Assert.True(app.WaitFor(() => ((ProductViewModel)app.CurrentPage.Find<ProductListView>().BindingContext).Products.Any()));
            app.Run(() =>
            {
                var list = app.CurrentPage.Find<ProductListView>();
                var products = (ProductViewModel)list.BindingContext;
                Assert.Equal(new[] { "Potato Chips" }, products.Products.Select(p => p.ItemName));
                // Opens the product pop-up for the only result.
                products.ShowProductPopUpCommand.Execute(products.Products[0]);
            });
            Assert.True(app.WaitFor(() => app.CurrentPage.Find<ProductPopUp>().IsVisible));
            // The pop-up's first button that has a command adds the product to the cart.
            app.Run(() => app.CurrentPage.Find<ProductPopUp>().Find<Button>(b => b.Command != null).Press());
            app.WaitForIdle();
            SaleSteps.AddProduct(app, Coffee);

            // Coffee, scanned last, is the first line.
            Assert.Equal(new[] { "Coffee 12oz x1 2.50", "Potato Chips x1 1.75" }, Lines(app));
            var cart = SaleSteps.Cart(app);
            app.Run(() =>
            {
                // 2.50 + 1.75 = 4.25; the tax is 4.25 × 8.875% = 0.3771875, rounded to 0.38.
                Assert.Equal(4.25m, cart.SubTotal);
                Assert.Equal(Math.Round(4.25m * 8.875m / 100, 2), cart.TotalTax);
                Assert.Equal(cart.SubTotal + cart.TotalTax, cart.TotalAmount);
                Assert.False(app.CurrentPage.Find<ProductPopUp>().IsVisible);
            });
            // Each line added takes one unit off the server's quantity as soon as it is rung up,
            // before any checkout.
            Assert.Equal(59, Stock(app, "Potato Chips"));
            Assert.Equal(99, Stock(app, "Coffee 12oz"));
            var number = app.Run(() => cart.CurrentInvoice.InvoiceNumber);
            // The invoice is already on the server with both items while the sale is still open.
            Assert.True(app.WaitFor(() => SaleSteps.Invoice(app, number)?["InvoiceItems"].AsArray().Count == 2));
        }

        [Fact]
        public void AddingAsksForAgePriceAndStock() => Sandbox.Run(typeof(SaleTests), nameof(AddingAsksForAgePriceAndStockJob));

        static void AddingAsksForAgePriceAndStockJob()
        {
            using var app = Dashboard();
            // A false answer declines the age question; Dialogs.Last holds "Alert: " followed by
            // the message.
            app.Dialogs.AlertAnswer = false;
            // Search rather than AddProduct, because no line is added and AddProduct would wait
            // for one.
            SaleSteps.Search(app, Lager);
            Assert.Equal("Alert: Is Customer over 21?", app.Dialogs.Last);
            Assert.Empty(Lines(app));
            app.Dialogs.AlertAnswer = true;
            SaleSteps.AddProduct(app, Lager);
            Assert.Equal(new[] { "Lager 6-pack x1 9.99" }, Lines(app));

            SaleSteps.AddProduct(app, Chocolate);
            SaleSteps.AddProduct(app, Chocolate);
            // The two bars just sold bring the quantity to zero, so the third scan asks about
            // stock.
            Assert.Equal(0, Stock(app, "Chocolate Bar"));
            app.Dialogs.AlertAnswer = false;
            SaleSteps.Search(app, Chocolate);
            Assert.Equal("Alert: Chocolate Bar is out of stock. Do you still want to add that product?", app.Dialogs.Last);
            Assert.Equal(3, Lines(app).Length);
            app.Dialogs.AlertAnswer = true;

            // With every sale price at zero, the search opens AddProductPricePopUp to ask for a
            // price.
            lock (app.Server.Store)
                foreach (var price in new[] { "SalePriceA", "SalePriceB", "SalePriceC" })
                    app.Server.Store.List("Products").First(p => (string)p["Barcode"] == Bag)[price] = 0;
            SaleSteps.Search(app, Bag);
            Assert.True(app.WaitFor(() => NavigationExtensions.OpenPopups.LastOrDefault() is AddProductPricePopUp));
            app.Run(() =>
            {
                var keypad = (View)((AddProductPricePopUp)NavigationExtensions.OpenPopups.Last()).Content;
                // The keys 1, 5, . and 5 enter 15.5, which the line shows as 15.50.
                foreach (var key in new[] { "1", "5", ".", "5" })
                    keypad.Find<Button>(b => b.Text == key).Press();
                keypad.Find<Button>(b => b.Text == "Add").Press();
            });
            Assert.True(app.WaitFor(() => Lines(app).Length == 4));
            // The new line is first, ahead of the earlier three.
            Assert.Equal("Paper Bag x1 15.50", Lines(app)[0]);
        }

        [Fact]
        public void ChangeQuantityAndRemoveLine() => Sandbox.Run(typeof(SaleTests), nameof(ChangeQuantityAndRemoveLineJob));

        static void ChangeQuantityAndRemoveLineJob()
        {
            using var app = Dashboard();
            SaleSteps.AddProduct(app, Coffee);
            SaleSteps.AddProduct(app, Juice);
            Line(app, "Coffee 12oz", c => c.PlusQuantityCommand);
            Assert.Equal("Coffee 12oz x2 5.00", Lines(app)[1]);
            Assert.Equal(98, Stock(app, "Coffee 12oz"));
            Line(app, "Coffee 12oz", c => c.MinusQuantityCommand);
            Assert.Equal("Coffee 12oz x1 2.50", Lines(app)[1]);
            Assert.Equal(99, Stock(app, "Coffee 12oz"));

            // Removing the line puts its unit back: orange juice returns to 40 after the one sold.
            Line(app, "Orange Juice 1L", c => c.RemoveItemCommand);
            Assert.Equal(new[] { "Coffee 12oz x1 2.50" }, Lines(app));
            Assert.Equal(40, Stock(app, "Orange Juice 1L"));
            var cart = SaleSteps.Cart(app);
            app.Run(() => Assert.Equal(2.50m, cart.SubTotal));
            var number = app.Run(() => cart.CurrentInvoice.InvoiceNumber);
            // The removed line stays on the server's invoice, marked with InvoiceType 3.
            Assert.True(app.WaitFor(() => SaleSteps.Invoice(app, number)?["InvoiceItems"].AsArray().Any(i => (string)i["ItemName"] == "Orange Juice 1L" && (int)i["InvoiceType"] == 3) == true));
        }

        [Fact]
        public void AttachCustomerThenCashCustomer() => Sandbox.Run(typeof(SaleTests), nameof(AttachCustomerThenCashCustomerJob));

        static void AttachCustomerThenCashCustomerJob()
        {
            // The customers page's "Create Invoice" opens the sale with the row's customer.
            using var app = AppHost.Start();
            // CustomerTests.OpenCustomers opens the customers page; its view model is also what
            // the select-customer page lists below.
            var customers = (CustomerViewModel)CustomerTests.OpenCustomers(app).BindingContext;
            app.Run(() => customers.CreateInvoiceCommand.Execute(customers.Customers.First(c => c.FirstName == "Ann")));
            Assert.True(app.WaitFor(() => app.CurrentPage is DashboardPage && app.CurrentPage.Descendants().OfType<CartView>().Any()), app.Describe());
            app.WaitForIdle();
            SaleSteps.AddProduct(app, Coffee);
            var cart = app.Run(() => app.CurrentPage.Find<CartView>());
            Assert.True(app.WaitFor(() => cart.Descendants().OfType<Label>().Any(l => l.Text == "Ann Lee")));

            // Tapping the sale's customer shows them; "Change Customer" there opens the list, where a row picks the customer.
            var info = app.Run(() => app.CurrentPage.Find<CustomerInfoPopUp>());
            // Tapping the customer area of the cart opens CustomerInfoPopUp, which is looked up
            // beforehand and checked for visibility afterwards.
            app.Run(() => cart.Tappable(DashboardPageActions.ShowCustomerInfoPopUp).Tap());
            Assert.True(app.Run(() => info.IsVisible && info.Descendants().OfType<Label>().Any(l => l.Text == "Ann Lee")));
            app.Run(() => info.Button("Change Customer").Press());
            Assert.True(app.WaitFor(() => app.CurrentPage is SelectCustomerModel && customers.Customers.Any()));
            Assert.False(app.Run(() => info.IsVisible));
            // Setting the list's SelectedItem is what picks the customer and returns to the
            // dashboard.
            app.Run(() => app.CurrentPage.Find<CollectionView>().SelectedItem = customers.Customers.First(c => c.FirstName == "Ben"));
            Assert.True(app.WaitFor(() => app.CurrentPage is DashboardPage));
            Assert.True(app.WaitFor(() => cart.Descendants().OfType<Label>().Any(l => l.Text == "Ben Ortiz")));

            // Resets the sale to the cash customer, whose CustomerId the checkout page shows as
            // "00000".
            app.Run(() => cart.Button("Cash Customer").Press());
            Assert.True(app.WaitFor(() => cart.Descendants().OfType<Label>().Any(l => l.Text == "Cash Customer")));
            app.Run(() => cart.Find<Button>(b => Equals(b.CommandParameter, CartActions.Charge)).Press());
            Assert.True(app.WaitFor(() => app.CurrentPage is CheckOutModel));
            Assert.Equal("00000", app.Run(() => SaleSteps.Cart(app).CurrentInvoice.CustomerId));
            // Cancel leaves checkout without paying and returns to the dashboard.
            app.Run(() => app.CurrentPage.Button("Cancel").Press());
            Assert.True(app.WaitFor(() => app.CurrentPage is DashboardPage));

            // The cart's "Add Customer": an empty first name is refused; a saved customer is on the server and on the sale.
            app.Run(() => cart.Button("Add Customer").Press());
            var form = app.Run(() => app.CurrentPage.Find<EditAddCustomerPopUp>());
            Assert.True(app.Run(() => form.IsVisible));
            app.Run(() =>
            {
                // Every field but the first name is filled, so the Save below is refused and the
                // form stays open.
                foreach (var (entry, text) in new[] { ("Last Name", "Diaz"), ("Phone", "(415) 555-0133"), ("Email", "cara@mail.example"), ("Zip Code", "94105"), ("City", "San Francisco"), ("State", "California") })
                    form.Entry(entry).Type(text);
                form.Button("Save").Press();
            });
            app.WaitForIdle();
            Assert.True(app.Run(() => form.IsVisible));
            // Customers are looked up by the phone's digits only, as typed above without
            // punctuation.
            Assert.Null(CustomerTests.Stored(app, "4155550133"));
            app.Run(() => form.Entry("First Name").Type("Cara"));
            app.Run(() => form.Button("Save").Press());
            Assert.True(app.WaitFor(() => !form.IsVisible && CustomerTests.Stored(app, "4155550133") != null));
            Assert.True(app.WaitFor(() => cart.Descendants().OfType<Label>().Any(l => l.Text == "Cara Diaz")));

            // Checkout posts the invoice with the sale's customer.
            app.Run(() => cart.Find<Button>(b => Equals(b.CommandParameter, CartActions.Charge)).Press());
            Assert.True(app.WaitFor(() => app.CurrentPage is CheckOutModel));
            var number = app.Run(() => SaleSteps.Cart(app).CurrentInvoice.InvoiceNumber);
            // Pays with the $10 key, which covers the 2.50 sale plus tax, then processes the
            // payment.
            SaleSteps.Keys(app, "$10", "Process");
            Assert.True(app.WaitFor(() => (int?)SaleSteps.Invoice(app, number)?["PostedStatus"] == (int)CommonModel.Enums.PostedStatus.Posted), app.Describe());
            var invoice = SaleSteps.Invoice(app, number);
            // Tuples compare both values at once: the customer's server ID and their full name
            // must match the invoice.
            Assert.Equal(((string)CustomerTests.Stored(app, "4155550133")["CustID"], "Cara Diaz"), ((string)invoice["CustomerId"], (string)invoice["CustomerName"]));
        }

        [Fact]
        public void DiscountAndTaxButtons() => Sandbox.Run(typeof(SaleTests), nameof(DiscountAndTaxButtonsJob));

        static void DiscountAndTaxButtonsJob()
        {
            using var app = Dashboard();
            var cart = SaleSteps.Cart(app);
            SaleSteps.AddProduct(app, Coffee);
            // A $5 sale discount is refused while the cart totals only 2.50.
            SaleSteps.Tap(app, "$5 off sale");
            Assert.Equal("Alert: This discount does not applicable to current invoice", app.Dialogs.Last);
            app.Run(() => Assert.Equal(0m, cart.TotalDiscounts));
            SaleSteps.AddProduct(app, Juice);
            SaleSteps.Tap(app, "$1 off item");
            Assert.Equal("Orange Juice 1L x1 2.99", Lines(app)[0]);
            app.Run(() => Assert.Equal(1m, cart.TotalDiscounts));
            // 3.99 × 0.95 = 3.7905, shown as 3.79, so the percentage replaces the $1 off rather
            // than stacking (2.99 × 0.95 would give 2.84).
            SaleSteps.Tap(app, "5% off item");
            Assert.Equal("Orange Juice 1L x1 3.79", Lines(app)[0]);
            SaleSteps.Tap(app, "Reset Discount");
            app.Run(() => Assert.Equal(0m, cart.TotalDiscounts));

            // After the reset the subtotal is 3.99 + 2.50 = 6.49, enough for the $5 discount.
            SaleSteps.Tap(app, "$5 off sale");
            app.Run(() => Assert.Equal(5m, cart.TotalDiscounts));
            // Tax is charged on what is left after the dollar discount: 6.49 - 5.
            app.Run(() => Assert.Equal(Math.Round(1.49m * 8.875m / 100, 2), cart.TotalTax));
            SaleSteps.Tap(app, "Reset Discount");
            SaleSteps.Tap(app, "10% off sale");
            // 10% of 6.49 is 0.649, which rounds to 0.65.
            app.Run(() => Assert.Equal(0.65m, cart.TotalDiscounts));
            SaleSteps.Tap(app, "Reset Discount");
            app.Run(() => Assert.Equal(0m, cart.TotalDiscounts));

            SaleSteps.Tap(app, "Tax Free Item");
            app.Run(() => Assert.Equal(Math.Round(2.50m * 8.875m / 100, 2), cart.TotalTax));
            SaleSteps.Tap(app, "Reset Tax Free Item");
            app.Run(() => Assert.Equal(Math.Round(6.49m * 8.875m / 100, 2), cart.TotalTax));
        }

        [Fact]
        public void ShortcutButtons() => Sandbox.Run(typeof(SaleTests), nameof(ShortcutButtonsJob));

        static void ShortcutButtonsJob()
        {
            using var app = Dashboard();
            // A product shortcut button adds its product as a line.
            SaleSteps.Tap(app, "Coffee 12oz");
            Assert.True(app.WaitFor(() => Lines(app).Length == 1));
            SaleSteps.Tap(app, "Repeat Item");
            // Repeat Item adds a second line of one rather than raising the first line's quantity.
            Assert.Equal(new[] { "Coffee 12oz x1 2.50", "Coffee 12oz x1 2.50" }, Lines(app));

            // A category button shows that category's products in the list, two of them here.
            SaleSteps.Tap(app, "Beverages");
            Assert.True(app.WaitFor(() => ((ProductViewModel)app.CurrentPage.Find<ProductListView>().BindingContext).Products.Count == 2));

            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try { SaleSteps.Tap(app, "Store site"); }
            finally { Console.SetOut(console); }
            Assert.Contains("https://www.store.example", output.ToString());

            SaleSteps.Tap(app, "No Sale");
            Assert.Equal("Alert: No Sale!", app.Dialogs.Last);

            SaleSteps.Tap(app, "Customers Page");
            Assert.True(app.WaitFor(() => app.CurrentPage is SelectCustomerModel));
            app.Run(() => app.CurrentPage.Find<Button>(b => Equals(b.CommandParameter, CustomerPageActions.Close)).Press());
            Assert.True(app.WaitFor(() => app.CurrentPage is DashboardPage));

            SaleSteps.Tap(app, "Log Out");
            // Sign-out is refused while the cart has lines; the two coffee lines are then removed
            // one at a time.
            Assert.Equal("Alert: First Suspend Cart before Sign Out", app.Dialogs.Last);
            Line(app, "Coffee 12oz", c => c.RemoveItemCommand);
            Line(app, "Coffee 12oz", c => c.RemoveItemCommand);
            SaleSteps.Tap(app, "Log Out");
            Assert.True(app.WaitFor(() => !(app.CurrentPage is DashboardPage)));
            // IsLoggedIn is read on the app's thread through app.Run.
            Assert.False(app.Run(() => POSCrossApp.Utilities.GlobalVariables.Instance.IsLoggedIn));
        }
            [Fact]
        public void ConfigureFunctionButtons() => Sandbox.Run(typeof(SaleTests), nameof(ConfigureFunctionButtonsJob));

        static void ConfigureFunctionButtonsJob()
        {
            using var app = Dashboard();
            var functions = app.Run(() => (FunctionViewModel)app.CurrentPage.Find<FunctionButtonsView>().BindingContext);
            // The command is executed with "1" before the slots are edited here and with "0" once
            // editing is done.
            app.Run(() => functions.ManageFunctionButtonsCommand.Execute("1"));
            var slot = app.Run(() => functions.TabVms[0].Content.First(b => b.ActionType == FunctionButtonActionType.None));
            app.Run(() => functions.FunctionButtonsCommand.Execute(slot));
            // Choice 10 sets the empty slot to NoSale, and the change is stored on the server's
            // button with that Id.
            Steps.Pick(app, 10);
            Assert.True(app.WaitFor(() => functions.TabVms[0].Content.Any(b => b.Id == slot.Id && b.ActionType == FunctionButtonActionType.NoSale)));
            Assert.True(app.WaitFor(() => (int)ServerButton(app, slot.Id)["ActionTypeKey"] == (int)FunctionButtonActionType.NoSale));

            // "Add Link" asks for the link, and the dragged button is what "remove" clears
            var linkSlot = app.Run(() => functions.TabVms[0].Content.First(b => b.ActionType == FunctionButtonActionType.None));
            app.Run(() => functions.FunctionButtonsCommand.Execute(linkSlot));
            // Choice 8 opens AddLinkPopUp; the title becomes the button's text and the address its
            // Parameter.
            Steps.Pick(app, 8);
            Assert.True(app.WaitFor(() => NavigationExtensions.OpenPopups.LastOrDefault() is AddLinkPopUp));
            app.Run(() =>
            {
                var link = (View)((AddLinkPopUp)NavigationExtensions.OpenPopups.Last()).Content;
                link.Entry("Title...").Type("Help");
                link.Entry("Link...").Type("https://help.example");
                link.Button("Add").Press();
            });
            Assert.True(app.WaitFor(() => (string)ServerButton(app, linkSlot.Id)["Parameter"] == "https://help.example"));
            // The button last marked by ItemDragged is the one that "remove" clears back to None.
            app.Run(() => functions.ItemDragged.Execute(SaleSteps.Button(app, "Help")));
            app.Run(() => functions.ManageFunctionButtonsCommand.Execute("remove"));
            Assert.True(app.WaitFor(() => (int)ServerButton(app, linkSlot.Id)["ActionTypeKey"] == (int)FunctionButtonActionType.None));

            // Removing Repeat Item clears its server button, C1-2, to None instead of deleting it.
            app.Run(() => functions.RemoveFunctionButtonsCommand.Execute(SaleSteps.Button(app, "Repeat Item")));
            Assert.True(app.WaitFor(() => (int)ServerButton(app, "C1-2")["ActionTypeKey"] == (int)FunctionButtonActionType.None));
            app.Run(() =>
            {
                // Dropping one button on another swaps their orders: C1-3 goes from 3 to 4 and
                // C1-4 from 4 to 3.
                functions.ItemDragged.Execute(SaleSteps.Button(app, "Customers Page"));
                functions.ItemDropped.Execute(SaleSteps.Button(app, "Return Invoice"));
            });
            Assert.True(app.WaitFor(() => (int)ServerButton(app, "C1-3")["Order"] == 4 && (int)ServerButton(app, "C1-4")["Order"] == 3));
            app.Run(() => functions.ManageFunctionButtonsCommand.Execute("0"));
            // the swap is stored locally too, and no other button is lost
            app.Run(() => functions.PerformAction(FunctionActions.ResetValues));
            app.Run(() => functions.GetDataFromLocal());
            Assert.True(app.WaitFor(() => functions.TabVms.SelectMany(t => t.Content).Any(b => b.PrimaryText == "Coffee 12oz")));
            Assert.Equal(new[] { "Return Invoice", "Customers Page" }, app.Run(() => functions.TabVms[0].Content.Where(b => b.Order == 3 || b.Order == 4).Select(b => b.PrimaryText).ToArray()));

            // Fetches from the server, waits half a second, then reloads locally, so the server's
            // copy must agree. The expected result is both No Sale buttons, no Repeat Item and the
            // swap kept.
            app.Run(() => functions.PerformAction(FunctionActions.GetDataFromServer));
            Thread.Sleep(500);
            app.Run(() => functions.PerformAction(FunctionActions.ResetValues));
            app.Run(() => functions.GetDataFromLocal());
            Assert.True(app.WaitFor(() => functions.TabVms.SelectMany(t => t.Content).Count(b => b.PrimaryText == "No Sale") == 2));
            Assert.DoesNotContain(app.Run(() => functions.TabVms.SelectMany(t => t.Content).ToList()), b => b.PrimaryText == "Repeat Item");
            Assert.Equal(new[] { "Return Invoice", "Customers Page" }, app.Run(() => functions.TabVms[0].Content.Where(b => b.Order == 3 || b.Order == 4).Select(b => b.PrimaryText).ToArray()));
        }

        [Fact]
        public void HoldAndResumeTicket() => Sandbox.Run(typeof(SaleTests), nameof(HoldAndResumeTicketJob));

        static void HoldAndResumeTicketJob()
        {
            using var app = Dashboard();
            SaleSteps.AddProduct(app, Coffee);
            SaleSteps.AddProduct(app, Juice);
            var held = app.Run(() => SaleSteps.Cart(app).CurrentInvoice.InvoiceNumber);
            // Save holds the sale: the cart empties and the server keeps the invoice with
            // PostedStatus 3.
            app.Run(() => app.CurrentPage.Find<CartView>().Button("Save").Press());
            Assert.True(app.WaitFor(() => Lines(app).Length == 0));
            Assert.Equal(3, (int)SaleSteps.Invoice(app, held)["PostedStatus"]);

            Steps.FromFlyout(app, ActionEnum.InvoicePage);
            Assert.True(app.WaitFor(() => app.CurrentPage is InvoicePage));
            var invoices = app.Run(() => (InvoiceViewModel)app.CurrentPage.BindingContext);
            // The second tab of the invoice page lists the held invoices.
            app.Run(() => invoices.SetTabCommand.Execute(invoices.NavList[1]));
            Assert.True(app.WaitFor(() => invoices.DraftInvoices?.Any(d => d.InvoiceNumber == held) == true));
            app.Run(() => invoices.MenuCommand.Execute(invoices.DraftInvoices.First(d => d.InvoiceNumber == held)));
            // Action 1 of the invoice's menu resumes it on the dashboard with the same number and
            // lines.
            Steps.PickAction(app, 1);
            Assert.True(app.WaitFor(() => app.CurrentPage is DashboardPage && Lines(app).Length == 2));
            Assert.Equal(new[] { "Orange Juice 1L x1 3.99", "Coffee 12oz x1 2.50" }, Lines(app));
            Assert.Equal(held, app.Run(() => SaleSteps.Cart(app).CurrentInvoice.InvoiceNumber));
            Assert.Equal("Cash Customer", app.Run(() => SaleSteps.Cart(app).CurrentInvoice.CustomerName));
        }

        [Fact]
        public void VoidTicket() => Sandbox.Run(typeof(SaleTests), nameof(VoidTicketJob));

        static void VoidTicketJob()
        {
            using var app = Dashboard();
            SaleSteps.AddProduct(app, Coffee);
            SaleSteps.AddProduct(app, Coffee);
            Assert.Equal(98, Stock(app, "Coffee 12oz"));
            var number = app.Run(() => SaleSteps.Cart(app).CurrentInvoice.InvoiceNumber);
            // Void answers its confirmation through app.Dialogs, empties the cart and starts a new
            // invoice.
            app.Run(() => app.CurrentPage.Find<CartView>().Button("Void").Press());
            Assert.True(app.WaitFor(() => Lines(app).Length == 0));
            Assert.Equal("Alert: You sure want to void invoice?", app.Dialogs.Last);
            var stored = SaleSteps.Invoice(app, number);
            Assert.Equal(3, (int)stored["InvoiceType"]);
            // The voided invoice is stored with InvoiceType 3 and PostedStatus 2, and both coffees
            // go back to stock (98 to 100).
            Assert.Equal(2, (int)stored["PostedStatus"]);
            Assert.Equal(100, Stock(app, "Coffee 12oz"));
            Assert.NotEqual(number, app.Run(() => SaleSteps.Cart(app).CurrentInvoice.InvoiceNumber));
        }

        [Fact]
        public void ReturnTicketButton() => Sandbox.Run(typeof(SaleTests), nameof(ReturnTicketButtonJob));

        static void ReturnTicketButtonJob()
        {
            using var app = Dashboard();
            SaleSteps.AddProduct(app, Juice);
            Assert.Equal(39, Stock(app, "Orange Juice 1L"));
            var console = Console.Out;
            var toasts = new StringWriter();
            // Console output is captured so that the test can check that no message containing
            // "not removed" was written during the return.
            Console.SetOut(toasts);
            SaleSteps.Tap(app, "Return Invoice");
            var cart = SaleSteps.Cart(app);
            // The charge button's text turning to "Refund" marks the sale as a return. The juice's
            // unit is back in stock by then (39 to 40), and checkout opens with the Return type.
            Assert.True(app.WaitFor(() => cart.ChargeReturnText == "Refund"));
            Console.SetOut(console);
            Assert.Equal(40, Stock(app, "Orange Juice 1L"));
            Assert.DoesNotContain("not removed", toasts.ToString());
            app.Run(() => app.CurrentPage.Find<CartView>().Find<Button>(b => Equals(b.CommandParameter, CartActions.Charge)).Press());
            Assert.True(app.WaitFor(() => app.CurrentPage is CheckOutModel));
            Assert.Equal(CommonModel.Enums.TransactionType.Return, app.Run(() => cart.CurrentInvoice.InvoiceType));
        }
    }
}
