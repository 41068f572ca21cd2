// Stand-in for Xamarin.Essentials.DeviceInfo: the device model, read from the phone
// (PhoneDevice.Phone.DeviceModel).
using PhoneDevice;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Facts about the device.
    /// </summary>
    public static class DeviceInfo
    {
        public static string Model
        {
            get { return Phone.DeviceModel; }
        }
    }
}
