/*
 * Describes a Bluetooth printer service: finding devices by address or in the available list,
 * picking the current printer by name, and sending it raw bytes, text or a QR code.
 */
using DalroVo.Models;
using System.Collections.Generic;

namespace DalroVo.Services
{
    public interface IBluetoothPrinterService
    {
        BluetoothDeviceInfo GetDeviceByAddress(string address);

        BluetoothDeviceInfo GetCurrentDevice();

        List<BluetoothDeviceInfo> GetAvailableDevices();

        bool SetCurrentDevice(string printerName);

        void PrintByteContent(byte[] content);
        void PrintText(string content);
        void PrintQR(string content);
    }
}
