using System;
using System.Linq;
using Host;
using POSCrossApp.Enums;
using POSCrossApp.ViewModels;
using POSCrossApp.Views;
using POSCrossApp.Views.CustomViews;
using Xamarin.Forms;

namespace POS.Tests
{
    /// <summary>Steps of a sale on DashboardPage: open it from HomePage, put products in the cart.</summary>
    public static class SaleSteps
    {
        /// <summary>Presses the home tile "create invoice"; ends on DashboardPage with its cart shown.</summary>
        public static void ToDashboard(AppHost app)
        {
            app.Run(() => app.CurrentPage.Find<Button>(b => Equals(b.CommandParameter, HomePageActions.GoToDashboardPage)).Press());
            Require(app.WaitFor(() => app.CurrentPage is DashboardPage && app.CurrentPage.Descendants().OfType<CartView>().Any()), app, "DashboardPage with its cart");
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
            Require(app.WaitFor(() => Cart(app).CartItems.Count > lines), app, "a cart line for " + barcode);
            app.WaitForIdle();
        }

        static void Require(bool ok, AppHost app, string what)
        {
            if (!ok)
                throw new Exception($"Expected {what}; shown: {app.Describe()}; dialogs: {string.Join(" | ", app.Dialogs.Shown)}");
        }
    }
}
