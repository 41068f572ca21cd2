// Stand-in for Plugin.Media (Xam.Plugin.Media): taking and picking photos. Each asks the phone for
// a "photo" request, answered with the path of a local image file (null when cancelled). The file
// is returned as the phone gives it; PhotoSize and CompressionQuality go along in the request text.
using System.IO;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;
using PhoneDevice;

namespace Plugin.Media
{
    /// <summary>
    /// Gives the one camera and gallery of the device.
    /// </summary>
    public static class CrossMedia
    {
        static readonly IMedia current = new PhoneMedia();

        public static IMedia Current
        {
            get { return current; }
        }

        class PhoneMedia : IMedia
        {
            public bool IsCameraAvailable
            {
                get { return true; }
            }

            public bool IsTakePhotoSupported
            {
                get { return true; }
            }

            public bool IsPickPhotoSupported
            {
                get { return true; }
            }

            public async Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
            {
                string detail = "camera";
                if (options != null)
                {
                    detail += " size=" + options.PhotoSize + " quality=" + options.CompressionQuality
                        + (options.SaveToAlbum ? " save-to-album" : "");
                }
                string path = await Phone.Request("photo", detail);
                return path == null ? null : new MediaFile(path);
            }

            public async Task<MediaFile> PickPhotoAsync()
            {
                string path = await Phone.Request("photo", "gallery");
                return path == null ? null : new MediaFile(path);
            }
        }
    }
}

namespace Plugin.Media.Abstractions
{
    /// <summary>
    /// The device's camera and photo gallery.
    /// </summary>
    public interface IMedia
    {
        bool IsCameraAvailable { get; }

        bool IsTakePhotoSupported { get; }

        bool IsPickPhotoSupported { get; }

        /// <summary>
        /// Takes a photo with the camera; null when the user cancels.
        /// </summary>
        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);

        /// <summary>
        /// Picks a photo from the gallery; null when the user cancels.
        /// </summary>
        Task<MediaFile> PickPhotoAsync();
    }

    /// <summary>
    /// How a camera photo is to be taken and kept.
    /// </summary>
    public class StoreCameraMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Medium;

        /// <summary>
        /// JPEG quality, 1 to 100 (100 uncompressed).
        /// </summary>
        public int CompressionQuality { get; set; } = 92;

        public bool SaveToAlbum { get; set; }

        public bool SaveMetaData { get; set; }
    }

    /// <summary>
    /// The size of a taken photo; the app casts a server number to it.
    /// </summary>
    public enum PhotoSize
    {
        Small = 0,
        Medium = 1,
        Large = 2,
        Full = 3,
        Custom = 4,
        MaxWidthHeight = 5
    }

    /// <summary>
    /// A photo file on the device.
    /// </summary>
    public class MediaFile
    {
        internal MediaFile(string path)
        {
            Path = path;
        }

        /// <summary>
        /// The local path of the file.
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// Opens the file for reading.
        /// </summary>
        public Stream GetStream()
        {
            return File.OpenRead(Path);
        }
    }
}
