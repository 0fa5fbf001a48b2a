/*
 * Drives the inventory page of a running app and checks what its lists show. Each [Fact] hands a
 * private static body to Sandbox.Run, which loads this assembly in a fresh context and invokes
 * that body there. Each body starts its own AppHost, and some first edit the server's store before
 * the app reads it. The helpers follow one pattern: act on the page inside app.Run, then poll with
 * app.WaitFor until the list holds what is expected. Items sorts the texts it reads, so checks do
 * not depend on display order.
 */
using System.Linq;
using Host;
using POSCrossApp.Enums;
using POSCrossApp.Models;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.ViewModels;
using POSCrossApp.Views;
using POSCrossApp.Views.PopUps;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xunit;
using Popups = Xamarin.CommunityToolkit.Extensions.NavigationExtensions;

namespace POS.Tests
{
    public class InventoryTests
    {
        /// <summary>
        /// Each test body is named with nameof because Sandbox.Run finds it by reflection among the
        /// static members of the type loaded in its own context.
        /// </summary>
        [Fact]
        public void ProductsLoadPageAndSearch() => Sandbox.Run(typeof(InventoryTests), nameof(Products));

        [Fact]
        public void DepartmentsManufacturersAndVendorsListAndSearchAndListTheirProducts() => Sandbox.Run(typeof(InventoryTests), nameof(Lists));

        [Fact]
        public void StockReportListsAllNegativeZeroAndARange() => Sandbox.Run(typeof(InventoryTests), nameof(Stock));

        /// <summary>Home tile "Inventory"; waits for the page.</summary>
        static void OpenInventory(AppHost app)
        {
            Steps.Tile(app, ResourceKey.INVENTORYTXTHOME);
            // The assert message is app.Describe(), so a wait that times out reports what was
            // shown instead of just failing.
            Assert.True(app.WaitFor(() => app.CurrentPage is InventoryPage), app.Describe());
            app.WaitForIdle();
        }

        /// <summary>Taps the side menu's entry.</summary>
        static void MenuTab(AppHost app, string text)
        {
            // The menu entry is the view whose TouchEffect command parameter is a NavButton with
            // the given Text; WaitForIdle lets the tab switch settle before the caller looks up
            // the next list.
            app.Run(() => app.CurrentPage.Find<View>(v => TouchEffect.GetCommandParameter(v) is NavButton n && n.Text == text).Tap());
            app.WaitForIdle();
        }

        /// <summary>
        /// Lists are told apart only by StyleId, so a renamed StyleId in the page makes this lookup
        /// fail.
        /// </summary>
        static CollectionView List(AppHost app, string name) => app.Run(() => app.CurrentPage.Find<CollectionView>(c => c.StyleId == name));

        /// <summary>
        /// Reads the bound items rather than rendered cells, and sorts their texts, so a check such
        /// as Length == 20 counts what the view model has loaded whatever is on screen.
        /// </summary>
        static string[] Items<T>(AppHost app, CollectionView list, System.Func<T, string> text) =>
            app.Run(() => list.ItemsSource.Cast<T>().Select(text).OrderBy(t => t).ToArray());

        /// <summary>Types into the tab's search entry and taps its search icon.</summary>
        static void Search(AppHost app, string placeholder, object action, string text)
        {
            // Typing and tapping happen in one app.Run, so the tap acts on the text just typed;
            // the action object picks which tappable on the tab is the search icon.
            app.Run(() =>
            {
                app.CurrentPage.Entry(placeholder).Type(text);
                app.CurrentPage.Tappable(action).Tap();
            });
            app.WaitForIdle();
        }

        /// <summary>The only row's menu as the list wires it, then "View Products" on the action sheet.</summary>
        static void ViewProducts<T>(AppHost app, CollectionView list, System.Windows.Input.ICommand menu)
        {
            // Single throws unless exactly one row is bound, so this helper must follow a search
            // that narrowed the list; the row is passed as the command parameter, as the list
            // would pass it, and PickAction index 0 is the sheet's first action.
            app.Run(() => menu.Execute(list.ItemsSource.Cast<T>().Single()));
            Steps.PickAction(app, 0);
        }

