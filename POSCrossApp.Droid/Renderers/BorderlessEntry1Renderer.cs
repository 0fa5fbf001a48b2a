/*
 * Registers an Android renderer for BorderlessEntry1 that removes the native entry's background
 * and passes itself to the element as its keyboard handler. Shared code can then show or hide the
 * soft keyboard through the IVirtualKeyboard methods. The handler is set only when the renderer
 * attaches with no previous element. Both keyboard methods do nothing while Control is null and
 * swallow any exception.
 */
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using POSCrossApp.Droid.Renderers;
using POSCrossApp.CustomControls;
using Android.Content.Res;
using POSCrossApp.Interfaces;
using Android.Graphics.Drawables;
using Android.Text.Method;
using Android.Views.InputMethods;

[assembly: ExportRenderer(typeof(BorderlessEntry1), typeof(BorderlessEntry1Renderer))]
namespace POSCrossApp.Droid.Renderers
{
    public class BorderlessEntry1Renderer : EntryRenderer, IVirtualKeyboard
    {
        public BorderlessEntry1Renderer(Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);
            
            // Setup runs only when there was no previous element; the cast relies on
            // ExportRenderer tying this renderer to BorderlessEntry1.
            if (e.OldElement == null)
            {
                BorderlessEntry1 element = (BorderlessEntry1) Element;

                // Clearing the background drops the native EditText underline drawable.
                Control.Background = null;


                element.VirtualKeyboardHandler = this;
            }
        }

        public void ShowKeyboard()
        {
            if (Control != null)
            {
                try
                {
                    Control.RequestFocus();

                    InputMethodManager imm = Control.Context.GetSystemService(Android.Content.Context.InputMethodService) as InputMethodManager;
                    // When ShowSoftInput reports that the keyboard was not shown, ToggleSoftInput
                    // is the fallback that forces it open.
                    if (!imm.ShowSoftInput(Control, Android.Views.InputMethods.ShowFlags.Forced))
                        imm.ToggleSoftInput(Android.Views.InputMethods.ShowFlags.Forced, Android.Views.InputMethods.HideSoftInputFlags.NotAlways);

                }
                catch (System.Exception)
                {
                }
            }
        }

        public void HideKeyboard()
        {
            try
            {
                if (Control != null)
                {  

                    Control.RequestFocus();

                    InputMethodManager imm = Control.Context.GetSystemService(Android.Content.Context.InputMethodService) as InputMethodManager;
                    // The control's window token ties the hide request to the window that holds
                    // this entry.
                    imm.HideSoftInputFromWindow(Control.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
                }
            }
            catch(System.Exception)
            {
            }
        }
    }
}
