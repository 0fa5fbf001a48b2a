/*
 * Exercises the customers page through AppHost. ManageJob runs search, paging, add, edit and
 * deactivate against the server's customer list, and DetailJob opens a customer's detail and
 * purchase history. OpenCustomers reaches the page from home. Search, Menu and Shows drive and
 * read its CustomerListView, and Stored reads the server store under its lock, matching customers
 * by their digits-only phone. Waits on the view model's IsBusy keep each step from acting before
 * the previous request finishes.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Host;
using POSCrossApp.Enums;
using POSCrossApp.Models;
using POSCrossApp.ViewModels;
using POSCrossApp.Views;
using POSCrossApp.Views.CustomViews;
using POSCrossApp.Views.PopUpModels;
using POSCrossApp.Views.PopUps;
using Xamarin.Forms;
using Xunit;

namespace POS.Tests
{
    public class CustomerTests
    {
        [Fact]
        public void CustomersListSearchAddEditAndDelete() => Sandbox.Run(typeof(CustomerTests), nameof(ManageJob));

        [Fact]
        public void CustomerDetailShowsPurchaseHistory() => Sandbox.Run(typeof(CustomerTests), nameof(DetailJob));

        static void ManageJob()
        {
            using var app = AppHost.Start();
            var page = OpenCustomers(app);
            var vm = (CustomerViewModel)page.BindingContext;
            var view = app.Run(() => page.Find<CustomerListView>());
            var list = app.Run(() => view.Find<CollectionView>());
            // The add/edit form is an element of the page that is shown and hidden, so it is found
            // once and its IsVisible tells whether it is open.
            var popup = app.Run(() => page.Find<EditAddCustomerPopUp>());

            // The list comes from the server; the next page is empty.
            Assert.True(Shows(app, list, "Ann Lee", "Ben Ortiz"));
            // Running the threshold command asks for the next page. The server has no more, so
            // IsEndedPagination becomes true and the list keeps the same two names.
            app.Run(() => list.RemainingItemsThresholdReachedCommand.Execute(list.RemainingItemsThresholdReachedCommandParameter));
            Assert.True(app.WaitFor(() => vm.IsEndedPagination && !vm.IsBusy));
            Assert.True(Shows(app, list, "Ann Lee", "Ben Ortiz"));

            // Search by each field of the picker (phone, name, zip code).
            Search(app, view, 1, "Ben");
            Assert.True(Shows(app, list, "Ben Ortiz"));
            Search(app, view, 2, "10001");
            Assert.True(Shows(app, list, "Ann Lee"));
            Search(app, view, 0, "(312) 555-0122");
            Assert.True(Shows(app, list, "Ben Ortiz"));

            // Add: a 5-digit zip fills city and state; an empty first name is refused.
            app.Run(() => view.Find<Button>(b => CustomerPageActions.ShowAddEditCustomerPopUp.Equals(b.CommandParameter)).Press());
            Assert.True(app.Run(() => popup.IsVisible));
            app.Run(() =>
            {
                popup.Entry("Last Name").Type("Diaz");
                popup.Entry("Phone").Type("(415) 555-0133");
                popup.Entry("Email").Type("cara@mail.example");
                popup.Entry("Zip Code").Type("94105");
            });
            // Leaving the zip field triggers the city and state lookup that the wait checks.
            app.Run(() => popup.Entry("Zip Code").Leave());
            Assert.True(app.WaitFor(() => popup.Entry("City").Text == "San Francisco" && popup.Entry("State").Text == "California"));
            // First Name is still empty, so Save keeps the form open, puts an error on FirstName
            // and stores nothing.
            app.Run(() => popup.Button("Save").Press());
            app.WaitForIdle();
            Assert.True(app.Run(() => popup.IsVisible));
            Assert.NotEmpty(app.Run(() => vm.AddEditCustomer.FirstName.Errors));
            // Stored matches the phone as digits only, while the entry shows it formatted.
            Assert.Null(Stored(app, "4155550133"));
            app.Run(() => popup.Entry("First Name").Type("Cara"));
            app.Run(() => popup.Button("Save").Press());
            Assert.True(app.WaitFor(() => !popup.IsVisible));
            var added = Stored(app, "4155550133");
            Assert.Equal(("Cara", "Diaz", "San Francisco", "California", "94105"),
                ((string)added["FirstName"], (string)added["LastName"], (string)added["City"], (string)added["State"], (string)added["PostalCode"]));
            Assert.True(app.WaitFor(() => Names(list).Contains("Cara Diaz") && !vm.IsBusy));

            // Edit: the row menu's "Edit" opens the form with the customer; the server keeps the change.
            Menu(app, vm, list, "Cara Diaz", 2);
            Assert.True(app.Run(() => popup.IsVisible && popup.Entry("Phone").Text == "(415) 555-0133"));
            app.Run(() => popup.Entry("Email").Type("cara.diaz@mail.example"));
            app.Run(() => popup.Button("Save").Press());
            Assert.True(app.WaitFor(() => !popup.IsVisible));
            Assert.Equal("cara.diaz@mail.example", (string)Stored(app, "4155550133")["Email"]);
            Assert.True(app.WaitFor(() => !vm.IsBusy));

            // Delete: "Deactive" after a confirmation; the server keeps the customer inactive and the list drops it.
            Menu(app, vm, list, "Cara Diaz", 3);
            // The ?. lets the wait keep polling while the customer or its Active field is missing;
            // it succeeds only once Active is false.
            Assert.True(app.WaitFor(() => Stored(app, "4155550133")?["Active"]?.GetValue<bool>() == false));
            Assert.True(app.WaitFor(() => !Names(list).Contains("Cara Diaz") && !vm.IsBusy));
            // The current ItemsSource is kept so the next wait can tell when an empty search has
            // replaced it with a fresh list.
            var shown = app.Run(() => list.ItemsSource);
            app.Run(() => view.Find<Entry>().Type(""));
            app.Run(() => view.Tappable(CustomerPageActions.SearchCustomer).Tap());
            Assert.True(app.WaitFor(() => list.ItemsSource != shown && !vm.IsBusy));
            Assert.True(Shows(app, list, "Ann Lee", "Ben Ortiz"));
            Assert.Contains(app.Dialogs.Shown, d => d.Contains("Deactivate Cara Diaz"));
        }

        static void DetailJob()
        {
            using var app = AppHost.Start();
            var page = OpenCustomers(app);
            var vm = (CustomerViewModel)page.BindingContext;
            var list = app.Run(() => page.Find<CustomerListView>().Find<CollectionView>());
            Assert.True(Shows(app, list, "Ann Lee", "Ben Ortiz"));

            Menu(app, vm, list, "Ann Lee", 1);
            Assert.True(app.WaitFor(() => app.CurrentPage is CustomerDetailModel));
            var history = app.Run(() => app.CurrentPage.Find<CollectionView>().ItemsSource.Cast<PurchaseHistory>().ToArray());
            // The history lists INV1001 and then INV1003 with their totals, and the later one is
            // the customer's last transaction.
            Assert.Equal(new[] { ("INV1001", 5.44m), ("INV1003", 1.36m) }, history.Select(h => (h.InvoiceNumber, h.Purchase)));
            Assert.Equal("INV1003", app.Run(() => vm.SelectedCustomer.LastTransaction.InvoiceNumber));
        }

        internal static CustomersPage OpenCustomers(AppHost app)
        {
            Steps.ToHome(app);
            Steps.Tile(app, ResourceKey.CUSTOMERSTXTHOME);
            // The pattern check and the CustomerListView check wait until both the page and its
            // list view exist.
            Assert.True(app.WaitFor(() => app.CurrentPage is CustomersPage page && page.Descendants().OfType<CustomerListView>().Any()));
            app.WaitForIdle();
            return (CustomersPage)app.CurrentPage;
        }

        static void Search(AppHost app, CustomerListView view, int field, string text)
        {
            app.Run(() => view.Tappable(CustomerPageActions.OpenSearchTypes).Tap());
            // field is the picker index: 0 phone, 1 name, 2 zip code.
            Steps.Pick(app, field);
            app.Run(() => view.Find<Entry>().Type(text));
            app.Run(() => view.Tappable(CustomerPageActions.SearchCustomer).Tap());
        }

        /// <summary>Opens a row's menu (the row's menu button command with the row) and picks the item at the index.</summary>
        static void Menu(AppHost app, CustomerViewModel vm, CollectionView list, string name, int index)
        {
            // Single requires exactly one row with that full name.
            app.Run(() => vm.MenuCommand.Execute(list.ItemsSource.Cast<CRSCustomers>().Single(c => c.FullName == name)));
            Steps.PickAction(app, index);
        }

        static string[] Names(CollectionView list) => list.ItemsSource.Cast<CRSCustomers>().Select(c => c.FullName).ToArray();

        /// <summary>
        /// Requires these names in exactly this order; it returns false rather than throwing when
        /// the wait gives up.
        /// </summary>
        static bool Shows(AppHost app, CollectionView list, params string[] names) => app.WaitFor(() => Names(list).SequenceEqual(names));

        internal static JsonNode Stored(AppHost app, string phone)
        {
            // Returns a deep copy, or null when no customer has that phone.
            lock (app.Server.Store)
                return app.Server.Store.List("Customers").FirstOrDefault(c => (string)c["Phone"] == phone)?.DeepClone();
        }
    }
}
