/*
 * Covers the discounts page: listing, search, add, field checks, view, edit and delete. It also
 * covers the manager override that stands in front of each change when the owner lacks the
 * discount rights. OpenDiscounts opens the page from home and returns its DiscountList. RowAction
 * runs the list's MenuCommand with a row and picks an action-sheet index (0 view, 1 edit, 2
 * delete), while Fill and Save drive the add/edit modal. Names reads the on-screen list and Stored
 * reads the local Realm store, so each scenario can check both.
 */
using System.Linq;
using CommonModel.Enums;
using Host;
using POSCrossApp.Enums;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Views;
using POSCrossApp.Views.PopUpModels;
using POSCrossApp.Views.PopUps;
using Realms;
using Xamarin.Forms;
using Xunit;
using Popups = Xamarin.CommunityToolkit.Extensions.NavigationExtensions;

namespace POS.Tests
{
    public class DiscountTests
    {
        [Fact]
        public void ListAndSearchDiscounts() => Sandbox.Run(typeof(DiscountTests), nameof(ListAndSearch));

        [Fact]
        public void AddDiscount() => Sandbox.Run(typeof(DiscountTests), nameof(Add));

        [Fact]
        public void AddRefusesAnEmptyNameOrAZeroValue() => Sandbox.Run(typeof(DiscountTests), nameof(AddRefused));

        [Fact]
        public void ViewEditAndDeleteADiscount() => Sandbox.Run(typeof(DiscountTests), nameof(ViewEditDelete));

        [Fact]
        public void WithoutTheRightsAddEditAndDeleteNeedAManagerOverride() => Sandbox.Run(typeof(DiscountTests), nameof(NoRights));

        /// <summary>Home tile "Discounts"; waits for the page and its list.</summary>
        static CollectionView OpenDiscounts(AppHost app)
        {
            // Callers must already be on home, since only the tile is tapped here.
            Steps.Tile(app, ResourceKey.DISCOUNTSTXTHOME);
            Assert.True(app.WaitFor(() => app.CurrentPage is DiscountPage), app.Describe());
            app.WaitForIdle();
            // The list is found by its StyleId, not by its type alone.
            return app.Run(() => app.CurrentPage.Find<CollectionView>(c => c.StyleId == "DiscountList"));
        }

        static string[] Names(AppHost app, CollectionView list) =>
            app.Run(() => list.ItemsSource.Cast<Discount>().Select(d => d.Name).OrderBy(n => n).ToArray());

        /// <summary>The Realm store's discounts as (Id, Name, Value, type, value text).</summary>
        static (string Id, string Name, decimal Value, DiscountType Type, string ValueString)[] Stored(AppHost app) =>
            app.Run(() => Realm.GetInstance().All<Discount>().ToList().Select(d => (d.Id, d.Name, d.Value, d.DiscountType, d.ValueString)).ToArray());

        /// <summary>The row's menu button, then the action sheet's item.</summary>
        static void RowAction(AppHost app, CollectionView list, string name, int action)
        {
            app.Run(() =>
            {
                var discount = list.ItemsSource.Cast<Discount>().Single(d => d.Name == name);
                ((POSCrossApp.ViewModels.DiscountViewModel)list.BindingContext).MenuCommand.Execute(discount);
            });
            Steps.PickAction(app, action);
        }

        /// <summary>Fills the add/edit modal: name, type from the picker (index, or -1 to leave it), value.</summary>
        static void Fill(AppHost app, string name, int type, string value)
        {
            var page = app.CurrentPage;
            app.Run(() => page.Entry("Discount Name...").Type(name));
            // A negative type skips the picker and keeps the current discount type.
            if (type >= 0)
            {
                app.Run(() => page.Entry("Discount Type...").Tap());
                Steps.Pick(app, type);
            }
            // The value field is taken as the first numeric entry that is not read-only.
            app.Run(() => page.Find<Entry>(e => e.Keyboard == Keyboard.Numeric && !e.IsReadOnly).Type(value));
        }

        static void Save(AppHost app) =>
            app.Run(() => app.CurrentPage.Find<Button>(b => Equals(b.CommandParameter, DiscountPageActions.AddEditDiscount)).Press());

        static void ListAndSearch()
        {
            using var app = AppHost.Start();
            Steps.ToHome(app);
            var list = OpenDiscounts(app);

            // Four seeded discounts are expected before any change.
            Assert.True(app.WaitFor(() => Names(app, list).Length == 4));
            Assert.Equal(new[] { "$1 off item", "$5 off sale", "10% off sale", "5% off item" }, Names(app, list));

            var search = app.Run(() => app.CurrentPage.Entry("Search Discount..."));
            // "SALE" finds "$5 off sale" and "10% off sale", so the search ignores case.
            app.Run(() => search.Type("SALE"));
            app.Run(() => app.CurrentPage.Tappable(DiscountPageActions.SearchDiscount).Tap());
            Assert.True(app.WaitFor(() => Names(app, list).Length == 2));
            Assert.Equal(new[] { "$5 off sale", "10% off sale" }, Names(app, list));

            // A row of the search results is deleted from the store too.
            app.Dialogs.AlertAnswer = true;
            RowAction(app, list, "$5 off sale", 2);
            Assert.True(app.WaitFor(() => Stored(app).Length == 3));
            Assert.DoesNotContain(Stored(app), d => d.Name == "$5 off sale");
        }

