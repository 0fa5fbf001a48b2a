/*
 * Builds the dashboard page in code: a 35-unit status header above a content area split 4:2
 * between product search and lists and the cart, each part bound to a view model taken from the
 * "Locator" resource. The main grid, four pop-ups and a spinner are then stacked full-size in an
 * AbsoluteLayout, so each later child draws over the earlier ones.
 */
using Newtonsoft.Json;
using POSCrossApp.Behaviors;
using POSCrossApp.CustomControls;
using POSCrossApp.Enums;
using POSCrossApp.Helpers;
using POSCrossApp.Models;
using POSCrossApp.Services;
using POSCrossApp.ViewModels;
using POSCrossApp.Views.CustomViews;
using POSCrossApp.Views.PopUps;
using Realms;
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.KeyboardHelper;
using static POSCrossApp.Utilities.Constants;

namespace POSCrossApp.Views
{
    public partial class DashboardPage : ContentPage
    {
        #region Layout

        /// <summary>
        /// Only one search entry is visible: the first on Android, the second on iOS. Both bind to
        /// the same SearchString and search command.
        /// </summary>
        private BorderlessEntry1 searchProductEntry2;
        private BorderlessEntry searchProductEntry1;
        private Grid ProductList3;
        /// <summary>
        /// The function-button view shows when IsFunctionCategoryList is true, and the product list
        /// when it is false.
        /// </summary>
        private OriginalLazyViewImpl<FunctionButtonsView> lazyView3;
        private OriginalLazyViewImpl<ProductListView> lazyView1;
        private OriginalLazyViewImpl<CartView> lazyView2;
        private ProductPopUp ProductPopUp;
        private CustomerInfoPopUp CustomerInfoPopUp;
        private SearchCustomerPopUp SearchCustomerPopUp;
        private EditAddCustomerPopUp EditAddCustomerPopUp;

        /// <summary>
        /// Builds the page: status header, search bar, function buttons, product list, cart, pop-ups and spinner.
        /// </summary>
        private void InitializeComponent()
        {
            var locator = Application.Current.Resources["Locator"];

            Shell.SetNavBarIsVisible(this, false);
            Shell.SetFlyoutBehavior(this, FlyoutBehavior.Flyout);
            SetBinding(BindingContextProperty, new Binding("DashboardViewModel", source: locator));
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, false);

