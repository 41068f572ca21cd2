// Stand-in for Stormlion.ImageCropper: asks the phone for a photo ("photo" request, answered with
// a local image path, null when cancelled), crops it to AspectRatioX:AspectRatioY around its
// centre (no crop when either is 0) and gives Success the path of the cropped file, kept in the
// phone's data folder. A photo that cannot be read is reported to the phone as an "error".
using System;
using System.IO;
using System.Threading.Tasks;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.Processing;
using SixLabors.ImageSharp.Formats;
using PhoneDevice;

namespace Stormlion.ImageCropper
{
    /// <summary>
    /// Takes or picks a photo and crops it.
    /// </summary>
    public class ImageCropper
    {
        /// <summary>
        /// The shape of the crop.
        /// </summary>
        public enum CropShapeType
        {
            Rectangle
        }

        public string PageTitle { get; set; }

        /// <summary>
        /// The crop's width to height ratio; 0 leaves the photo uncropped.
        /// </summary>
        public int AspectRatioX { get; set; }

        public int AspectRatioY { get; set; }

        public CropShapeType CropShape { get; set; }

        public string SelectSourceTitle { get; set; }

        public string TakePhotoTitle { get; set; }

        public string PhotoLibraryTitle { get; set; }

        public string CancelButtonTitle { get; set; }

        /// <summary>
        /// Receives the path of the cropped image file.
        /// </summary>
        public Action<string> Success { get; set; }

        /// <summary>
        /// Asks for a photo (unless imageFile is given), crops it and calls Success.
        /// </summary>
        public async void Show(Xamarin.Forms.Page page, string imageFile = null)
        {
            string source = imageFile;
            if (source == null)
            {
                source = await Phone.Request("photo", "crop: " + (PageTitle ?? SelectSourceTitle));
                if (source == null)
                {
                    return;
                }
            }
            string cropped;
            try
            {
                cropped = await Task.Run(() => Crop(source));
            }
            catch (Exception ex)
            {
                Phone.Report("error", "The image cropper could not read " + source + ": " + ex.Message);
                return;
            }
            if (Success != null)
            {
                Success(cropped);
            }
        }

        string Crop(string source)
        {
            string target = Path.Combine(Phone.DataFolder, "cropped-" + Path.GetFileName(source));
            Directory.CreateDirectory(Phone.DataFolder);
            IImageFormat format;
            using (Image image = Image.Load(source, out format))
            {
                if (AspectRatioX > 0 && AspectRatioY > 0)
                {
                    int width = image.Width;
                    int height = image.Height;
                    // Keep the full height when the photo is wider than the ratio, else the full width.
                    if ((long)width * AspectRatioY > (long)height * AspectRatioX)
                    {
                        width = Math.Max(1, (int)((long)height * AspectRatioX / AspectRatioY));
                    }
                    else
                    {
                        height = Math.Max(1, (int)((long)width * AspectRatioY / AspectRatioX));
                    }
                    var area = new Rectangle((image.Width - width) / 2, (image.Height - height) / 2, width, height);
                    image.Mutate(x => x.Crop(area));
                }
                using (FileStream output = File.Create(target))
                {
                    image.Save(output, format);
                }
            }
            return target;
        }
    }
}
