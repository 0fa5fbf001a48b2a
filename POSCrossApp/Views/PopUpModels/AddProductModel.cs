/*
 * Builds in code the visual for one product row: a styled Frame around a one-row, six-column Grid
 * showing image, name block, department, quantity, price and an add button. Most controls bind to
 * the row item's properties. The add-button column switches its binding context to
 * ProductViewModel from the application's "Locator" resource, so its tap runs that view model's
 * AddProductCommand. The command parameter is taken from the hidden ItemId label.
 * Application.Current.Resources must hold "ListItemBaseStyle" and "Locator", since the resource
 * dictionary indexer throws for a missing key.
 */
namespace POSCrossApp.Views.PopUpModels
{
	using global::System.Reflection;
	using global::System.Runtime.CompilerServices;
	using global::System.Diagnostics;
	using global::System;
	using global::System.Linq.Expressions;
	using global::System.ComponentModel;
	using global::System.Linq;
	using global::System.IO;
	using global::System.Net;
	using global::System.Collections.Generic;
	using FFImageLoading.Forms;
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	
	
	[global::Xamarin.Forms.Xaml.XamlFilePath("Views/PopUpModels/AddProductModel.xaml")]
	public partial class AddProductModel : global::Xamarin.Forms.ContentPage
	{
		private sealed class ProductItemTemplate
		{
			/// <summary>
			/// Each call creates a new Frame tree, so every row gets its own controls and bindings
			/// instead of sharing instances.
			/// </summary>
			internal object LoadDataTemplate()
			{
				var itemFrame = new Frame();
				itemFrame.Style = (Style)Application.Current.Resources["ListItemBaseStyle"];

				// Six equal star columns split the width evenly: a 600-unit row gives each column
				// 100 units.
				var rowGrid = new Grid
				{
					RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto"),
					ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("*,*,*,*,*,*"),
					ColumnSpacing = 0d,
					RowSpacing = 0d
				};

				var productImage = new CachedImage
				{
					Margin = new Thickness(15d),
					HeightRequest = 100d,
					Aspect = Aspect.AspectFit
				};
				productImage.SetBinding(CachedImage.SourceProperty, new Binding("Image"));
				Grid.SetColumn(productImage, 0);
				rowGrid.Children.Add(productImage);

				var nameStack = new StackLayout
				{
					Orientation = StackOrientation.Vertical,
					Margin = new Thickness(15d),
					HorizontalOptions = LayoutOptions.Center,
					VerticalOptions = LayoutOptions.Center
				};
				Grid.SetColumn(nameStack, 1);

				var itemNameLabel = new Label { HorizontalOptions = LayoutOptions.Start };
				itemNameLabel.SetBinding(Label.TextProperty, new Binding("ItemName"));
				nameStack.Children.Add(itemNameLabel);

				// Hidden, but its Text still binds to ItemId, because the add button reads its
				// command parameter from this label.
				var itemIdLabel = new Label
				{
					StyleId = "LBLSKU",
					IsVisible = false,
					Margin = new Thickness(0d, -8d, 0d, 0d),
					HorizontalOptions = LayoutOptions.Start
				};
				itemIdLabel.SetBinding(Label.TextProperty, new Binding("ItemId"));
				nameStack.Children.Add(itemIdLabel);

				var skuLabel = new Label
				{
					Margin = new Thickness(0d, -8d, 0d, 0d),
					HorizontalOptions = LayoutOptions.Start
				};
				skuLabel.SetBinding(Label.TextProperty, new Binding("SkuCode"));
				nameStack.Children.Add(skuLabel);

				rowGrid.Children.Add(nameStack);

				var departmentLabel = new Label
				{
					VerticalOptions = LayoutOptions.Center,
					Margin = new Thickness(15d),
					HorizontalOptions = LayoutOptions.Center
				};
				departmentLabel.SetBinding(Label.TextProperty, new Binding("DepartmentName"));
				Grid.SetColumn(departmentLabel, 2);
				rowGrid.Children.Add(departmentLabel);

				var quantityLabel = new Label
				{
					VerticalOptions = LayoutOptions.Center,
					Margin = new Thickness(15d),
					HorizontalOptions = LayoutOptions.Center
				};
				// The "0.#####" format drops trailing zeros and keeps at most five decimals: 3
				// shows as "3", 2.5 as "2.5", and 1.1234567 as "1.12346".
				quantityLabel.SetBinding(Label.TextProperty, new Binding("Quantity", stringFormat: "{0:0.#####}"));
				Grid.SetColumn(quantityLabel, 3);
				rowGrid.Children.Add(quantityLabel);

				var priceLabel = new Label
				{
					VerticalOptions = LayoutOptions.Center,
					Margin = new Thickness(15d),
					HorizontalOptions = LayoutOptions.Center
				};
				// "C" formats SalePrice as currency in the current culture.
				priceLabel.SetBinding(Label.TextProperty, new Binding("SalePrice", BindingMode.OneWay, stringFormat: "{0:C}"));
				Grid.SetColumn(priceLabel, 4);
				rowGrid.Children.Add(priceLabel);

				var addStack = new StackLayout { VerticalOptions = LayoutOptions.CenterAndExpand };
				// From here down, bindings resolve against ProductViewModel, not the row item, so
				// row data must come in through explicit sources.
				addStack.SetBinding(BindableObject.BindingContextProperty, new Binding("ProductViewModel", source: Application.Current.Resources["Locator"]));
				Grid.SetColumn(addStack, 5);

				var addButton = new StackLayout
				{
					IsEnabled = true,
					Margin = new Thickness(0d, 20d, -5d, 20d),
					HorizontalOptions = LayoutOptions.EndAndExpand,
					VerticalOptions = LayoutOptions.Center,
					Padding = new Thickness(20d, 10d)
				};
				// As a dynamic resource, the background follows later changes to "PrimaryColor".
				addButton.SetDynamicResource(VisualElement.BackgroundColorProperty, "PrimaryColor");

				var addTap = new TapGestureRecognizer();
				addTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("AddProductCommand", BindingMode.OneWay));
				// Bound with an explicit source, so the parameter is still the row's ItemId text
				// even though the surrounding binding context is the view model.
				addTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("Text", source: itemIdLabel));
				addButton.GestureRecognizers.Add(addTap);

				var addLabel = new Label
				{
					FontSize = 20d,
					TextColor = Color.White,
					FontFamily = "EinaSemiBold"
				};
				// The button text comes from the "ADDPRODTXTADDPROD" resource and updates if that
				// resource changes.
				addLabel.SetDynamicResource(Label.TextProperty, "ADDPRODTXTADDPROD");
				addButton.Children.Add(addLabel);

				addStack.Children.Add(addButton);
				rowGrid.Children.Add(addStack);

				itemFrame.Content = rowGrid;
				return itemFrame;
			}
		}
	}
}
