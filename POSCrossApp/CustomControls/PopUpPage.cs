using Xamarin.Forms;

namespace POSCrossApp.CustomControls
{
    /// <summary>
    /// An overlay placed over the whole page layout; hidden until ShowPopUp.
    /// </summary>
    public class PopUpPage : ContentView
    {
        /// <summary>
        /// When set, the device back button closes the pop-up.
        /// </summary>
        public bool IsBackButtonPressed { get; set; }

        public PopUpPage()
        {
            IsVisible = false;
        }

        public virtual void ShowPopUp()
        {
            IsVisible = true;
        }

        public virtual void HidePopUp()
        {
            IsVisible = false;
        }

        /// <summary>
        /// Returns true when the back press closed the pop-up.
        /// </summary>
        public bool BackPressed()
        {
            if (!IsBackButtonPressed)
                return false;
            HidePopUp();
            return true;
        }
    }
}
