/*
 * Builds a card-like Frame for a checkable item, with a round indicator in its top-right corner
 * and a ContentPresenter for the item's own content. Two visual states on the frame, "Checked" and
 * "Unchecked", switch the border between the primary color and the background color and show or
 * hide the indicator's inner dot. The dot is registered under the name "Check" in a name scope
 * attached to the frame, so the state setters can target it by name.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Shapes;

namespace POSCrossApp.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Style : ResourceDictionary
    {
        /// <summary>
        /// Each call builds a new, separate tree: frame, then a content grid, then an indicator
        /// grid (outline circle plus dot) and a ContentPresenter.
        /// </summary>
        internal static Frame CreateCheckerTemplate()
        {
            // The border uses the same color as the background, so the border only shows once the
            // Checked state recolors it.
            var frame = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = Color.FromHex("#F3F2F1"),
                BorderColor = Color.FromHex("#F3F2F1"),
                HasShadow = false,
                HeightRequest = 80,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = 150
            };

            // A 10x10 dot centered inside the 18x18 outline circle; until a state is applied it
            // keeps the default opacity of 1.
            var check = new Ellipse
            {
                StyleId = "Check",
                BackgroundColor = Color.Transparent,
                HeightRequest = 10,
                HorizontalOptions = LayoutOptions.Center,
                StrokeThickness = 0,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 10
            };
            // Dynamic resources let the dot follow later changes to "PrimaryColor" in the
            // resources.
            check.SetDynamicResource(Shape.FillProperty, "PrimaryColor");
            check.SetDynamicResource(Shape.StrokeProperty, "PrimaryColor");

            // Setters with TargetName "Check" resolve the dot through this scope on the frame.
            var nameScope = new NameScope();
            NameScope.SetNameScope(frame, nameScope);
            ((INameScope)nameScope).RegisterName("Check", check);

            // The states sit in one group, so only one of them is active at a time.
            var checkedState = new VisualState { Name = "Checked" };
            checkedState.Setters.Add(new Setter
            {
                Property = Frame.BorderColorProperty,
                Value = new DynamicResource("PrimaryColor")
            });
            checkedState.Setters.Add(new Setter
            {
                TargetName = "Check",
                Property = VisualElement.OpacityProperty,
                Value = 1d
            });

            var uncheckedState = new VisualState { Name = "Unchecked" };
            uncheckedState.Setters.Add(new Setter
            {
                Property = Frame.BorderColorProperty,
                Value = Color.FromHex("#F3F2F1")
            });
            uncheckedState.Setters.Add(new Setter
            {
                TargetName = "Check",
                Property = VisualElement.OpacityProperty,
                Value = 0d
            });

            var checkedStates = new VisualStateGroup { Name = "CheckedStates" };
            checkedStates.States.Add(checkedState);
            checkedStates.States.Add(uncheckedState);

            var stateGroups = new VisualStateGroupList();
            stateGroups.Add(checkedStates);
            VisualStateManager.SetVisualStateGroups(frame, stateGroups);

            // Pinned to the top-right corner; the 20x20 cell holds the 18x18 circle with room for
            // its stroke.
            var indicator = new Grid
            {
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = 20
            };
            indicator.Children.Add(new Ellipse
            {
                Fill = Brush.White,
                HeightRequest = 18,
                HorizontalOptions = LayoutOptions.Center,
                Stroke = new SolidColorBrush(Color.FromHex("#2E2545")),
                StrokeThickness = 1,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 18
            });
            // Added after the outline circle, so the dot is drawn on top of it.
            indicator.Children.Add(check);

            // The indicator and the presenter share the grid's single cell, and the presenter,
            // added last, draws over the indicator.
            var content = new Grid
            {
                Margin = new Thickness(4),
                WidthRequest = 150
            };
            content.Children.Add(indicator);
            content.Children.Add(new ContentPresenter());

            frame.Content = content;
            return frame;
        }
    }
}
