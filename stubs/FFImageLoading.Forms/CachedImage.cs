// Stands in for FFImageLoading.Forms' CachedImage: a plain Xamarin.Forms Image, no caching or drawing.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
    }
}
