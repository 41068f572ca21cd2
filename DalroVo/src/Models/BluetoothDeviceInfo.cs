/*
 * Holds the name and MAC address of one Bluetooth device.
 */
namespace DalroVo.Models
{
    public class BluetoothDeviceInfo
    {
        public string DeviceName { get; set; }
        public string MacAddress { get; set; }
    }
}
