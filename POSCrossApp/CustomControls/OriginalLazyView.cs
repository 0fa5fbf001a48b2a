using System.Threading.Tasks;
using Xamarin.Forms;

namespace POSCrossApp.CustomControls
{
    /// <summary>
    /// Holds a place for a view that is created only when LoadViewAsync is called; until then it
    /// shows an activity indicator if UseActivityIndicator is set.
    /// </summary>
    public abstract class OriginalLazyView : ContentView
    {
        public static readonly BindableProperty AccentColorProperty = BindableProperty.Create(nameof(AccentColor), typeof(Color),
            typeof(OriginalLazyView), Color.Accent);

        public Color AccentColor
        {
            get { return (Color)GetValue(AccentColorProperty); }
            set { SetValue(AccentColorProperty, value); }
        }

        public static readonly BindableProperty UseActivityIndicatorProperty = BindableProperty.Create(nameof(UseActivityIndicator), typeof(bool),
            typeof(OriginalLazyView), false, propertyChanged: (bindable, oldValue, newValue) => ((OriginalLazyView)bindable).ShowIndicator());

        public bool UseActivityIndicator
        {
            get { return (bool)GetValue(UseActivityIndicatorProperty); }
            set { SetValue(UseActivityIndicatorProperty, value); }
        }

        public bool IsLoaded { get; protected set; }

        public abstract Task LoadViewAsync();

        void ShowIndicator()
        {
            if (IsLoaded || !UseActivityIndicator)
                return;
            var indicator = new ActivityIndicator { IsRunning = true, HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center };
            indicator.SetBinding(ActivityIndicator.ColorProperty, new Binding(nameof(AccentColor), source: this));
            Content = indicator;
        }
    }

    public class OriginalLazyViewImpl<TView> : OriginalLazyView where TView : View, new()
    {
        /// <summary>
        /// Creates the view and puts it in place of the indicator; it takes this view's
        /// BindingContext unless it sets its own.
        /// </summary>
        public override Task LoadViewAsync()
        {
            Content = new TView();
            IsLoaded = true;
            return Task.CompletedTask;
        }
    }
}
