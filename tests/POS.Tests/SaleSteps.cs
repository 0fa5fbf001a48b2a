using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using Host;
using POSCrossApp.Enums;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.ViewModels;
using POSCrossApp.Views;
using POSCrossApp.Views.CustomViews;
using Xamarin.Forms;
using static PosServer.Store;

namespace POS.Tests
{
    /// <summary>Steps of a sale on DashboardPage: open it from HomePage, put products in the cart.</summary>
    public static class SaleSteps
    {
        /// <summary>Presses the home tile "create invoice"; ends on DashboardPage with its cart shown.</summary>
        public static void ToDashboard(AppHost app)
        {
            Steps.Tile(app, ResourceKey.CREATEINVOICETXTHOME);
            Steps.Require(app.WaitFor(() => app.CurrentPage is DashboardPage && app.CurrentPage.Descendants().OfType<CartView>().Any()), app, "DashboardPage with its cart");
            app.WaitForIdle();
        }

        /// <summary>The cart shown on the dashboard (also under a modal page opened from it).</summary>
        public static CartViewModel Cart(AppHost app) => app.Run(() =>
            (CartViewModel)((IShellContentController)Shell.Current.CurrentItem.CurrentItem.CurrentItem).Page.Find<CartView>().BindingContext);

        /// <summary>Types the text in the dashboard's search entry and presses its return key.</summary>
        public static void Search(AppHost app, string text)
        {
            app.Run(() =>
            {
                var entry = app.CurrentPage.Find<Entry>(e => e.IsVisible && e.ReturnType == ReturnType.Search);
                entry.Type(text);
                entry.SendCompleted();
            });
            app.WaitForIdle();
        }

        /// <summary>
        /// Scans the product's barcode into the search entry (as the scanner types it and presses return) and waits
        /// until its line is in the cart. Confirmations the sale asks (age, stock) are answered with app.Dialogs.
        /// </summary>
        public static void AddProduct(AppHost app, string barcode)
        {
            var lines = app.Run(() => Cart(app).CartItems.Count);
            Search(app, barcode);
            Steps.Require(app.WaitFor(() => Cart(app).CartItems.Count > lines), app, "a cart line for " + barcode);
            app.WaitForIdle();
        }

        /// <summary>The function button with the text, as the dashboard's function buttons view holds it.</summary>
        public static FunctionBut Button(AppHost app, string text) => app.Run(() =>
            ((FunctionViewModel)app.CurrentPage.Find<FunctionButtonsView>().BindingContext).TabVms.SelectMany(t => t.Content).First(b => b.PrimaryText == text));

        /// <summary>Taps a function button: the command its cell binds, with the button as the parameter.</summary>
        public static void Tap(AppHost app, string text)
        {
            var button = Button(app, text);
            app.Run(() => ((FunctionViewModel)app.CurrentPage.Find<FunctionButtonsView>().BindingContext).FunctionButtonsCommand.Execute(button));
            Thread.Sleep(300);
            app.WaitForIdle();
        }

        /// <summary>Presses the buttons with the texts in turn (a keypad's keys).</summary>
        public static void Keys(AppHost app, params string[] keys) => app.Run(() =>
        {
            foreach (var key in keys)
                app.CurrentPage.Button(key).Press();
        });

        /// <summary>The server's stored invoice with the number, or null.</summary>
        public static JsonNode Invoice(AppHost app, string number)
        {
            lock (app.Server.Store)
                return app.Server.Store.List("Invoices").LastOrDefault(i => Str(i["InvoiceNumber"]) == number)?.DeepClone();
        }

        /// <summary>What the network printer has received so far.</summary>
        public static string Printed(AppHost app) => File.Exists(app.Server.PrinterFile) ? Encoding.ASCII.GetString(File.ReadAllBytes(app.Server.PrinterFile)) : "";
    }
}
