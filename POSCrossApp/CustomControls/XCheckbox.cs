/*
 * Xamarin.Forms CheckBox with two extra bindable properties, label text and its color, stored
 * through GetValue and SetValue.
 */
using Xamarin.Forms;

namespace POSCrossApp.CustomControls
{
    public class XCheckbox : CheckBox
    {
        /// <summary>
        /// Text starts empty and binds two-way by default, unlike TextColor below, which binds
        /// one-way.
        /// </summary>
        public static BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string),
            typeof(XCheckbox), string.Empty, BindingMode.TwoWay);

        public string Text
        {
            set { SetValue(TextProperty, value); }
            get { return (string) GetValue(TextProperty); }
        }

        public static BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color),
            typeof(XCheckbox), Color.Default, BindingMode.OneWay);

        public Color TextColor
        {
            set { SetValue(TextColorProperty, value); }
            get { return (Color) GetValue(TextColorProperty); }
        }
    }
}
