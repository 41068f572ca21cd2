// Stand-in for Plugin.DeviceInfo (the CrossDevice.App / CrossDevice.Device API): the app's version
// and the device's id, model and operating system, read from the phone (PhoneDevice.Phone).
using PhoneDevice;

namespace Plugin.DeviceInfo
{
    /// <summary>
    /// The installed app and the device it runs on.
    /// </summary>
    public static class CrossDevice
    {
        static readonly IApp app = new PhoneApp();
        static readonly IDevice device = new PhoneDeviceInfo();

        public static IApp App
        {
            get { return app; }
        }

        public static IDevice Device
        {
            get { return device; }
        }

        class PhoneApp : IApp
        {
            public string Version
            {
                get { return Phone.AppVersion; }
            }
        }

        class PhoneDeviceInfo : IDevice
        {
            public string DeviceId
            {
                get { return Phone.DeviceId; }
            }

            public string Model
            {
                get { return Phone.DeviceModel; }
            }

            public string OperatingSystem
            {
                get { return Phone.OsName; }
            }

            public string OperatingSystemVersion
            {
                get { return Phone.OsVersion; }
            }
        }
    }

    /// <summary>
    /// The installed app.
    /// </summary>
    public interface IApp
    {
        /// <summary>
        /// The app's version name.
        /// </summary>
        string Version { get; }
    }

    /// <summary>
    /// The device the app runs on.
    /// </summary>
    public interface IDevice
    {
        string DeviceId { get; }

        string Model { get; }

        string OperatingSystem { get; }

        string OperatingSystemVersion { get; }
    }
}
