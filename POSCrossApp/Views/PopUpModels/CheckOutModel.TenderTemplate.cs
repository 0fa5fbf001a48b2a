/*
 * Builds in code the view for one tender row of the checkout popup: a frame holding a name label,
 * a read-only amount entry and a done icon. The visible parts bind to properties of the row's own
 * item. Taps go to TapCommand or ProcessCardCommand on COPage's BindingContext, each passing the
 * item's Order. Every style and converter key looked up here must exist in the application
 * resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Effects;
using POSCrossApp.CustomControls;
using POSCrossApp.ViewModels;
using POSCrossApp.Models.RealmModels;
using POSCrossApp.Enums;

namespace POSCrossApp.Views.PopUpModels
{
    public partial class CheckOutModel : ContentPage
    {
        /// <summary>
        /// Each call returns a new control tree, so each row gets its own controls, and its
        /// bindings resolve against that row's item.
        /// </summary>
        private object LoadDataTemplate()
        {
            var nameLabel = new Label
            {
                Style = (Style)Application.Current.Resources["SearchEntryPickerTextStyle"]
            };
            // A plain path binding, so "Name" is read from whatever item becomes this row's
            // BindingContext.
            nameLabel.SetBinding(Label.TextProperty, "Name");

            var nameLayout = new StackLayout
            {
                Style = (Style)Application.Current.Resources["SearchEntryPickerBaseStyle"],
                Children =
                {
                    nameLabel
                }
            };
            Grid.SetColumn(nameLayout, 0);

            var amountEntry = new BorderlessEntry
            {
                IsReadOnly = true,
                Margin = Device.RuntimePlatform == Device.Android ? new Thickness(0, -10) : new Thickness(),
                Keyboard = Keyboard.Text,
                Placeholder = "Amount",
                FontFamily = "EinaRegular",
                Style = (Style)Application.Current.Resources["LogInInputStyle"],
                FontSize = 18,
                Behaviors =
                {
                    new POSCrossApp.Behaviors.EntryLengthValidatorBehavior { MaxLength = 50 }
                }
            };
            Grid.SetColumn(amountEntry, 1);
            amountEntry.TextChanged += Entry_TextChanged1;
            // "{0:C}" formats Amount as currency in the current culture; for example, 12.5 shows
            // as $12.50 under en-US.
            amountEntry.SetBinding(Entry.TextProperty, new Binding("Amount", stringFormat: "{0:C}"));

            var tenderGrid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 230 },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                Children =
                {
                    nameLayout,
                    amountEntry
                }
            };
            Grid.SetColumn(tenderGrid, 0);
            // Setting source to COPage makes the path read the page's BindingContext rather than
            // the row item, so one command serves every row. The parameter "Order" is still read
            // from the row item.
            tenderGrid.SetBinding(TouchEffect.CommandProperty, new Binding("BindingContext.TapCommand", source: COPage));
            tenderGrid.SetBinding(TouchEffect.CommandParameterProperty, "Order");

            var doneIcon = new FontImageSource
            {
                FontFamily = "MaterialIcons",
                Color = Color.Gray,
                Size = 25
            };
            // The glyph comes from IsDone through the CreditIconConvertor resource.
            doneIcon.SetBinding(FontImageSource.GlyphProperty, new Binding("IsDone", converter: (IValueConverter)Application.Current.Resources["CreditIconConvertor"]));

            var doneImage = new Image
            {
                Margin = 5,
                Source = doneIcon
            };
            Grid.SetColumn(doneImage, 1);
            // The icon shows only while IsDoneButton is true.
            doneImage.SetBinding(VisualElement.IsVisibleProperty, "IsDoneButton");
            doneImage.SetBinding(TouchEffect.CommandProperty, new Binding("BindingContext.ProcessCardCommand", source: COPage));
            doneImage.SetBinding(TouchEffect.CommandParameterProperty, "Order");

            var tenderFrame = new Frame
            {
                Style = (Style)Application.Current.Resources["LogInInputBaseStyle"],
                Padding = 0,
                IsClippedToBounds = true,
                Content = new Grid
                {
                    RowDefinitions =
                    {
                        new RowDefinition { Height = 50 }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = 50 }
                    },
                    Children =
                    {
                        tenderGrid,
                        doneImage
                    }
                }
            };
            tenderFrame.SetBinding(VisualElement.IsVisibleProperty, "IsVisible");
            // IsFocus is mapped to a color by BoolToColor1Convertor.
            tenderFrame.SetBinding(VisualElement.BackgroundColorProperty, new Binding("IsFocus", converter: (IValueConverter)Application.Current.Resources["BoolToColor1Convertor"]));

            return tenderFrame;
        }
    }
}