            var mainGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(35) },
                    new RowDefinition { Height = GridLength.Star }
                },
                BackgroundColor = Color.FromRgb(245, 245, 245),
                ColumnSpacing = 0,
                RowSpacing = 0
            };

            #region Header
            var headerLayout = new StackLayout
            {
                Padding = new Thickness(8),
                BackgroundColor = Color.FromRgb(17, 17, 17),
                Orientation = StackOrientation.Horizontal
            };
            headerLayout.SetBinding(TouchEffect.CommandProperty, "ActionCommand");
            headerLayout.SetValue(TouchEffect.CommandParameterProperty, DashboardPageActions.FocusEntry);
            Grid.SetRow(headerLayout, 0);

            var menuImage = new Image
            {
                Source = new FontImageSource { FontFamily = "MaterialIcons", Glyph = "\uDB80\uDF5C", Color = Color.White, Size = 20 }
            };
            menuImage.SetBinding(TouchEffect.CommandProperty, "ActionCommand");
            menuImage.SetValue(TouchEffect.CommandParameterProperty, DashboardPageActions.OpenFlyer);
            headerLayout.Children.Add(menuImage);

            var appTitleLabel = new Label { TextColor = Color.White, TextTransform = TextTransform.Uppercase };
            appTitleLabel.SetBinding(Label.TextProperty, "AppTitle");
            headerLayout.Children.Add(appTitleLabel);

            headerLayout.Children.Add(new Label { TextColor = Color.White, Text = " | Retail Hub", TextTransform = TextTransform.Uppercase });

            headerLayout.Children.Add(new Label
            {
                TextColor = Color.White,
                Text = "Connected",
                TextTransform = TextTransform.Uppercase,
                Background = new SolidColorBrush(Color.Green),
                Padding = new Thickness(5, 0)
            });

            var statusLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };

            var registerLabel = new Label { TextColor = Color.White, TextTransform = TextTransform.Uppercase, Padding = new Thickness(5, 0) };
            registerLabel.SetBinding(Label.TextProperty, "Register");
            statusLayout.Children.Add(registerLabel);

            var pinPadImage = new Image
            {
                Source = new FontImageSource { FontFamily = "MaterialIcons", Glyph = "\uDB80\uDDC3", Color = Color.White, Size = 20 }
            };
            pinPadImage.SetBinding(VisualElement.BackgroundColorProperty, "PinPadStatus");
            statusLayout.Children.Add(pinPadImage);

            var vtiLabel = new Label { TextColor = Color.White, Text = "VTI", Padding = new Thickness(5, 0) };
            vtiLabel.SetBinding(VisualElement.BackgroundColorProperty, "VTIStatus.Background");
            statusLayout.Children.Add(vtiLabel);

            var printerLabel = new Label { TextColor = Color.White, Padding = new Thickness(5, 0) };
            printerLabel.SetDynamicResource(Label.TextProperty, "PRINTERTEXTDASHBOARD");
            printerLabel.SetBinding(VisualElement.BackgroundColorProperty, "PrinterStatus");
            statusLayout.Children.Add(printerLabel);

            var barcodeLabel = new Label { BackgroundColor = Color.Green, TextColor = Color.White, Padding = new Thickness(5, 0) };
            barcodeLabel.SetDynamicResource(Label.TextProperty, "BARCODETEXTDASHBOARD");
            statusLayout.Children.Add(barcodeLabel);

            var batteryIcon = new FontImageSource { FontFamily = "MaterialIcons", Color = Color.White, Size = 20 };
            batteryIcon.SetBinding(FontImageSource.GlyphProperty, new Binding("BatteryLevel",
                converter: (IValueConverter)Application.Current.Resources["PercentageValueToUnicodeConverter"]));
            statusLayout.Children.Add(new Image { Source = batteryIcon });

            var internetIcon = new FontImageSource { FontFamily = "MaterialIcons", Color = Color.White, Size = 20 };
            internetIcon.SetBinding(FontImageSource.GlyphProperty, "InternetStatus");
            statusLayout.Children.Add(new Image { Source = internetIcon });

            var currentTimeLabel = new Label { TextColor = Color.White, WidthRequest = 255, Padding = new Thickness(5, 0) };
            currentTimeLabel.SetBinding(Label.TextProperty, "CurrentTime");
            statusLayout.Children.Add(currentTimeLabel);

            headerLayout.Children.Add(statusLayout);
            mainGrid.Children.Add(headerLayout);
            #endregion // #region Header

            #region Content
            var contentGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) },
                    new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) }
                },
                ColumnSpacing = 0,
                RowSpacing = 0
            };
            Grid.SetRow(contentGrid, 1);

            var productGrid = new Grid();
            productGrid.SetBinding(BindingContextProperty, new Binding("ProductViewModel", source: locator));
            Grid.SetColumn(productGrid, 0);

            var productRowsGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(40) },
                    new RowDefinition { Height = GridLength.Star }
                },
                RowSpacing = 0,
                ColumnSpacing = 0
            };

            var searchRowGrid = new Grid();
            Grid.SetRow(searchRowGrid, 0);

            var searchRowLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0
            };

            var searchBarGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = new GridLength(50) }
                },
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsVisible = true,
                IsEnabled = true,
                Padding = new Thickness(10, 0),
                BackgroundColor = Color.White
            };

            var searchEntryGrid = new Grid();
            Grid.SetColumn(searchEntryGrid, 0);

            searchProductEntry2 = new BorderlessEntry1
            {
                IsVisible = Device.RuntimePlatform == Device.Android,
                ReturnType = ReturnType.Search,
                Keyboard = Keyboard.Default,
                FontSize = 18,
                BackgroundColor = Color.White
            };
            searchProductEntry2.SetBinding(BorderlessEntry1.ShowVirtualKeyboardOnFocusProperty, "IsShowKeyboard", BindingMode.TwoWay);
            searchProductEntry2.SetBinding(Entry.ReturnCommandProperty, "SearchProductsCommand");
            searchProductEntry2.SetBinding(Entry.TextProperty, "SearchString");
            searchProductEntry2.SetDynamicResource(Entry.PlaceholderProperty, "SEARCHPLACEHOLDERPRODUCT");
            searchProductEntry2.Behaviors.Add(new EntryLengthValidatorBehavior { MaxLength = 50 });
            searchEntryGrid.Children.Add(searchProductEntry2);

            searchProductEntry1 = new BorderlessEntry
            {
                IsVisible = Device.RuntimePlatform == Device.iOS,
                ReturnType = ReturnType.Search,
                Keyboard = Keyboard.Default,
                FontSize = 18,
                BackgroundColor = Color.White
            };
            searchProductEntry1.SetBinding(KeyboardEffect.EnableKeyboardProperty, "IsShowKeyboard", BindingMode.TwoWay);
            searchProductEntry1.SetValue(KeyboardEffect.RequestFocusProperty, true);
            searchProductEntry1.SetBinding(Entry.ReturnCommandProperty, "SearchProductsCommand");
            searchProductEntry1.SetBinding(Entry.TextProperty, "SearchString");
            searchProductEntry1.SetDynamicResource(Entry.PlaceholderProperty, "SEARCHPLACEHOLDERPRODUCT");
            searchProductEntry1.Behaviors.Add(new EntryLengthValidatorBehavior { MaxLength = 50 });
            searchProductEntry1.Effects.Add(new KeyboardEnableEffect());
            searchEntryGrid.Children.Add(searchProductEntry1);

            var tapOverlayGrid = new Grid
            {
                Opacity = 0,
                Background = new SolidColorBrush(Color.Transparent)
            };
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;
            tapOverlayGrid.GestureRecognizers.Add(tapGestureRecognizer);
            searchEntryGrid.Children.Add(tapOverlayGrid);

            searchBarGrid.Children.Add(searchEntryGrid);

            var searchButtonLayout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            Grid.SetColumn(searchButtonLayout, 1);

            var searchButton = new Button
            {
                CommandParameter = ProductActions.SearchFromDashboard,
                Padding = new Thickness(5, 0),
                ImageSource = new FontImageSource { FontFamily = "MaterialIcons", Glyph = "\uDB80\uDF49", Color = Color.Gray, Size = 30 }
            };
            searchButton.SetBinding(Button.CommandProperty, "ActionCommand");
            searchButtonLayout.Children.Add(searchButton);

            searchBarGrid.Children.Add(searchButtonLayout);
            searchRowLayout.Children.Add(searchBarGrid);

            var listToggleIcon = new FontImageSource { FontFamily = "MaterialIcons", Color = Color.Gray, Size = 35 };
            listToggleIcon.SetBinding(FontImageSource.GlyphProperty, "ListToggleIcon");
            var listToggleButton = new Button
            {
                CornerRadius = 0,
                BackgroundColor = Color.LightGray,
                Padding = new Thickness(15),
                IsVisible = false,
                ImageSource = listToggleIcon
            };
            listToggleButton.SetBinding(Button.CommandProperty, "ListToggleCommand");
            searchRowLayout.Children.Add(listToggleButton);

            searchRowGrid.Children.Add(searchRowLayout);
            searchRowGrid.Children.Add(CreateFunctionButtonsOverlay(locator));
            productRowsGrid.Children.Add(searchRowGrid);

            var listsGrid = new Grid();
            Grid.SetRow(listsGrid, 1);
            listsGrid.SetBinding(BindingContextProperty, new Binding("ProductViewModel", source: locator));

            ProductList3 = new Grid
            {
                Padding = new Thickness(5),
                ColumnSpacing = 0,
                RowDefinitions = { new RowDefinition { Height = GridLength.Star } },
                RowSpacing = 0
            };
            ProductList3.SetBinding(VisualElement.IsVisibleProperty, "IsFunctionCategoryList");
            ProductList3.SetBinding(BindingContextProperty, new Binding("FunctionViewModel", source: locator));

            lazyView3 = new OriginalLazyViewImpl<FunctionButtonsView>();
            lazyView3.SetValue(OriginalLazyView.AccentColorProperty, Color.Black);
            lazyView3.SetBinding(BindingContextProperty, new Binding("FunctionViewModel", source: locator));
            lazyView3.SetValue(OriginalLazyView.UseActivityIndicatorProperty, true);
            ProductList3.Children.Add(lazyView3);
            listsGrid.Children.Add(ProductList3);

            var productListGrid = new Grid();
            productListGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsFunctionCategoryList",
                converter: (IValueConverter)Application.Current.Resources["ReverseBooleanConverter"]));

            lazyView1 = new OriginalLazyViewImpl<ProductListView>();
            lazyView1.SetValue(OriginalLazyView.AccentColorProperty, Color.Black);
            lazyView1.SetBinding(BindingContextProperty, new Binding("ProductViewModel", source: locator));
            lazyView1.SetValue(OriginalLazyView.UseActivityIndicatorProperty, true);
            productListGrid.Children.Add(lazyView1);
            listsGrid.Children.Add(productListGrid);

            productRowsGrid.Children.Add(listsGrid);
            productGrid.Children.Add(productRowsGrid);
            contentGrid.Children.Add(productGrid);

            var cartGrid = new Grid();
            Grid.SetColumn(cartGrid, 1);

            lazyView2 = new OriginalLazyViewImpl<CartView>();
            lazyView2.SetValue(OriginalLazyView.AccentColorProperty, Color.Black);
            lazyView2.SetBinding(BindingContextProperty, new Binding("CartViewModel", source: locator));
            lazyView2.SetValue(OriginalLazyView.UseActivityIndicatorProperty, true);
            cartGrid.Children.Add(lazyView2);
            contentGrid.Children.Add(cartGrid);

            mainGrid.Children.Add(contentGrid);
            #endregion // #region Content

            mainGrid.Children.Add(CreateFunctionButtonsOverlay(locator));

            var rootLayout = new AbsoluteLayout();
            AddFullSize(rootLayout, mainGrid);

            ProductPopUp = new ProductPopUp();
            AddFullSize(rootLayout, ProductPopUp);

            CustomerInfoPopUp = new CustomerInfoPopUp();
            AddFullSize(rootLayout, CustomerInfoPopUp);

            SearchCustomerPopUp = new SearchCustomerPopUp();
            AddFullSize(rootLayout, SearchCustomerPopUp);

            EditAddCustomerPopUp = new EditAddCustomerPopUp();
            AddFullSize(rootLayout, EditAddCustomerPopUp);

            var spinner = new Spinner();
            spinner.SetBinding(VisualElement.IsVisibleProperty, "IsSpinner");
            AddFullSize(rootLayout, spinner);

            Content = rootLayout;
        }

        /// <summary>
        /// Dimmed overlay shown while the function buttons are being managed
        /// </summary>
        private Grid CreateFunctionButtonsOverlay(object locator)
        {
            // Each call builds a separate overlay, so the search row and the whole main grid each
            // get their own copy.
            var overlayGrid = new Grid
            {
                Background = new SolidColorBrush(Color.Black),
                Opacity = 0.5
            };
            overlayGrid.SetBinding(BindingContextProperty, new Binding("FunctionViewModel", source: locator));
            overlayGrid.SetBinding(TouchEffect.CommandProperty, "ManageFunctionButtonsCommand");
            // A tap sends "0" to ManageFunctionButtonsCommand.
            overlayGrid.SetValue(TouchEffect.CommandParameterProperty, "0");
            overlayGrid.SetBinding(VisualElement.IsVisibleProperty, "IsManageFunctionButtons");
            return overlayGrid;
        }

        private static void AddFullSize(AbsoluteLayout layout, View view)
        {
            // Proportional bounds of (0, 0, 1, 1) with all flags stretch the view over the whole
            // layout.
            AbsoluteLayout.SetLayoutBounds(view, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(view, AbsoluteLayoutFlags.All);
            layout.Children.Add(view);
        }

        #endregion // #region Layout

    }
}
