/*
 * Builds in code the row template for the customer list on the customer selection page. Each row
 * is a styled Frame with a five-column grid: a nested avatar-and-name grid, phone, city, postal
 * code and a select button. Styles are looked up first in the page's own resources, then in the
 * application's. The button reaches the list's binding context for its command and passes the
 * row's item as the parameter.
 */
using POSCrossApp.Views.CustomViews;
using Xamarin.Forms;

namespace POSCrossApp.Views.PopUpModels
{
    public partial class SelectCustomerModel : ContentPage
    {
        /// <summary>
        /// Page-level resources win over application ones. If the key is in neither, the
        /// application dictionary's indexer throws rather than returning null.
        /// </summary>
        object FindStaticResource(string key) =>
            Resources != null && Resources.TryGetValue(key, out var value)
                ? value
                : Application.Current.Resources[key];

        /// <summary>
        /// The factory lambda runs once for each row created, so every row gets its own controls,
        /// bound against that row's item.
        /// </summary>
        DataTemplate LoadDataTemplate() =>
            new DataTemplate(() =>
            {
                var initialView = new InitialView
                {
                    Margin = new Thickness(10),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    HeightRequest = 50,
                    WidthRequest = 50
                };
                Grid.SetColumn(initialView, 0);
                // The avatar and the label both bind FullName, so they always show the same
                // person.
                initialView.SetBinding(InitialView.NameProperty, "FullName");

                var nameLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(nameLabel, 1);
                nameLabel.SetBinding(Label.TextProperty, "FullName");

                // Two Auto columns keep the avatar and name side by side as one unit inside the
                // outer grid's first column.
                var nameGrid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = GridLength.Auto }
                    },
                    Children =
                    {
                        initialView,
                        nameLabel
                    }
                };
                Grid.SetColumn(nameGrid, 0);

                var phoneLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center
                };
                phoneLabel.SetBinding(Label.TextProperty, "FormattedPhone");
                Grid.SetColumn(phoneLabel, 1);

                var cityLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center
                };
                cityLabel.SetBinding(Label.TextProperty, "City");
                Grid.SetColumn(cityLabel, 2);

                var postalCodeLabel = new Label
                {
                    VerticalOptions = LayoutOptions.Center
                };
                postalCodeLabel.SetBinding(Label.TextProperty, "PostalCode");
                Grid.SetColumn(postalCodeLabel, 3);

                var selectButton = new Button();
                Grid.SetColumn(selectButton, 4);
                // A row's binding context is the customer item, so the command is found through
                // the list's BindingContext. CustomersList is read each time a row is built.
                selectButton.SetBinding(Button.CommandProperty, new Binding("BindingContext.SelCustomerCommand", source: CustomersList));
                // The "." path passes the whole row item to the command.
                selectButton.SetBinding(Button.CommandParameterProperty, ".");
                // This is a dynamic resource, so the caption updates if that resource is replaced
                // at runtime.
                selectButton.SetDynamicResource(Button.TextProperty, "CREATEINVOICEBTNCUSTOMERS");
                selectButton.Style = (Style)FindStaticResource("AddEditButtonStyle");

                // The star widths add up to 6 units. The name and button columns get 1.5/6 = 25%
                // each, and the other three get about 16.7% each.
                return new Frame
                {
                    Style = (Style)FindStaticResource("ListItemBaseStyle"),
                    Content = new Grid
                    {
                        ColumnDefinitions =
                        {
                            new ColumnDefinition { Width = new GridLength(1.5, GridUnitType.Star) },
                            new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                            new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                            new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) },
                            new ColumnDefinition { Width = new GridLength(1.5, GridUnitType.Star) }
                        },
                        Children =
                        {
                            nameGrid,
                            phoneLabel,
                            cityLabel,
                            postalCodeLabel,
                            selectButton
                        }
                    }
                };
            });
    }
}
