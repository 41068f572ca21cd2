// Stand-in for Plugin.ImageResizer: resizes image bytes to fit a width and height, keeping the
// aspect ratio and the image's format (done with SixLabors.ImageSharp).
using System.IO;
using System.Threading.Tasks;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Formats;
using SixLabors.ImageSharp.Processing;

namespace Plugin.ImageResizer
{
    /// <summary>
    /// Gives the one image resizer.
    /// </summary>
    public static class CrossImageResizer
    {
        static readonly IImageResizer current = new ImageSharpResizer();

        public static IImageResizer Current
        {
            get { return current; }
        }

        class ImageSharpResizer : IImageResizer
        {
            public Task<byte[]> ResizeImageWithAspectRatioAsync(byte[] imageData, int width, int height)
            {
                return Task.Run(() => Resize(imageData, width, height));
            }

            static byte[] Resize(byte[] imageData, int width, int height)
            {
                if (imageData == null || (width <= 0 && height <= 0))
                {
                    return imageData;
                }
                IImageFormat format;
                using (Image image = Image.Load(imageData, out format))
                {
                    // Max fits the image inside width x height; a zero side follows the other.
                    image.Mutate(x => x.Resize(new ResizeOptions
                    {
                        Size = new Size(width > 0 ? width : 0, height > 0 ? height : 0),
                        Mode = ResizeMode.Max
                    }));
                    using (var output = new MemoryStream())
                    {
                        image.Save(output, format);
                        return output.ToArray();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Resizes images.
    /// </summary>
    public interface IImageResizer
    {
        /// <summary>
        /// The image scaled to fit within width x height, with its aspect ratio kept.
        /// </summary>
        Task<byte[]> ResizeImageWithAspectRatioAsync(byte[] imageData, int width, int height);
    }
}