        static void Add()
        {
            using var app = AppHost.Start();
            Steps.ToHome(app);
            var list = OpenDiscounts(app);

            app.Run(() => app.CurrentPage.Button("Add Discount").Press());
            Assert.True(app.WaitFor(() => app.CurrentPage is AddEditDiscountModel), app.Describe());
            // Picker index 3 gives PercentageOnWholeSale; value 15 is stored as 15 with the text
            // "15%".
            Fill(app, "Staff 15%", 3, "15");
            Save(app);

            Assert.True(app.WaitFor(() => app.CurrentPage is DiscountPage), app.Describe());
            var added = Stored(app).Single(d => d.Name == "Staff 15%");
            Assert.Equal(DiscountType.PercentageOnWholeSale, added.Type);
            Assert.Equal(15m, added.Value);
            Assert.Equal("15%", added.ValueString);
            Assert.True(app.WaitFor(() => Names(app, list).Contains("Staff 15%")));
        }

        static void AddRefused()
        {
            using var app = AppHost.Start();
            Steps.ToHome(app);
            OpenDiscounts(app);

            app.Run(() => app.CurrentPage.Button("Add Discount").Press());
            Assert.True(app.WaitFor(() => app.CurrentPage is AddEditDiscountModel));
            // Validation messages are read from the spans of formatted labels, skipping empty
            // ones.
            string[] Errors() => app.Run(() => app.CurrentPage.Descendants().OfType<Label>()
                .SelectMany(l => l.FormattedText?.Spans ?? Enumerable.Empty<Span>()).Select(s => s.Text).Where(t => !string.IsNullOrEmpty(t)).ToArray());
            // An empty name with value 5 is refused, then a named discount with value 0. The modal
            // stays open both times and the store keeps its four discounts.
            Fill(app, "", -1, "5");
            Save(app);
            app.WaitForIdle();
            Assert.IsType<AddEditDiscountModel>(app.CurrentPage);
            Assert.Contains("Discount Name is Required", Errors());

            Fill(app, "Nothing off", -1, "0");
            Save(app);
            app.WaitForIdle();
            Assert.IsType<AddEditDiscountModel>(app.CurrentPage);
            Assert.Contains("Value must be greater than 0", Errors());
            Assert.Equal(4, Stored(app).Length);
        }

        static void ViewEditDelete()
        {
            using var app = AppHost.Start();
            Steps.ToHome(app);
            var list = OpenDiscounts(app);
            Assert.True(app.WaitFor(() => Names(app, list).Length == 4));

            // Action 0 opens the detail popup on the same page instead of navigating.
            RowAction(app, list, "$1 off item", 0);
            var detail = app.Run(() => app.CurrentPage.Find<DiscountDetailPopUp>());
            Assert.True(app.Run(() => detail.IsVisible));
            Assert.Contains(app.Run(() => detail.Descendants().OfType<Label>().Select(l => l.Text).ToArray()), t => t == "$1 off item");

            // Action 1 opens the edit modal filled from the row. The edited discount keeps Id D2
            // and the count stays at four, so the edit updates in place.
            RowAction(app, list, "$1 off item", 1);
            Assert.True(app.WaitFor(() => app.CurrentPage is AddEditDiscountModel), app.Describe());
            Assert.Equal("$1 off item", app.Run(() => app.CurrentPage.Entry("Discount Name...").Text));
            Fill(app, "$2 off item", -1, "2");
            Save(app);
            Assert.True(app.WaitFor(() => app.CurrentPage is DiscountPage), app.Describe());
            var edited = Stored(app).Single(d => d.Id == "D2");
            Assert.Equal("$2 off item", edited.Name);
            Assert.Equal(2m, edited.Value);
            Assert.Equal(4, Stored(app).Length);

            app.Dialogs.AlertAnswer = true;
            // Action 2 deletes after the confirmation: D3 leaves the store and its row leaves the
            // list.
            RowAction(app, list, "5% off item", 2);
            Assert.True(app.WaitFor(() => Stored(app).Length == 3));
            Assert.DoesNotContain(Stored(app), d => d.Id == "D3");
            Assert.True(app.WaitFor(() => !Names(app, list).Contains("5% off item")));
        }

        static void NoRights()
        {
            using var app = AppHost.Start();
            // Before sign-in, the three discount rights are removed from the owner's rights, each
            // held as its number in text. ToList copies the matches, so removing them does not
            // alter the sequence being read.
            lock (app.Server.Store)
            {
                var rights = app.Server.Store.User(Steps.OwnerEmail)["UserRights"].AsArray();
                var discountRights = new[] { AppRights.AddDiscount, AppRights.EditDiscount, AppRights.DeleteDiscount }.Select(r => ((int)r).ToString());
                foreach (var r in rights.Where(r => discountRights.Contains(r.ToString())).ToList())
                    rights.Remove(r);
            }
            Steps.ToHome(app);
            var list = OpenDiscounts(app);
            Assert.True(app.WaitFor(() => Names(app, list).Length == 4));
            // Each guarded action must raise a ManagerOverridePopUp; dismissing it with false
            // leaves the user on DiscountPage.
            void RefuseOverride()
            {
                Assert.True(app.WaitFor(() => Popups.OpenPopups.OfType<ManagerOverridePopUp>().Any()), app.Describe());
                app.Run(() => Popups.OpenPopups.OfType<ManagerOverridePopUp>().Single().Dismiss(false));
                app.WaitForIdle();
                Assert.IsType<DiscountPage>(app.CurrentPage);
            }

            app.Run(() => app.CurrentPage.Button("Add Discount").Press());
            RefuseOverride();
            RowAction(app, list, "5% off item", 1);
            RefuseOverride();
            // Even with the delete confirmation answered yes, refusing the override keeps all four
            // discounts in the store.
            app.Dialogs.AlertAnswer = true;
            RowAction(app, list, "5% off item", 2);
            RefuseOverride();
            Assert.Equal(4, Stored(app).Length);
        }
    }
}
