/*
 * Page that passes _navigationResut to the PageDisapearing handlers when it disappears, then
 * detaches all of them.
 */
using Xamarin.Forms;

namespace POSCrossApp.Utilities
{
    public class BasePage<T> : ContentPage
    {
        public event System.Action<T> PageDisapearing;

        protected T _navigationResut;
        
        public BasePage()
        {
        }

        protected override void OnDisappearing()
        {
           
            PageDisapearing?.Invoke(_navigationResut);
            if (PageDisapearing != null)
            {
                // Because every handler is removed, each subscription fires once, and a caller
                // must subscribe again to hear a later disappearance.
                foreach (var d in PageDisapearing.GetInvocationList())
                {
                    PageDisapearing -= d as System.Action<T>;
                }
            }

            base.OnDisappearing();
        }
    }
}
