/*
 * Builds the add/edit discount page in code, with a header, a form of name, type and value fields,
 * a save button, and a spinner laid over everything. The page binds to the "DiscountViewModel" of
 * the "Locator" resource. Tapping the type field or save sends a DiscountPageActions value through
 * ActionCommand.
 */
using System;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using POSCrossApp.Enums;
using POSCrossApp.Styles;
using Style = Xamarin.Forms.Style;


using Xamarin.CommunityToolkit.Effects;
using POSCrossApp.Behaviors;
using POSCrossApp.CustomControls;
using POSCrossApp.Views.CustomViews;

namespace POSCrossApp.Views.PopUpModels
{
	public partial class AddEditDiscountModel : ContentPage
	{
		private BorderlessEntry entry1;

		private static T FromResources<T>(string key)
		{
			// The cast fails if the resource under this key is not a T.
			return (T)Application.Current.Resources[key];
		}

		private static Thickness AndroidEntryMargin()
		{
			// On Android the vertical margin is -7, pulling the entry up and down into its frame;
			// other platforms get a zero margin.
			return Device.RuntimePlatform == Device.Android ? new Thickness(0, -7) : default(Thickness);
		}

		private static Label CreateFieldLabel(string titleKey, string errorsPath)
		{
			var titleSpan = new Span
			{
				TextColor = Color.Black,
				FontFamily = "EinaSemiBold",
				FontSize = 26
			};
			titleSpan.SetDynamicResource(Span.TextProperty, titleKey);

			var errorSpan = new Span
			{
				TextColor = Color.Red
			};
			// The red span shows Errors through the converter.
			errorSpan.SetBinding(Span.TextProperty, new Binding(errorsPath, converter: FromResources<IValueConverter>("FirstValidationErrorConverter")));

			var formatted = new FormattedString();
			formatted.Spans.Add(titleSpan);
			formatted.Spans.Add(errorSpan);

			return new Label { FormattedText = formatted };
		}

		private static BorderlessEntry CreateInputEntry(Keyboard keyboard, string textPath)
		{
			var entry = new BorderlessEntry
			{
				Margin = AndroidEntryMargin(),
				Keyboard = keyboard,
				FontFamily = "EinaRegular",
				Style = FromResources<Style>("LogInInputStyle"),
				FontSize = 20
			};
			entry.SetBinding(Entry.TextProperty, textPath);
			// Limits input to 50 characters.
			entry.Behaviors.Add(new EntryLengthValidatorBehavior { MaxLength = 50 });
			return entry;
		}

		private static Frame CreateInputFrame(View content)
		{
			return new Frame
			{
				Margin = new Thickness(0, 0, 0, 5),
				Style = FromResources<Style>("LogInInputBaseStyle"),
				Content = content
			};
		}

