/*
 * Builds the customer selection page in code, bound to CustomerViewModel.
 */
using System;
using POSCrossApp.Enums;
using POSCrossApp.Services;
using POSCrossApp.ViewModels;
using Xamarin.Forms;

namespace POSCrossApp.Views.PopUpModels
{
	public partial class SelectCustomerModel : ContentPage
	{
		/// <summary>
		/// Selection only flows out to SelectedCustomer (OneWayToSource).
		/// </summary>
		CollectionView CustomersList;
		
		void InitializeComponent()
		{
			SetBinding(BindingContextProperty, new Binding("CustomerViewModel", source: Application.Current.Resources["Locator"]));
			var closeButton = new Button
			{
				Text = "Close",
				CommandParameter = CustomerPageActions.Close
			};
			closeButton.SetBinding(Button.CommandProperty, nameof(CustomerViewModel.ActionCommand));

			var searchBar = new SearchBar
			{
				Placeholder = "Search",
				SearchCommandParameter = CustomerPageActions.Search
			};
			searchBar.SetBinding(SearchBar.TextProperty, nameof(CustomerViewModel.SearchString));
			searchBar.SetBinding(SearchBar.SearchCommandProperty, nameof(CustomerViewModel.ActionCommand));

			var addButton = new Button
			{
				Text = "Add",
				CommandParameter = CustomerPageActions.AddCustomer
			};
			addButton.SetBinding(Button.CommandProperty, nameof(CustomerViewModel.ActionCommand));

			var searchByPicker = new Picker
			{
				Title = "Search by",
				ItemsSource = Enum.GetValues(typeof(SearchCustomerType))
			};
			searchByPicker.SetBinding(Picker.SelectedItemProperty, nameof(CustomerViewModel.SelectedSearchBy));

			CustomersList = new CollectionView
			{
				ItemTemplate = LoadDataTemplate(),
				SelectionMode = SelectionMode.Single,
				SelectionChangedCommandParameter = CustomerPageActions.SelectCustomer
			};
			CustomersList.SetBinding(SelectableItemsView.SelectionChangedCommandProperty, nameof(CustomerViewModel.ActionCommand));
			CustomersList.SetBinding(ItemsView.ItemsSourceProperty, nameof(CustomerViewModel.Customers));
			CustomersList.SetBinding(SelectableItemsView.SelectedItemProperty, nameof(CustomerViewModel.SelectedCustomer), BindingMode.OneWayToSource);

			var loadingIndicator = new ActivityIndicator();
			loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(CustomerViewModel.IsLoading));
			loadingIndicator.SetBinding(IsVisibleProperty, nameof(CustomerViewModel.IsLoading));

			var spinnerIndicator = new ActivityIndicator();
			spinnerIndicator.SetBinding(ActivityIndicator.IsRunningProperty, nameof(CustomerViewModel.IsSpinnerLoading));
			spinnerIndicator.SetBinding(IsVisibleProperty, nameof(CustomerViewModel.IsSpinnerLoading));

			var spinnerLayout = new Grid
			{
				Children = { spinnerIndicator }
			};
			spinnerLayout.SetBinding(IsVisibleProperty, nameof(CustomerViewModel.IsSpinner));

			Content = new StackLayout
			{
				Children =
				{
					closeButton,
					searchBar,
					addButton,
					searchByPicker,
					loadingIndicator,
					spinnerLayout,
					CustomersList
				}
			};
		}
	}
}
