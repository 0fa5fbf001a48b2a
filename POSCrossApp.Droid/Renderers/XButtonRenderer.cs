/*
 * Replaces the Android renderer for every Xamarin.Forms Button and turns on uniform text
 * auto-sizing for the native button when the API level is above O. AutoFitButton is a separate
 * Android button that re-applies the same auto-size mode after every draw; the renderer shown here
 * never creates it.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Widget;
using POSCrossApp.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Xamarin.Forms.Button), typeof(XButtonRenderer))]
namespace POSCrossApp.Droid.Renderers
{
    public class AutoFitButton : Android.Widget.Button
    {
        public AutoFitButton(Context context) : base(context)
        {

        }

        protected override void OnDraw(Android.Graphics.Canvas canvas)
        {
            base.OnDraw(canvas);
            // Because this runs on every OnDraw, the auto-size mode is applied again each time the
            // button draws.
            SetAutoSizeTextTypeWithDefaults(Android.Widget.AutoSizeTextType.Uniform);
        }
    }

    public class XButtonRenderer : ButtonRenderer
    {
        private IElementController ElementController => Element as IElementController;
        public XButtonRenderer(Context context) : base(context)
        {
        }
        
        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);
            // Any exception during setup is swallowed, and the button keeps its default text
            // sizing.
            try
            {

                if (Control != null)
                {
                    // The comparison is strict, so API 26 itself is excluded and only later
                    // versions get auto-sizing.
                    if (Android.OS.Build.VERSION.SdkInt > Android.OS.BuildVersionCodes.O)
                    {
                        // Applies uniform text auto-sizing to the control the base renderer
                        // created.
                        Control.SetAutoSizeTextTypeWithDefaults(Android.Widget.AutoSizeTextType.Uniform);
                    }
                }

            }
            catch(Exception)
            {

            }
        }
        protected override void OnDraw(Android.Graphics.Canvas canvas)
        {
            base.OnDraw(canvas);
        }
    }
}
