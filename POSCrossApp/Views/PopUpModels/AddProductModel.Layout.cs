/*
 * Builds the add-product popup in code: a header with a close button, a search box, column
 * headings and a product list. All of these bind to the view model that the application's
 * "Locator" resource exposes as ProductViewModel, with spinners laid over the list and the page.
 */
using POSCrossApp.CustomControls;
using POSCrossApp.Enums;
using POSCrossApp.Utilities;
using POSCrossApp.ViewModels;
using POSCrossApp.Views.CustomViews;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels
{
    public partial class AddProductModel : ContentPage
    {
        private CollectionView ProductsList;

        private static Style GetStyle(string key)
        {
            // A resource under this key that is not a Style makes the cast throw.
            return (Style)Application.Current.Resources[key];
        }

        /// <summary>
        /// With a threshold of 0, scrolling to the last product runs ActionCommand with
        /// LoadMoreProducts.
        /// </summary>
        private void InitializeComponent()
        {
            Shell.SetNavBarIsVisible(this, false);
            Shell.SetFlyoutBehavior(this, FlyoutBehavior.Disabled);
            SetBinding(BindingContextProperty, new Binding("ProductViewModel", source: Application.Current.Resources["Locator"]));

            // Modal header
            var titleLabel = new Label
            {
                TextColor = Color.Black,
                Padding = new Thickness(15),
                Style = GetStyle("Label22Bold")
            };
            if (Device.RuntimePlatform == Device.Android)
                titleLabel.Margin = new Thickness(0, -7);
            Grid.SetColumn(titleLabel, 0);
            titleLabel.SetDynamicResource(Label.TextProperty, "PAGETITLEADDPROD");

            var closeButton = new Button
            {
                Style = GetStyle("CloseModalButtonBaseStyle"),
                ImageSource = new FontImageSource
                {
                    FontFamily = "MaterialIcons",
                    Glyph = "\uDB80\uDD56",
                    Color = Color.Black,
                    Size = 35d
                }
            };
            Grid.SetColumn(closeButton, 1);
            closeButton.Clicked += Button_Close;

            var headerGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                Style = GetStyle("ModalHeaderStyle")
            };
            headerGrid.Children.Add(titleLabel);
            headerGrid.Children.Add(closeButton);

            var headerFrame = new Frame
            {
                CornerRadius = 0f,
                Padding = new Thickness(0),
                BackgroundColor = Color.FromRgb(245, 245, 245),
                Content = headerGrid
            };
            Grid.SetRow(headerFrame, 0);
            Grid.SetColumnSpan(headerFrame, 2);

            // Search box
            var searchEntry = new BorderlessEntry
            {
                Keyboard = Keyboard.Text,
                Placeholder = "Search Product/Barcode/SKU",
                FontFamily = "EinaRegular",
                Style = GetStyle("LogInInputStyle")
            };
            if (Device.RuntimePlatform == Device.Android)
                searchEntry.Margin = new Thickness(0, -7);
            searchEntry.SetBinding(Entry.TextProperty, new Binding("SearchString"));
            Grid.SetColumn(searchEntry, 0);

            var searchIcon = new Image
            {
                Source = new FontImageSource
                {
                    FontFamily = "MaterialIcons",
                    Glyph = "\uDB80\uDF49",
                    Color = Color.Gray,
                    Size = 25d
                }
            };
            Grid.SetColumn(searchIcon, 1);
            searchIcon.SetBinding(TouchEffect.CommandProperty, new Binding("ActionCommand"));
            searchIcon.SetValue(TouchEffect.CommandParameterProperty, ProductActions.SearchProductsOnly);

            var searchGrid = new Grid
            {
                RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto"),
                ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*,Auto")
            };
            searchGrid.Children.Add(searchEntry);
            searchGrid.Children.Add(searchIcon);

            var searchFrame = new Frame
            {
                Margin = new Thickness(0, 10, 0, 5),
                Style = GetStyle("LogInInputBaseStyle"),
                Content = searchGrid
            };
            Grid.SetRow(searchFrame, 0);
            Grid.SetColumn(searchFrame, 1);
            Grid.SetColumnSpan(searchFrame, 2);

            // Listing header
            var columnsGrid = new Grid
            {
                RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto"),
                ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*,*,*,*,*,*")
            };

            var imageHeader = new Label
            {
                FontFamily = "EinaSemiBold",
                VerticalTextAlignment = TextAlignment.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            imageHeader.SetDynamicResource(Label.TextProperty, "IMAGETXTADDPROD");
            Grid.SetColumn(imageHeader, 0);
            columnsGrid.Children.Add(imageHeader);

            var nameHeader = CreateColumnHeader("NAMETXTADDPROD", 1);
            columnsGrid.Children.Add(nameHeader);
            var departmentHeader = CreateColumnHeader("DEPTTXTADDPROD", 2);
            columnsGrid.Children.Add(departmentHeader);
            var quantityHeader = CreateColumnHeader("QTYTXTADDPROD", 3);
            columnsGrid.Children.Add(quantityHeader);
            var priceHeader = CreateColumnHeader("PRICETXTADDPROD", 4);
            columnsGrid.Children.Add(priceHeader);

            var listingHeaderFrame = new Frame
            {
                Style = GetStyle("ListingHeaderStyle"),
                Content = columnsGrid
            };
            Grid.SetRow(listingHeaderFrame, 0);
            listingHeaderFrame.SetDynamicResource(VisualElement.BackgroundColorProperty, "SecondaryColor");

            // Product list
            var itemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical)
            {
                ItemSpacing = 5d
            };

            var footerIndicator = new ActivityIndicator();
            footerIndicator.SetDynamicResource(ActivityIndicator.ColorProperty, "PrimaryColor");
            footerIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsLoading"));

            var footerGrid = new Grid
            {
                Padding = new Thickness(5)
            };
            footerGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLoading"));
            var hiddenFooterTrigger = new Trigger(typeof(Grid))
            {
                Property = VisualElement.IsVisibleProperty,
                Value = false
            };
            hiddenFooterTrigger.Setters.Add(new Setter
            {
                Property = VisualElement.HeightRequestProperty,
                Value = 0d
            });
            footerGrid.Triggers.Add(hiddenFooterTrigger);
            footerGrid.Children.Add(footerIndicator);

            ProductsList = new CollectionView
            {
                StyleId = "ProductsList",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RemainingItemsThreshold = 0,
                RemainingItemsThresholdReachedCommandParameter = ProductActions.LoadMoreProducts,
                EmptyView = "No items",
                Margin = new Thickness(0),
                ItemsLayout = itemsLayout,
                ItemTemplate = new DataTemplate(new ProductItemTemplate().LoadDataTemplate),
                Footer = footerGrid
            };
            ProductsList.SetBinding(ItemsView.ItemsSourceProperty, new Binding("Products"));
            ProductsList.SetBinding(ItemsView.RemainingItemsThresholdReachedCommandProperty, new Binding("ActionCommand"));

            var listSpinner = new ActivityIndicator
            {
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            listSpinner.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsSpinnerLoading"));

            var listSpinnerLayout = new StackLayout
            {
                Background = new SolidColorBrush(Color.FromHex("#f5f5f5"))
            };
            listSpinnerLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSpinnerLoading"));
            listSpinnerLayout.Children.Add(listSpinner);

            var listGrid = new Grid();
            Grid.SetRow(listGrid, 1);
            listGrid.Children.Add(ProductsList);
            listGrid.Children.Add(listSpinnerLayout);

            var listingGrid = new Grid
            {
                RowSpacing = 0,
                RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,*")
            };
            Grid.SetRow(listingGrid, 1);
            Grid.SetColumn(listingGrid, 0);
            Grid.SetColumnSpan(listingGrid, 3);
            listingGrid.Children.Add(listingHeaderFrame);
            listingGrid.Children.Add(listGrid);

            var bodyGrid = new Grid
            {
                Margin = new Thickness(15, 1, 15, 0),
                ColumnSpacing = 10,
                RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,*"),
                ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*,*,*")
            };
            Grid.SetRow(bodyGrid, 1);
            Grid.SetColumn(bodyGrid, 0);
            Grid.SetColumnSpan(bodyGrid, 2);
            bodyGrid.Children.Add(searchFrame);
            bodyGrid.Children.Add(listingGrid);

            var pageGrid = new Grid
            {
                RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,*"),
                ColumnSpacing = 0,
                RowSpacing = 0,
                BackgroundColor = Color.White
            };
            AbsoluteLayout.SetLayoutBounds(pageGrid, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(pageGrid, AbsoluteLayoutFlags.All);
            pageGrid.Children.Add(headerFrame);
            pageGrid.Children.Add(bodyGrid);

            var spinner = new Spinner();
            spinner.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSpinner"));
            AbsoluteLayout.SetLayoutBounds(spinner, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(spinner, AbsoluteLayoutFlags.All);

            var rootLayout = new AbsoluteLayout();
            rootLayout.Children.Add(pageGrid);
            rootLayout.Children.Add(spinner);

            Content = rootLayout;
        }

        private static Label CreateColumnHeader(string textKey, int column)
        {
            var header = new Label
            {
                FontFamily = "EinaSemiBold",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center
            };
            // A dynamic resource, so the heading follows later changes to that resource key.
            header.SetDynamicResource(Label.TextProperty, textKey);
            Grid.SetColumn(header, column);
            return header;
        }
    }
}
