// Stand-in for FFImageLoading (Xamarin.FFImageLoading.Forms and .Svg.Forms): the cached image views.
// Here they are plain Xamarin.Forms images keeping their Source and Aspect; nothing is downloaded
// or drawn.
namespace FFImageLoading.Forms
{
    /// <summary>
    /// An image view (Source, Aspect and the View members come from Xamarin.Forms.Image).
    /// </summary>
    public class CachedImage : Xamarin.Forms.Image
    {
    }
}

namespace FFImageLoading.Svg.Forms
{
    /// <summary>
    /// An image view whose source is an SVG file.
    /// </summary>
    public class SvgCachedImage : FFImageLoading.Forms.CachedImage
    {
    }
}
