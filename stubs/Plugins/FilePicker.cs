// Stand-in for Plugin.FilePicker (Xamarin.Plugin.FilePicker): picking a file. It asks the phone for
// a "file" request, answered with the path of a local file (null when cancelled).
using System.IO;
using System.Threading.Tasks;
using Plugin.FilePicker.Abstractions;
using PhoneDevice;

namespace Plugin.FilePicker
{
    /// <summary>
    /// Gives the one file picker of the device.
    /// </summary>
    public static class CrossFilePicker
    {
        static readonly IFilePicker current = new PhoneFilePicker();

        public static IFilePicker Current
        {
            get { return current; }
        }

        class PhoneFilePicker : IFilePicker
        {
            public async Task<FileData> PickFile()
            {
                string path = await Phone.Request("file", "any file");
                return path == null ? null : new FileData(path);
            }
        }
    }
}

namespace Plugin.FilePicker.Abstractions
{
    /// <summary>
    /// The device's file picker.
    /// </summary>
    public interface IFilePicker
    {
        /// <summary>
        /// Lets the user pick a file; null when the user cancels.
        /// </summary>
        Task<FileData> PickFile();
    }

    /// <summary>
    /// A picked file: its name and contents.
    /// </summary>
    public class FileData
    {
        internal FileData(string path)
        {
            FileName = Path.GetFileName(path);
            DataArray = File.ReadAllBytes(path);
        }

        public string FileName { get; private set; }

        public byte[] DataArray { get; private set; }
    }
}