		/// <summary>
		/// The value entry's later format binding replaces the plain binding set by
		/// CreateInputEntry. The spinner is added after mainGrid so it draws on top.
		/// </summary>
		private void InitializeComponent()
		{
			Shell.SetNavBarIsVisible(this, false);
			Shell.SetFlyoutBehavior(this, FlyoutBehavior.Disabled);
			SetBinding(BindingContextProperty, new Binding("DiscountViewModel", source: FromResources<object>("Locator")));

			// Header
			var titleLabel = new Label
			{
				Margin = AndroidEntryMargin(),
				TextColor = Color.Black,
				Padding = new Thickness(15),
				Style = FromResources<Style>("Label22Bold")
			};
			Grid.SetColumn(titleLabel, 0);
			titleLabel.SetDynamicResource(Label.TextProperty, "ADDEDITDISCTXTDISCOUNTS");

			var closeButton = new Button
			{
				Style = FromResources<Style>("CloseModalButtonBaseStyle"),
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

			var headerGrid = new Grid
			{
				ColumnSpacing = 0,
				RowSpacing = 0,
				Style = FromResources<Style>("ModalHeaderStyle")
			};
			headerGrid.Children.Add(titleLabel);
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

			// Name
			var nameEntry = CreateInputEntry(Keyboard.Text, "AddEditDiscount.Name.Value");
			nameEntry.Placeholder = "Discount Name...";

			// Type
			var typeEntry = CreateInputEntry(Keyboard.Numeric, "AddEditDiscount.DiscountTypeString.Value");
			typeEntry.IsReadOnly = true;
			typeEntry.Placeholder = "Discount Type...";
			typeEntry.SetBinding(TouchEffect.CommandProperty, "ActionCommand");
			typeEntry.SetValue(TouchEffect.CommandParameterProperty, DiscountPageActions.OpenDiscountTypes);

			// Value
			var typeIcon = new FontImageSource
			{
				FontFamily = "MaterialIcons",
				Color = Color.Gray,
				Size = 30
			};
			typeIcon.SetBinding(FontImageSource.GlyphProperty, new Binding("AddEditDiscount.DiscountTypeKey", converter: FromResources<IValueConverter>("DiscTypeToIconConvertor")));
			var typeImage = new Image { Source = typeIcon };

			entry1 = CreateInputEntry(Keyboard.Numeric, "AddEditDiscount.Value.Value");
			entry1.SetBinding(Entry.TextProperty, new Binding("AddEditDiscount.Value.Value", stringFormat: "{0:F}"));
			entry1.TextChanged += Entry_TextChanged1;

			var valueLayout = new StackLayout { Orientation = StackOrientation.Horizontal };
			valueLayout.Children.Add(typeImage);
			valueLayout.Children.Add(entry1);

			var formLayout = new StackLayout
			{
				Padding = new Thickness(20, 20, 20, 20),
				Orientation = StackOrientation.Vertical
			};
			formLayout.Children.Add(CreateFieldLabel("DISCNAMETXTDISCOUNTS", "AddEditDiscount.Name.Errors"));
			formLayout.Children.Add(CreateInputFrame(nameEntry));
			formLayout.Children.Add(CreateFieldLabel("DISCTYPETXTDISCOUNTS", "AddEditDiscount.DiscountTypeString.Errors"));
			formLayout.Children.Add(CreateInputFrame(typeEntry));
			formLayout.Children.Add(CreateFieldLabel("DISCVALUETXTDISCOUNTS", "AddEditDiscount.Value.Errors"));
			formLayout.Children.Add(CreateInputFrame(valueLayout));

			var scrollView = new ScrollView
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				Content = formLayout
			};

			// Save
			var saveButton = new Button
			{
				IsVisible = true,
				IsEnabled = true,
				CommandParameter = DiscountPageActions.AddEditDiscount,
				Style = FromResources<Style>("AddEditSaveButtonStyle")
			};
			saveButton.SetBinding(Button.CommandProperty, "ActionCommand");
			saveButton.SetDynamicResource(Button.TextProperty, "SAVEBTNDISCOUNTS");

			var saveLayout = new StackLayout
			{
				HorizontalOptions = LayoutOptions.EndAndExpand,
				Padding = new Thickness(20)
			};
			saveLayout.Children.Add(saveButton);

			var contentLayout = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand };
			Grid.SetColumn(contentLayout, 1);
			contentLayout.Children.Add(scrollView);
			contentLayout.Children.Add(saveLayout);

			var sideLayout = new StackLayout
			{
				Spacing = 0,
				BackgroundColor = Color.FromRgb(241, 241, 241)
			};
			Grid.SetColumn(sideLayout, 0);

			var bodyGrid = new Grid
			{
				Margin = new Thickness(0, 1, 0, 0),
				ColumnDefinitions = (ColumnDefinitionCollection)new ColumnDefinitionCollectionTypeConverter().ConvertFromInvariantString("2*,4*"),
				RowSpacing = 0,
				ColumnSpacing = 0
			};
			Grid.SetColumn(bodyGrid, 0);
			Grid.SetColumnSpan(bodyGrid, 2);
			Grid.SetRow(bodyGrid, 1);
			bodyGrid.Children.Add(sideLayout);
			bodyGrid.Children.Add(contentLayout);

			var mainGrid = new Grid
			{
				RowDefinitions = (RowDefinitionCollection)new RowDefinitionCollectionTypeConverter().ConvertFromInvariantString("Auto,*"),
				ColumnSpacing = 0,
				RowSpacing = 0,
				BackgroundColor = Color.White
			};
			AbsoluteLayout.SetLayoutBounds(mainGrid, new Rectangle(0, 0, 1, 1));
			AbsoluteLayout.SetLayoutFlags(mainGrid, AbsoluteLayoutFlags.All);
			mainGrid.Children.Add(headerFrame);
			mainGrid.Children.Add(bodyGrid);

			// Busy indicator
			var spinner = new Spinner();
			spinner.SetBinding(IsVisibleProperty, "IsSpinner");
			AbsoluteLayout.SetLayoutBounds(spinner, new Rectangle(0, 0, 1, 1));
			AbsoluteLayout.SetLayoutFlags(spinner, AbsoluteLayoutFlags.All);

			var rootLayout = new AbsoluteLayout();
			rootLayout.Children.Add(mainGrid);
			rootLayout.Children.Add(spinner);

			Content = rootLayout;
		}
	}
}
