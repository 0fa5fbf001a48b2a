/*
 * Builds the invoice detail page in code, bound to the locator's InvoiceViewModel: header, items,
 * totals and tenders stack in four grid rows, with a spinner overlaid last across all of them.
 */
using Xamarin.Forms;

namespace POSCrossApp.Views.PopUpModels
{
    public partial class DetailInvoiceModel : ContentPage
    {
        private void InitializeComponent()
        {
            SetBinding(BindingContextProperty, new Binding("InvoiceViewModel", source: Application.Current.Resources["Locator"]));
            var header = new StackLayout { Padding = 10, Spacing = 4 };
            header.Children.Add(CreateLabel("Invoice.InvoiceNumber", null));
            header.Children.Add(CreateLabel("Invoice.CustomerName", null));
            header.Children.Add(CreateLabel("Invoice.InvoiceType", null));
            header.Children.Add(CreateLabel("Invoice.Ended", "{0:d}"));
            header.Children.Add(CreateLabel("Invoice.Ended", "{0:t}"));
            header.Children.Add(CreateLabel("Invoice.LocationName", null));
            header.Children.Add(CreateLabel("Invoice.RegisterName", null));
            header.Children.Add(CreateLabel("Invoice.UserName", null));
            header.Children.Add(CreateLabel("Invoice.ItemCount", null));

            var items = new CollectionView { ItemTemplate = LoadDataTemplate() };
            items.SetBinding(ItemsView.ItemsSourceProperty, "Invoice.InvoiceItems");

            var totals = new StackLayout { Padding = 10, Spacing = 4 };
            totals.Children.Add(CreateLabel("Invoice.SubTotal", "{0:C}"));
            totals.Children.Add(CreateLabel("Invoice.Discount", "{0:C}"));
            totals.Children.Add(CreateLabel("Invoice.SalesTax", "{0:C}"));
            totals.Children.Add(CreateLabel("Invoice.Change", "{0:C}"));
            totals.Children.Add(CreateLabel("Invoice.GrandTotal", "{0:C}"));

            var tenders = new CollectionView { ItemTemplate = new DataTemplate(CreateTenderRow) };
            tenders.SetBinding(ItemsView.ItemsSourceProperty, "Invoice.Tenders");

            var spinner = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            spinner.SetBinding(ActivityIndicator.IsRunningProperty, "IsSpinner");

            var grid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };
            grid.Children.Add(header, 0, 0);
            grid.Children.Add(items, 0, 1);
            grid.Children.Add(totals, 0, 2);
            grid.Children.Add(tenders, 0, 3);
            grid.Children.Add(spinner, 0, 0);
            Grid.SetRowSpan(spinner, 4);

            Content = grid;
        }

        private static Label CreateLabel(string path, string stringFormat)
        {
            var label = new Label();
            // A null stringFormat shows the bound value unformatted.
            label.SetBinding(Label.TextProperty, new Binding(path, stringFormat: stringFormat));
            return label;
        }
    }
}
