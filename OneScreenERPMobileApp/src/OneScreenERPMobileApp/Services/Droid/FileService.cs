/*
 * Registered through the Xamarin.Forms DependencyService; returns a folder path under the external
 * storage root and creates the folder first if it does not exist.
 */
using System.IO;
using Android.OS;
using DalroVo.Services;
using Xamarin.Forms;

[assembly: Dependency(typeof(OneScreenERPMobileApp.Services.Droid.FileService))]
namespace OneScreenERPMobileApp.Services.Droid
{
    public class FileService : IFileService
    {
        public string GetStorageFolderPath(string FolderName)
        {

            // FolderName is combined with the root, so a nested name such as "a/b" is created with
            // all its parent folders.
            var DowloandFolder = Path.Combine(Environment.ExternalStorageDirectory.AbsolutePath, FolderName);
            if (!Directory.Exists(DowloandFolder))
            {
                Directory.CreateDirectory(DowloandFolder);
            }
            return DowloandFolder;
        }

        public void OpenFile(string path)
        {
         
        }
    }
}
