/*
 * Walks the invoice history page through its posted and draft lists, paging, a search by each
 * field and the detail page of one invoice. HistoryJob runs in a fresh context through Sandbox.Run
 * and keeps the page and its view model for the whole run. Search sets the picker field, types and
 * taps search without waiting. Shows then polls until the posted list holds exactly the given
 * numbers in that order.
 */
using System.Linq;
using CommonModel.Entities.SaleProcessing;
using Host;
using POSCrossApp.Enums;
using POSCrossApp.Models;
using POSCrossApp.ViewModels;
using POSCrossApp.Views;
using POSCrossApp.Views.CustomViews;
using POSCrossApp.Views.PopUpModels;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xunit;

namespace POS.Tests
{
    public class InvoiceTests
    {
        [Fact]
        public void InvoiceHistoryListsSearchesAndOpensDetail() => Sandbox.Run(typeof(InvoiceTests), nameof(HistoryJob));

        static void HistoryJob()
        {
            using var app = AppHost.Start();
            Steps.ToHome(app);
            Steps.Tile(app, ResourceKey.INVOICESTXTHOME);
            // Waits for the posted list view inside the page, not only the page type, because that
            // list is looked up next.
            Assert.True(app.WaitFor(() => app.CurrentPage is InvoicePage page && page.Descendants().OfType<PostInvoiceListView>().Any()));
            var page = (InvoicePage)app.CurrentPage;
            var vm = (InvoiceViewModel)page.BindingContext;

            // Posted and draft lists come from the server's invoices, newest first; the next page is empty.
            var view = app.Run(() => page.Find<PostInvoiceListView>());
            var posted = app.Run(() => view.Find<CollectionView>());
            Assert.True(Shows(app, posted, "INV1002", "INV1001"));
            app.Run(() => posted.RemainingItemsThresholdReachedCommand.Execute(posted.RemainingItemsThresholdReachedCommandParameter));
            // The view model must both end paging and stop being busy before the list is read
            // again.
            Assert.True(app.WaitFor(() => vm.IsEndedPagination && !vm.IsBusy));
            Assert.True(Shows(app, posted, "INV1002", "INV1001"));
            app.Run(() => page.Find<View>(v => TouchEffect.GetCommandParameter(v) is NavButton n && n.Text == "Draft Invoices").Tap());
            Assert.True(app.WaitFor(() => page.Descendants().OfType<DraftInvoiceListView>().Any()));
            // The draft tab shows its own list with the one draft invoice.
            Assert.True(Shows(app, app.Run(() => page.Find<DraftInvoiceListView>().Find<CollectionView>()), "INV1003"));
            app.Run(() => page.Find<View>(v => TouchEffect.GetCommandParameter(v) is NavButton n && n.Text == "Posted Invoices").Tap());
            app.WaitForIdle();

            // Search by each field of the search-type picker (phone, name, invoice id).
            Search(app, view, 1, "Ben");
            Assert.True(Shows(app, posted, "INV1002"));
            // Picker indexes used here: 0 is phone, 1 is name and 2 is invoice id; each search
            // replaces the previous result.
            Search(app, view, 0, "(212) 555-0111");
            Assert.True(Shows(app, posted, "INV1001"));
            Search(app, view, 2, "INV1002");
            Assert.True(Shows(app, posted, "INV1002"));

            // The row menu's "Detail" opens the invoice with its lines and tenders.
            Assert.True(app.WaitFor(() => !vm.IsBusy));
            // The menu runs only after the last search has finished, and Single needs that search
            // to have left exactly one invoice.
            app.Run(() => vm.MenuCommand.Execute(posted.ItemsSource.Cast<PurchaseHistory>().Single()));
            Steps.PickAction(app, 0);
            Assert.True(app.WaitFor(() => app.CurrentPage is DetailInvoiceModel));
            var lists = app.Run(() => app.CurrentPage.Descendants().OfType<CollectionView>().ToArray());
            // The first CollectionView on the detail page holds the invoice lines and the second
            // the tenders; the lone tender is 1.91 against a line of 1.75.
            var line = app.Run(() => lists[0].ItemsSource.Cast<InvoiceItem>().Single());
            Assert.Equal(("Potato Chips", 1.75m, 1m), (line.ItemName, line.Price, line.Qty));
            Assert.Equal(1.91m, app.Run(() => lists[1].ItemsSource.Cast<Tender>().Single().Amount));
        }

        static void Search(AppHost app, PostInvoiceListView view, int field, string text)
        {
            // No wait happens here; callers follow with Shows, which polls until the list matches.
            app.Run(() => view.Tappable(InvoicePageActions.OpenSearchTypes).Tap());
            Steps.Pick(app, field);
            app.Run(() => view.Find<Entry>().Type(text));
            app.Run(() => view.Tappable(InvoicePageActions.SearchInvoice).Tap());
        }

        /// <summary>
        /// The numbers are compared in list order, so newest-first ordering is part of every check.
        /// </summary>
        static bool Shows(AppHost app, CollectionView list, params string[] numbers) =>
            app.WaitFor(() => list.ItemsSource.Cast<PurchaseHistory>().Select(p => p.InvoiceNumber).SequenceEqual(numbers));
    }
}
