/*
 * Checks that each home tile and each flyout entry opens its page, and that the dashboard link is
 * handed to the browser. Text reads a language resource by the ResourceKey's name. Shows waits for
 * the page type, then requires that text on a Label, a Button or an Entry placeholder, so a page
 * left blank fails. OpenFlyout and Menu are internal so other tests can use them; TilesAndFlyout
 * calls OpenFlyout before each Menu.
 */
using System;
using System.IO;
using System.Linq;
using Host;
using POSCrossApp.Enums;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Utilities;
using POSCrossApp.ViewModels;
using POSCrossApp.Views;
using POSCrossApp.Views.PopUpModels;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xunit;

namespace POS.Tests
{
    public class NavigationTests
    {
        [Fact]
        public void HomeTilesAndFlyoutItemsOpenTheirPages() => Sandbox.Run(typeof(NavigationTests), nameof(TilesAndFlyout));

        [Fact]
        public void GoToDashboardOpensTheDashboardLink() => Sandbox.Run(typeof(NavigationTests), nameof(DashboardLink));

        static string Text(ResourceKey key) => (string)Application.Current.Resources[key.ToString()];

        /// <summary>Opens the flyout the way the page shown offers: its menu button, or the dashboard's menu image.</summary>
        internal static void OpenFlyout(AppHost app)
        {
            app.Run(() =>
            {
                // The dashboard opens the flyout through its own tappable action; every other page
                // is expected to hold a Button whose image file is Menu_icon.png.
                if (app.CurrentPage is DashboardPage)
                    app.CurrentPage.Tappable(DashboardPageActions.OpenFlyer).Tap();
                else
                    app.CurrentPage.Find<Button>(b => (b.ImageSource as FileImageSource)?.File == "Menu_icon.png").Press();
            });
            // The flyout must be showing before Menu reaches into its header.
            Assert.True(app.Run(() => Shell.Current.FlyoutIsPresented));
        }

        /// <summary>Taps the flyout item with the action, as MainMenuView's touch effect does.</summary>
        internal static void Menu(AppHost app, ActionEnum action)
        {
            app.Run(() =>
            {
                var list = ((Element)Shell.Current.FlyoutHeader).Find<CollectionView>();
                // Single throws when no item, or more than one, carries the action; the checks
                // below also require its text to be filled and equal to the current resource text.
                var item = list.ItemsSource.Cast<MenuButtonConfig>().Single(i => i.Action == action);
                Assert.False(string.IsNullOrEmpty(item.Text));
                Assert.Equal(Text(item.TextResourceKey), item.Text);
                ((MainMenuViewModel)list.BindingContext).MainMenuButtonCommand.Execute(item);
            });
            app.WaitForIdle();
        }

        /// <summary>The page shows the text of the language resource (so it is not blank).</summary>
        static void Shows(AppHost app, Type page, ResourceKey key)
        {
            Assert.True(app.WaitFor(() => app.CurrentPage.GetType() == page), page.Name + " expected, shown: " + app.Describe());
            app.Run(() =>
            {
                var text = Text(key);
                Assert.False(string.IsNullOrEmpty(text));
                // A label text, a button text or an entry placeholder equal to the resource is
                // enough to count the page as showing it.
                Assert.Contains(app.CurrentPage.Descendants(), e => (e as Label)?.Text == text || (e as Button)?.Text == text || (e as Entry)?.Placeholder == text);
            });
        }

