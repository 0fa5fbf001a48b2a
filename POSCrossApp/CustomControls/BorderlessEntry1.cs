/*
 * Shows or hides the soft keyboard through an IVirtualKeyboard set from outside, both when the
 * entry gains focus and whenever ShowVirtualKeyboardOnFocus changes. Until VirtualKeyboardHandler
 * is set, both paths do nothing.
 */
using POSCrossApp.Interfaces;
using Xamarin.Forms;

namespace POSCrossApp.CustomControls
{
    /// <summary>
    /// A borderless Entry whose soft keyboard follows ShowVirtualKeyboardOnFocus. The Android
    /// renderer sets itself as VirtualKeyboardHandler.
    /// </summary>
    public class BorderlessEntry1 : Entry
    {
        /// <summary>
        /// The changed callback applies the new value at once, even without focus, so setting false
        /// hides a keyboard that is already shown.
        /// </summary>
        public static readonly BindableProperty ShowVirtualKeyboardOnFocusProperty = BindableProperty.Create(nameof(ShowVirtualKeyboardOnFocus), typeof(bool),
            typeof(BorderlessEntry1), false, propertyChanged: (bindable, oldValue, newValue) => ((BorderlessEntry1)bindable).ApplyKeyboard());

        public bool ShowVirtualKeyboardOnFocus
        {
            get { return (bool)GetValue(ShowVirtualKeyboardOnFocusProperty); }
            set { SetValue(ShowVirtualKeyboardOnFocusProperty, value); }
        }

        public IVirtualKeyboard VirtualKeyboardHandler { get; set; }

        public BorderlessEntry1()
        {
            Focused += (sender, e) => ApplyKeyboard();
        }

        void ApplyKeyboard()
        {
            // With the default of false, each focus hides the keyboard.
            if (ShowVirtualKeyboardOnFocus)
                VirtualKeyboardHandler?.ShowKeyboard();
            else
                VirtualKeyboardHandler?.HideKeyboard();
        }
    }
}
