/*
 * Draws a borderless frame in the theme's PrimaryColor holding a centred white label. The label is
 * refilled with up to two capital initials whenever Name changes.
 */
using System.Linq;
using Xamarin.Forms;

namespace POSCrossApp.Views.CustomViews
{
    /// <summary>
    /// A badge with the initials of Name.
    /// </summary>
    public class InitialView : ContentView
    {
        /// <summary>
        /// The propertyChanged callback runs only when the new value differs from the old, so
        /// setting the same Name again does not recompute.
        /// </summary>
        public static readonly BindableProperty NameProperty = BindableProperty.Create(nameof(Name), typeof(string),
            typeof(InitialView), null, propertyChanged: (bindable, oldValue, newValue) => ((InitialView)bindable).ShowInitials());

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        readonly Label _initials = new Label
        {
            FontFamily = "EinaSemiBold",
            TextColor = Color.White,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center
        };

        public InitialView()
        {
            var frame = new Frame { HasShadow = false, Padding = 0, Content = _initials };
            // A dynamic resource lets the frame follow PrimaryColor if that resource is replaced
            // at run time.
            frame.SetDynamicResource(BackgroundColorProperty, "PrimaryColor");
            Content = frame;
        }

        void ShowInitials()
        {
            // Runs of spaces yield no empty words, and null yields no words at all, giving an
            // empty label. For example, " north  side grill" gives "NS".
            var words = (Name ?? string.Empty).Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            _initials.Text = string.Concat(words.Take(2).Select(w => char.ToUpper(w[0])));
        }
    }
}
