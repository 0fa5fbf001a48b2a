/*
 * Replaces the default Android renderer for every Xamarin.Forms Frame. After the base drawing on
 * each Draw call, it strokes a 2-pixel rounded outline in the frame's BorderColor over the full
 * canvas.
 */
using Android.Content;
using Android.Graphics;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using POSCrossApp.Droid.Renderers;

[assembly: ExportRenderer(typeof(Frame), typeof(MaterialFrameRenderer))]
namespace POSCrossApp.Droid.Renderers
{
    public class MaterialFrameRenderer : FrameRenderer
    {
        public MaterialFrameRenderer(Context context) : base(context)
        {
        }

        public override void Draw(Canvas canvas)
        {
            base.Draw(canvas);

            Xamarin.Forms.Frame frameElement = this.Element;

            // The using blocks dispose the native Paint and RectF wrappers after each draw.
            using (Paint paint = new Paint())
            using (RectF rectF = new RectF(0, 0, canvas.Width, canvas.Height))
            {
                paint.SetStyle(Paint.Style.Stroke);
                paint.Color = frameElement.BorderColor.ToAndroid();
                paint.StrokeWidth = 2;
                // Corner radii are doubled, so a CornerRadius of 8 draws corners with a 16-pixel
                // radius.
                canvas.DrawRoundRect(rectF, (float)frameElement.CornerRadius * 2, (float)frameElement.CornerRadius * 2, paint);
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Frame> e)
        {
            base.OnElementChanged(e);
        }
        
    }
}
