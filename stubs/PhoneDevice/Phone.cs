// Stand-in plumbing, not part of the app: the one place where the stand-ins for the plug-ins,
// Xamarin.Essentials and Android ask the phone (stubs/Phone) for what a device gives, and tell it
// what a device shows or does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace PhoneDevice
{
    /// <summary>
    /// What the stand-ins ask of the phone and tell it. The phone sets Ask, Tell and DataFolder.
    /// </summary>
    public static class Phone
    {
        /// <summary>
        /// The phone's data folder: an install's secure storage and downloads.
        /// </summary>
        public static string DataFolder = Path.Combine(Path.GetTempPath(), "phone-data");

        /// <summary>
        /// The installed app's version name (the phone may set it from the manifest's versionName).
        /// </summary>
        public static string AppVersion = "1.0";

        /// <summary>
        /// The device facts a device-info call reads: its id, model, and operating system and version.
        /// </summary>
        public static string DeviceId = "a1b2c3d4e5f60718";
        public static string DeviceModel = "Console Phone";
        public static string OsName = "Android";
        public static string OsVersion = "13";

        /// <summary>
        /// The permissions the user has granted the app (e.g. "LocationAlways"); a new start of the
        /// phone has none.
        /// </summary>
        public static readonly HashSet<string> Granted = new HashSet<string>();

        /// <summary>
        /// Answers a device request ("photo", "file", "scan", "location", "permission") with its
        /// detail; the answer is null when the user cancels.
        /// </summary>
        public static Func<string, string, Task<string>> Ask;

        /// <summary>
        /// Takes what the device shows or does ("opened", "toast", "sound", "printed", "keyboard").
        /// </summary>
        public static Action<string, string> Tell;

        public static Task<string> Request(string kind, string detail)
        {
            if (Ask == null)
            {
                throw new InvalidOperationException("No phone answers " + kind + " requests.");
            }
            return Ask(kind, detail);
        }

        public static void Report(string kind, string detail)
        {
            Tell?.Invoke(kind, detail);
        }
    }
}
