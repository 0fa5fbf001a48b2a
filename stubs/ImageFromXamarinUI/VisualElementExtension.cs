// Stands in for ImageFromXamarinUI: there is no screen to capture, so the capture is an empty stream.
using System.IO;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ImageFromXamarinUI
{
    public static class VisualElementExtension
    {
        public static Task<Stream> CaptureImageAsync(this VisualElement element, Color? backgroundColor = null) =>
            Task.FromResult<Stream>(new MemoryStream());
    }
}
