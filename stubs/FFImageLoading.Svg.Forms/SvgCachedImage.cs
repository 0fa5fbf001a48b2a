// Stands in for FFImageLoading.Svg.Forms' SvgCachedImage: a CachedImage, no SVG drawing.
using FFImageLoading.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgCachedImage : CachedImage
    {
    }
}