        static void TilesAndFlyout()
        {
            using var app = AppHost.Start();
            Steps.ToHome(app);

            // After each tile the test goes home through the flyout, except for drop cash and pay
            // out, which are closed with their cancel buttons before the next tile is pressed
            // directly.
            Steps.Tile(app, ResourceKey.CUSTOMERSTXTHOME);
            Shows(app, typeof(CustomersPage), ResourceKey.PAGETITLECUSTOMERS);
            OpenFlyout(app);
            Menu(app, ActionEnum.HomePage);
            Steps.Tile(app, ResourceKey.INVOICESTXTHOME);
            Shows(app, typeof(InvoicePage), ResourceKey.PAGETITLEINVOICES);
            OpenFlyout(app);
            Menu(app, ActionEnum.HomePage);
            Steps.Tile(app, ResourceKey.DISCOUNTSTXTHOME);
            Shows(app, typeof(DiscountPage), ResourceKey.PAGETITLEDISCOUNTS);
            OpenFlyout(app);
            Menu(app, ActionEnum.HomePage);
            Steps.Tile(app, ResourceKey.DROPCASHTXTHOME);
            Shows(app, typeof(DropCashModel), ResourceKey.PAGETITLEDROPCASH);
            app.Run(() => app.CurrentPage.Button(Text(ResourceKey.CANCELBTNDROPCASH)).Press());
            app.WaitForIdle();
            Steps.Tile(app, ResourceKey.PAYOUTTXTHOME);
            Shows(app, typeof(PayOutModel), ResourceKey.PAGETITLEPAYOUT);
            app.Run(() => app.CurrentPage.Button(Text(ResourceKey.CANCELBTNPAYOUT)).Press());
            app.WaitForIdle();
            Steps.Tile(app, ResourceKey.SETTINGSTXTHOME);
            Shows(app, typeof(SettingPage), ResourceKey.PAGETITLESETTING);
            OpenFlyout(app);
            Menu(app, ActionEnum.HomePage);
            Steps.Tile(app, ResourceKey.CREATEINVOICETXTHOME);
            // The dashboard is recognised by its product search placeholder rather than a page
            // title.
            Shows(app, typeof(DashboardPage), ResourceKey.SEARCHPLACEHOLDERPRODUCT);
            OpenFlyout(app);
            Menu(app, ActionEnum.HomePage);
            Steps.Tile(app, ResourceKey.INVENTORYTXTHOME);
            // The inventory page is checked by its type only.
            Assert.True(app.WaitFor(() => app.CurrentPage is InventoryPage));

            // Second pass: the same pages are reached from the flyout one after another, without
            // going home between them.
            OpenFlyout(app);
            Menu(app, ActionEnum.CustomerPage);
            Shows(app, typeof(CustomersPage), ResourceKey.PAGETITLECUSTOMERS);
            OpenFlyout(app);
            Menu(app, ActionEnum.InvoicePage);
            Shows(app, typeof(InvoicePage), ResourceKey.PAGETITLEINVOICES);
            OpenFlyout(app);
            Menu(app, ActionEnum.DiscountPage);
            Shows(app, typeof(DiscountPage), ResourceKey.PAGETITLEDISCOUNTS);
            OpenFlyout(app);
            Menu(app, ActionEnum.SettingsPage);
            Shows(app, typeof(SettingPage), ResourceKey.PAGETITLESETTING);
            OpenFlyout(app);
            Menu(app, ActionEnum.InvoiceCreationPage);
            Shows(app, typeof(DashboardPage), ResourceKey.SEARCHPLACEHOLDERPRODUCT);
            OpenFlyout(app);
            Menu(app, ActionEnum.InventoryPage);
            Assert.True(app.WaitFor(() => app.CurrentPage is InventoryPage));
            OpenFlyout(app);
            Menu(app, ActionEnum.HomePage);
            Assert.True(app.WaitFor(() => app.CurrentPage is HomePage));
        }

        static void DashboardLink()
        {
            using var app = AppHost.Start();
            Steps.ToHome(app);
            // The opened link shows up only as a console line starting with "Browser: ", so output
            // is captured; the writer is synchronized so writes from any thread are serialised,
            // and the old writer comes back in finally even when a step fails.
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(output));
            try
            {
                Steps.Tile(app, ResourceKey.GOTODASHBOARDTXTHOME);
                // The dashboard tile leaves HomePage shown.
                Assert.IsType<HomePage>(app.CurrentPage);
                Steps.Tile(app, ResourceKey.CUSTOMERSTXTHOME);
                OpenFlyout(app);
                Menu(app, ActionEnum.DashboardPage);
            }
            finally
            {
                Console.SetOut(console);
            }
            var link = app.Run(() => GlobalVariables.Instance.GetHost(Hosts.DashboardLink));
            // The link must be built on the test server's API address.
            Assert.StartsWith(app.Server.ApiAddress, link);
            // Substring(9) drops the nine characters of "Browser: "; the tile and the flyout entry
            // must each open the same link once.
            var opened = output.ToString().Split('\n').Where(l => l.StartsWith("Browser: ")).Select(l => l.Substring(9).Trim());
            Assert.Equal(new[] { link, link }, opened);
        }
    }
}
