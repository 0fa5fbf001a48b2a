/*
 * Builds in code a chrome-less modal page that shows the selected customer's details, their last
 * transaction and their purchase history. Everything binds to the CustomerViewModel taken from the
 * app-level "Locator" resource. InitializeComponent assembles a header, a two-column details grid
 * and an invoice list, and places them under a spinner overlay in an AbsoluteLayout. Static
 * helpers build the separators, labels and spans.
 */
using POSCrossApp.Views.CustomViews;
using Xamarin.Forms;

namespace POSCrossApp.Views.PopUpModels
{
    [Xamarin.Forms.Xaml.XamlFilePath("Views/PopUpModels/CustomerDetailModel.xaml")]
    public partial class CustomerDetailModel : ContentPage
    {
        /// <summary>
        /// Assigned in InitializeComponent and null until that runs.
        /// </summary>
        private CollectionView InvoiceList;

        private void InitializeComponent()
        {
            Shell.SetNavBarIsVisible(this, false);
            Shell.SetFlyoutBehavior(this, FlyoutBehavior.Disabled);
            SetBinding(BindingContextProperty, new Binding("CustomerViewModel", source: StaticResource("Locator")));

            // Header with title and close button
            var headerGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                Style = (Style)StaticResource("ModalHeaderStyle")
            };

            var titleLabel = new Label
            {
                Margin = Device.RuntimePlatform == Device.Android ? new Thickness(0, -7) : new Thickness(),
                TextColor = Color.Black,
                Padding = new Thickness(15),
                Style = (Style)StaticResource("Label22Bold")
            };
            titleLabel.SetDynamicResource(Label.TextProperty, "CUSTDETAILTITLECUSTOMERS");
            Grid.SetColumn(titleLabel, 0);
            headerGrid.Children.Add(titleLabel);

            var closeButton = new Button
            {
                Style = (Style)StaticResource("CloseModalButtonBaseStyle"),
                ImageSource = new FontImageSource
                {
                    FontFamily = "MaterialIcons",
                    Glyph = "\uDB80\uDD56",
                    Color = Color.Black,
                    Size = 35
                }
            };
            Grid.SetColumn(closeButton, 1);
            closeButton.Clicked += Button_Close;
            headerGrid.Children.Add(closeButton);

            var headerFrame = new Frame
            {
                CornerRadius = 0,
                Padding = new Thickness(0),
                BackgroundColor = Color.FromRgb(245, 245, 245),
                Content = headerGrid
            };
            Grid.SetRow(headerFrame, 0);
            Grid.SetColumnSpan(headerFrame, 2);

            // Customer details
            var customerInfo = new StackLayout
            {
                Padding = new Thickness(20, 20, 20, 20),
                Orientation = StackOrientation.Vertical
            };
            customerInfo.Children.Add(new Label
            {
                TextColor = Color.Gray,
                FontFamily = "EinaSemiBold",
                FontSize = 26,
                FormattedText = CreateText(
                    BoundSpan("SelectedCustomer.FullName"),
                    TextSpan(" "),
                    BoundSpan("SelectedCustomer.FormattedPhone", " - {0}"))
            });
            customerInfo.Children.Add(CreateSeparator());
            customerInfo.Children.Add(CreateDetailLabel(
                ResourceSpan("EMAILTXTCUSTOMERS"),
                TextSpan(" : "),
                BoundSpan("SelectedCustomer.Email")));
            customerInfo.Children.Add(CreateSeparator());
            customerInfo.Children.Add(CreateDetailLabel(
                TextSpan("Zip Code"),
                TextSpan(" : "),
                BoundSpan("SelectedCustomer.PostalCode")));
            customerInfo.Children.Add(CreateSeparator());
            customerInfo.Children.Add(CreateDetailLabel(
                ResourceSpan("PURCHASELVLTXTCUSTOMERS"),
                TextSpan(" : "),
                BoundSpan("SelectedCustomer.AwardLevel")));

