/*
 * Builds the product-search page's view in code, with a search bar above a product list, a loading
 * indicator over the list and a spinner overlay across both rows. The bindings use
 * ProductViewModel property names but no BindingContext is set here, so they resolve against
 * whatever context the page gets. Submitting a search and scrolling near the list's end both run
 * the same ActionCommand.
 */
using POSCrossApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace POSCrossApp.Views.PopUpModels
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddProductModel : ContentPage
    {
        private void InitializeLayout()
        {
            var searchBar = new SearchBar();
            searchBar.SetBinding(SearchBar.TextProperty, nameof(ProductViewModel.SearchString));
            searchBar.SetBinding(SearchBar.SearchCommandProperty, nameof(ProductViewModel.ActionCommand));

            ProductsList = new CollectionView();
            ProductsList.SetBinding(ItemsView.ItemsSourceProperty, nameof(ProductViewModel.Products));
            // Fires ActionCommand when scrolling reaches the remaining-items threshold, so paging
            // shares the search command.
            ProductsList.SetBinding(ItemsView.RemainingItemsThresholdReachedCommandProperty, nameof(ProductViewModel.ActionCommand));

            var loadingIndicator = new ActivityIndicator();
            loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(ProductViewModel.IsLoading));
            loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, nameof(ProductViewModel.IsLoading));

            var spinnerIndicator = new ActivityIndicator();
            spinnerIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(ProductViewModel.IsSpinnerLoading));
            spinnerIndicator.SetBinding(VisualElement.IsVisibleProperty, nameof(ProductViewModel.IsSpinnerLoading));

            var spinnerOverlay = new Grid { Children = { spinnerIndicator } };
            // The spinner shows only when IsSpinner makes this overlay visible and
            // IsSpinnerLoading is also true.
            spinnerOverlay.SetBinding(VisualElement.IsVisibleProperty, nameof(ProductViewModel.IsSpinner));

            var layout = new Grid();
            layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            layout.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            layout.Children.Add(searchBar, 0, 0);
            layout.Children.Add(ProductsList, 0, 1);
            // Added after the list in the same row, so it draws on top of the list.
            layout.Children.Add(loadingIndicator, 0, 1);
            layout.Children.Add(spinnerOverlay, 0, 0);
            // Added last and spanning both rows, so when visible the overlay covers the search bar
            // and the list.
            Grid.SetRowSpan(spinnerOverlay, 2);

            Content = layout;
        }
    }
}