        static void Products()
        {
            using var app = AppHost.Start();
            // The 20 extra products are added under the store's lock, as every store edit in these
            // tests is, and before the app reaches the inventory page so its first load already
            // sees them.
            lock (app.Server.Store)
            {
                var products = app.Server.Store.Db["Products"].AsArray();
                for (int i = 1; i <= 20; i++)
                {
                    // Each clone copies the first stored product and changes only its ids and
                    // name; for i = 7 the keys become P2007, K2007, S2007 and B2007 and the name
                    // Tea 7.
                    var p = products[0].DeepClone();
                    p["ItemId"] = "P2" + i.ToString("000");
                    p["ItemSKUId"] = "K2" + i.ToString("000");
                    p["SkuCode"] = "S2" + i.ToString("000");
                    p["Barcode"] = "B2" + i.ToString("000");
                    p["ItemName"] = "Tea " + i;
                    products.Add(p);
                }
            }
            Steps.ToHome(app);
            OpenInventory(app);
            var list = List(app, "ProductList2");
            // Right after opening, exactly 20 rows must be loaded, one page's worth out of the
            // enlarged product list.
            Assert.True(app.WaitFor(() => Items<ProductItem>(app, list, p => p.ItemName).Length == 20), app.Describe());

            // Runs the list's load-more command with the parameter the list holds, as scrolling
            // near the end would; 27 afterwards means the second page added the remaining 7
            // products.
            app.Run(() => list.RemainingItemsThresholdReachedCommand.Execute(list.RemainingItemsThresholdReachedCommandParameter));
            Assert.True(app.WaitFor(() => Items<ProductItem>(app, list, p => p.ItemName).Length == 27));

            Search(app, "Search Product/Barcode/SKU", ProductActions.SearchProductsOnly, "chips");
            // A one-element sequence proves the search replaced the paged rows instead of adding
            // to them.
            Assert.True(app.WaitFor(() => Items<ProductItem>(app, list, p => p.ItemName).SequenceEqual(new[] { "Potato Chips" })));

            app.Run(() =>
            {
                // Single again needs the search to have left one product, which is handed to the
                // view model's command that opens the info popup.
                var product = list.ItemsSource.Cast<ProductItem>().Single();
                ((ProductViewModel)list.BindingContext).ShowProductInfoPopUpCommand.Execute(product);
            });
            var info = app.Run(() => app.CurrentPage.Find<ProductPopInfoUp>());
            Assert.True(app.Run(() => info.IsVisible));
            // The popup's labels must include the product name, which ties the popup to the chosen
            // row.
            Assert.Contains("Potato Chips", app.Run(() => info.Descendants().OfType<Label>().Select(l => l.Text).ToArray()));
        }

        static void Lists()
        {
            using var app = AppHost.Start();
            Steps.ToHome(app);
            OpenInventory(app);
            // The products list is found once here and read again after each View Products, so the
            // same CollectionView is expected to stay in the page while other tabs are shown.
            var products = List(app, "ProductList2");

            MenuTab(app, "Department");
            var departments = List(app, "DepartmentList");
            // Each tab is checked the same way: the full count, a search that leaves one row, then
            // View Products on that row, which filters the products list by it.
            Assert.True(app.WaitFor(() => Items<Department>(app, departments, d => d.DepartmentName).Length == 4));
            Search(app, "Search Department...", DepartmentPageActions.SearchDepartment, "snack");
            Assert.True(app.WaitFor(() => Items<Department>(app, departments, d => d.DepartmentName).SequenceEqual(new[] { "Snacks" })));
            ViewProducts<Department>(app, departments, app.Run(() => ((DepartmentViewModel)departments.BindingContext).MenuCommand));
            // Tabs.Tab1 being true shows the view switched back to the products tab after View
            // Products.
            Assert.True(app.Run(() => ((InventoryViewModel)app.CurrentPage.BindingContext).Tabs.Tab1));
            // The two products of the Snacks department, compared in sorted order.
            Assert.True(app.WaitFor(() => Items<ProductItem>(app, products, p => p.ItemName).SequenceEqual(new[] { "Chocolate Bar", "Potato Chips" })));

            MenuTab(app, "Manufacturer");
            var manufacturers = List(app, "ManufacturerList");
            Assert.True(app.WaitFor(() => Items<Manufacturer>(app, manufacturers, m => m.ManufacturerName).Length == 3));
            Search(app, "Search Manufacturer", ManufacturerPageActions.SearchManufacturer, "hill");
            Assert.True(app.WaitFor(() => Items<Manufacturer>(app, manufacturers, m => m.ManufacturerName).SequenceEqual(new[] { "Hilltop Brewing" })));
            ViewProducts<Manufacturer>(app, manufacturers, app.Run(() => ((ManufacturerViewModel)manufacturers.BindingContext).MenuCommand));
            // The manufacturer's filter leaves a single product.
            Assert.True(app.WaitFor(() => Items<ProductItem>(app, products, p => p.ItemName).SequenceEqual(new[] { "Lager 6-pack" })));

            MenuTab(app, "Vendor");
            var vendors = List(app, "VendorList");
            Assert.True(app.WaitFor(() => Items<Vendor>(app, vendors, v => v.VendorName).Length == 2));
            Search(app, "Search Vendor", VendorPageActions.SearchVendor, "city");
            Assert.True(app.WaitFor(() => Items<Vendor>(app, vendors, v => v.VendorName).SequenceEqual(new[] { "City Distributors" })));
            ViewProducts<Vendor>(app, vendors, app.Run(() => ((VendorViewModel)vendors.BindingContext).MenuCommand));
            // The vendor's filter leaves three products.
            Assert.True(app.WaitFor(() => Items<ProductItem>(app, products, p => p.ItemName).SequenceEqual(new[] { "Lager 6-pack", "Orange Juice 1L", "Rice 2lb" })));
        }