            var customerColumn = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    new ScrollView { VerticalOptions = LayoutOptions.FillAndExpand, Content = customerInfo }
                }
            };
            Grid.SetColumn(customerColumn, 0);

            // Last transaction
            var lastTransaction = new StackLayout { Orientation = StackOrientation.Vertical };
            lastTransaction.SetBinding(IsVisibleProperty, new Binding(
                "SelectedCustomer.LastTransaction",
                converter: (IValueConverter)StaticResource("EmptyValueToBoolConverter")));
            lastTransaction.Children.Add(new Label
            {
                TextColor = Color.Gray,
                FontFamily = "EinaSemiBold",
                FontSize = 20,
                FormattedText = CreateText(TextSpan("Last Transaction Information"))
            });
            lastTransaction.Children.Add(CreateSeparator());
            lastTransaction.Children.Add(CreateDetailLabel(
                TextSpan("Invoice No."),
                TextSpan(" : "),
                BoundSpan("SelectedCustomer.LastTransaction.InvoiceNumber")));
            lastTransaction.Children.Add(CreateSeparator());
            lastTransaction.Children.Add(CreateDetailLabel(
                TextSpan("Date/Time"),
                TextSpan(" : "),
                BoundSpan("SelectedCustomer.LastTransaction.Date"),
                TextSpan(" "),
                BoundSpan("SelectedCustomer.LastTransaction.Time")));
            lastTransaction.Children.Add(CreateSeparator());
            lastTransaction.Children.Add(CreateDetailLabel(
                TextSpan("Cashier"),
                TextSpan(" : "),
                BoundSpan("SelectedCustomer.LastTransaction.Cashier")));
            lastTransaction.Children.Add(CreateSeparator());
            lastTransaction.Children.Add(CreateDetailLabel(
                TextSpan("Register"),
                TextSpan(" : "),
                BoundSpan("SelectedCustomer.LastTransaction.Register")));
            lastTransaction.Children.Add(CreateSeparator());
            lastTransaction.Children.Add(CreateDetailLabel(
                TextSpan("Purchase"),
                TextSpan(" : "),
                BoundSpan("SelectedCustomer.LastTransaction.Purchase", "${0:F}")));

            var transactionInfo = new StackLayout
            {
                Padding = new Thickness(20, 20, 20, 20),
                Orientation = StackOrientation.Vertical,
                Children = { lastTransaction }
            };
            var transactionColumn = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    new ScrollView { VerticalOptions = LayoutOptions.FillAndExpand, Content = transactionInfo }
                }
            };
            Grid.SetColumn(transactionColumn, 1);

            var detailsGrid = new Grid
            {
                Margin = new Thickness(10, 5, 10, 5),
                ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("3*,4*"),
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            Grid.SetRow(detailsGrid, 1);
            Grid.SetColumnSpan(detailsGrid, 2);
            detailsGrid.Children.Add(customerColumn);
            detailsGrid.Children.Add(transactionColumn);

            // Invoice list header
            var columnHeaders = new Grid();
            var invoiceNoHeader = new Label
            {
                FontFamily = "EinaSemiBold",
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            invoiceNoHeader.SetDynamicResource(Label.TextProperty, "INVNOTXTCUSTOMERS");
            Grid.SetColumn(invoiceNoHeader, 0);
            columnHeaders.Children.Add(invoiceNoHeader);
            columnHeaders.Children.Add(CreateColumnHeader("STATUSTXTCUSTOMERS", 1));
            columnHeaders.Children.Add(CreateColumnHeader("DATETXTCUSTOMERS", 2));
            columnHeaders.Children.Add(CreateColumnHeader("SUBTOTALTXTCUSTOMERS", 3));
            columnHeaders.Children.Add(CreateColumnHeader("DISCOUNTTXTCUSTOMERS", 4));
            columnHeaders.Children.Add(CreateColumnHeader("GRANDTOTALCUSTOMERS", 5));
            columnHeaders.Children.Add(CreateColumnHeader("CASHIERTXTCUSTOMERS", 6));

            var listHeader = new Frame
            {
                Style = (Style)StaticResource("ListingHeaderStyle"),
                Content = columnHeaders
            };
            listHeader.SetDynamicResource(BackgroundColorProperty, "SecondaryColor");
            Grid.SetRow(listHeader, 0);

            // Invoice list with loading footer
            var loadingIndicator = new ActivityIndicator();
            loadingIndicator.SetDynamicResource(ActivityIndicator.ColorProperty, "PrimaryColor");
            loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsLoading");

            var loadingFooter = new Grid { Padding = new Thickness(5) };
            loadingFooter.SetBinding(IsVisibleProperty, "IsLoading");
            var hideWhenIdle = new Trigger(typeof(Grid)) { Property = IsVisibleProperty, Value = false };
            hideWhenIdle.Setters.Add(new Setter { Property = HeightRequestProperty, Value = 0d });
            loadingFooter.Triggers.Add(hideWhenIdle);
            loadingFooter.Children.Add(loadingIndicator);

            InvoiceList = new CollectionView
            {
                Style = (Style)StaticResource("ListingStyle"),
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical) { ItemSpacing = 5 },
                ItemTemplate = CreatePurchaseHistoryItemTemplate(),
                Footer = loadingFooter
            };
            InvoiceList.SetBinding(ItemsView.ItemsSourceProperty, "SelectedCustomer.PurchaseHistories");
            Grid.SetRow(InvoiceList, 1);

            var invoicesGrid = new Grid
            {
                Padding = new Thickness(10, 0),
                ColumnSpacing = 0,
                RowSpacing = 0,
                RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,*"),
                Margin = new Thickness(0, 0, 0, 0)
            };
            Grid.SetRow(invoicesGrid, 2);
            Grid.SetColumnSpan(invoicesGrid, 2);
            invoicesGrid.Children.Add(listHeader);
            invoicesGrid.Children.Add(InvoiceList);

            var mainGrid = new Grid
            {
                RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,Auto,*"),
                ColumnSpacing = 0,
                RowSpacing = 0,
                BackgroundColor = Color.White
            };
            AbsoluteLayout.SetLayoutBounds(mainGrid, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(mainGrid, AbsoluteLayoutFlags.All);
            mainGrid.Children.Add(headerFrame);
            mainGrid.Children.Add(detailsGrid);
            mainGrid.Children.Add(invoicesGrid);

            var spinner = new Spinner();
            spinner.SetBinding(IsVisibleProperty, "IsSpinner");
            AbsoluteLayout.SetLayoutBounds(spinner, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(spinner, AbsoluteLayoutFlags.All);

            var rootLayout = new AbsoluteLayout();
            rootLayout.Children.Add(mainGrid);
            rootLayout.Children.Add(spinner);
            Content = rootLayout;
        }

        private static object StaticResource(string key)
        {
            // Looks only in application-level resources, never in page or element dictionaries.
            return Application.Current.Resources[key];
        }

        private static BoxView CreateSeparator()
        {
            return new BoxView
            {
                IsVisible = true,
                HeightRequest = 0.5,
                BackgroundColor = Color.LightGray
            };
        }

        private static Label CreateDetailLabel(params Span[] spans)
        {
            return new Label
            {
                IsVisible = true,
                TextColor = Color.Gray,
                FontSize = 20,
                FormattedText = CreateText(spans)
            };
        }

        private static Label CreateColumnHeader(string textKey, int column)
        {
            var label = new Label
            {
                FontFamily = "EinaSemiBold",
                VerticalOptions = LayoutOptions.Center
            };
            label.SetDynamicResource(Label.TextProperty, textKey);
            Grid.SetColumn(label, column);
            return label;
        }

        private static FormattedString CreateText(params Span[] spans)
        {
            var text = new FormattedString();
            foreach (var span in spans)
            {
                text.Spans.Add(span);
            }
            return text;
        }

        private static Span TextSpan(string text)
        {
            return new Span { Text = text };
        }

        private static Span ResourceSpan(string key)
        {
            var span = new Span();
            // A dynamic resource, so the text updates whenever the value under this key is
            // replaced.
            span.SetDynamicResource(Span.TextProperty, key);
            return span;
        }

        private static Span BoundSpan(string path, string stringFormat = null)
        {
            var span = new Span();
            // With a null stringFormat the value shows as is, while "${0:F}" renders 12.5 as
            // $12.50.
            span.SetBinding(Span.TextProperty, new Binding(path, stringFormat: stringFormat));
            return span;
        }
    }
}
