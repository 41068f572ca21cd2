/*
 * Sends raw bytes, UTF-8 text or QR content to a paired Bluetooth printer, and reports paired
 * devices as BluetoothDeviceInfo. SetCurrentDevice must succeed before any print call, or Print
 * throws. Each print blocks the caller until BluetoothPrinterHelper finishes. Device lists reread
 * the default adapter's bonded devices on every call; only the chosen device is kept between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Android.Bluetooth;
using DalroVo.Models;
using DalroVo.Services;
using OneScreenERPMobileApp.Droid.Helpers;

[assembly: Xamarin.Forms.Dependency(typeof(OneScreenERPMobileApp.Droid.Services.BluetoothPrinterService))]
namespace OneScreenERPMobileApp.Droid.Services
{
    /// <summary>
    /// Prints on a paired Bluetooth printer through BluetoothPrinterHelper. Devices are the
    /// adapter's paired ones; the print methods send to the device chosen by SetCurrentDevice and
    /// wait until it has the content.
    /// </summary>
    public class BluetoothPrinterService : IBluetoothPrinterService
    {
        private BluetoothDevice currentDevice;

        public BluetoothDeviceInfo GetDeviceByAddress(string address)
        {
            // The address match ignores case; with no match, ToInfo turns the missing device into
            // null.
            return ToInfo(PairedDevices().FirstOrDefault(d => string.Equals(d.Address, address, StringComparison.OrdinalIgnoreCase)));
        }

        public BluetoothDeviceInfo GetCurrentDevice()
        {
            return ToInfo(currentDevice);
        }

        public List<BluetoothDeviceInfo> GetAvailableDevices()
        {
            return PairedDevices().Select(ToInfo).ToList();
        }

        public bool SetCurrentDevice(string printerName)
        {
            // The name match is exact and case-sensitive, and the first paired device with that
            // name wins; a miss also clears any earlier choice.
            currentDevice = PairedDevices().FirstOrDefault(d => d.Name == printerName);
            return currentDevice != null;
        }

        public void PrintByteContent(byte[] content)
        {
            Print(null, content);
        }

        public void PrintText(string content)
        {
            Print(null, Encoding.UTF8.GetBytes(content));
        }

        public void PrintQR(string content)
        {
            // PrintQR alone passes a type, "qr"; the other print methods pass null.
            Print("qr", Encoding.UTF8.GetBytes(content));
        }

        private void Print(string type, byte[] content)
        {
            if (currentDevice == null)
            {
                throw new InvalidOperationException("No printer is selected.");
            }
            // The lambda captures this local copy, so the running print stays on this device even
            // if SetCurrentDevice changes the field meanwhile.
            var device = currentDevice;
            // Run away from the main thread, so that waiting here does not block the helper's
            // continuations.
            Task.Run(() => new BluetoothPrinterHelper().Print(type, content, device)).GetAwaiter().GetResult();
        }

        private static IEnumerable<BluetoothDevice> PairedDevices()
        {
            // When DefaultAdapter or its BondedDevices is null, callers get an empty sequence
            // rather than null.
            return BluetoothAdapter.DefaultAdapter?.BondedDevices ?? Enumerable.Empty<BluetoothDevice>();
        }

        private static BluetoothDeviceInfo ToInfo(BluetoothDevice device)
        {
            return device == null ? null : new BluetoothDeviceInfo { DeviceName = device.Name, MacAddress = device.Address };
        }
    }
}