        static void Stock()
        {
            using var app = AppHost.Start();
            // P1003 gets a quantity of -3 so the Negative Stock filter has a row; it shows below
            // as Potato Chips -3.
            lock (app.Server.Store)
                app.Server.Store.List("Products").Single(p => PosServer.Store.Str(p["ItemId"]) == "P1003")["Quantity"] = -3m;
            Steps.ToHome(app);
            OpenInventory(app);
            MenuTab(app, "Stocks");
            var stock = List(app, "StockList2");
            // Each row is reduced to its name and stock in hand, so one string checks both values.
            string[] Rows() => Items<StockStatus>(app, stock, s => s.ItemName + " " + s.StockInHand);

            MenuTab(app, "All Stock");
            Assert.True(app.WaitFor(() => Rows().Length == 7), string.Join(",", Rows()));
            // The list's next-page request (as the XAML wires it) reaches the stock view model: an empty page ends paging.
            app.Run(() => stock.RemainingItemsThresholdReachedCommand.Execute(stock.RemainingItemsThresholdReachedCommandParameter));
            // The count must still be 7 afterwards, so the empty page added no rows.
            Assert.True(app.WaitFor(() => ((StockViewModel)stock.BindingContext).IsEndedPagination));
            Assert.Equal(7, Rows().Length);

            MenuTab(app, "Negative Stock");
            Assert.True(app.WaitFor(() => Rows().SequenceEqual(new[] { "Potato Chips -3" })), string.Join(",", Rows()));
            // Switching the filter must clear the end-of-paging flag left by All Stock.
            Assert.False(app.Run(() => ((StockViewModel)stock.BindingContext).IsEndedPagination));

            MenuTab(app, "Zero Stock");
            Assert.True(app.WaitFor(() => Rows().SequenceEqual(new[] { "Paper Bag 0" })), string.Join(",", Rows()));

            MenuTab(app, "Stock With Range");
            // This filter opens a popup instead of loading rows, so the test waits for the popup
            // before using it.
            Assert.True(app.WaitFor(() => Popups.OpenPopups.OfType<StockStatusRangePopUp>().Any()));
            app.Run(() =>
            {
                var range = Popups.OpenPopups.OfType<StockStatusRangePopUp>().Single();
                var slider = ((View)range.Content).Find<RangeSlider>();
                // The range 1 to 30 keeps Chocolate Bar at 2, Rice 2lb at 25 and Lager 6-pack at
                // 30, so the upper bound is inclusive, while Potato Chips at -3 and Paper Bag at 0
                // are left out.
                slider.LowerValue = 1;
                slider.UpperValue = 30;
                ((View)range.Content).Find<Button>(b => b.Text == "Search").Press();
            });
            Assert.True(app.WaitFor(() => Rows().SequenceEqual(new[] { "Chocolate Bar 2", "Lager 6-pack 30", "Rice 2lb 25" })), string.Join(",", Rows()));
        }
    }
}
