// Stands in for Mono.Android's Android.Bluetooth: the adapter's paired devices are printer
// stand-ins; a socket to one keeps the bytes written to it, and closing it prints them: the
// printer keeps them and the phone is told ("printed").
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Java.Util;

namespace Android.Bluetooth
{
    /// <summary>
    /// The phone's Bluetooth radio.
    /// </summary>
    public sealed class BluetoothAdapter : Java.Lang.Object
    {
        private BluetoothAdapter()
        {
        }

        public static BluetoothAdapter DefaultAdapter { get; } = new BluetoothAdapter();

        /// <summary>
        /// The paired devices: one printer to start with; the phone may pair more.
        /// </summary>
        public ICollection<BluetoothDevice> BondedDevices { get; } = new List<BluetoothDevice>
        {
            new BluetoothDevice("BT Printer", "00:11:22:33:44:55")
        };
    }

    /// <summary>
    /// A paired Bluetooth printer.
    /// </summary>
    public sealed class BluetoothDevice : Java.Lang.Object
    {
        public BluetoothDevice(string name, string address)
        {
            Name = name;
            Address = address;
        }

        public string Name { get; }

        public string Address { get; }

        /// <summary>
        /// What the printer was sent, one entry for each connection.
        /// </summary>
        public IList<byte[]> Printed { get; } = new List<byte[]>();

        public BluetoothSocket CreateRfcommSocketToServiceRecord(UUID uuid)
        {
            return new BluetoothSocket(this);
        }
    }

    /// <summary>
    /// A connection to a device.
    /// </summary>
    public sealed class BluetoothSocket : Java.Lang.Object
    {
        private readonly BluetoothDevice device;
        private MemoryStream output;

        internal BluetoothSocket(BluetoothDevice device)
        {
            this.device = device;
        }

        public bool IsConnected => output != null;

        public Stream OutputStream => output ?? throw new IOException("The socket is not connected.");

        public Task ConnectAsync()
        {
            output ??= new MemoryStream();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Ends the connection; what was written is printed.
        /// </summary>
        public void Close()
        {
            if (output == null)
            {
                return;
            }
            var bytes = output.ToArray();
            output = null;
            lock (device.Printed)
            {
                device.Printed.Add(bytes);
            }
            var text = new string(Encoding.UTF8.GetString(bytes).Where(c => c == '\n' || !char.IsControl(c)).ToArray());
            PhoneDevice.Phone.Report("printed", device.Name + ": " + text.TrimEnd());
        }

        protected override void Dispose(bool disposing)
        {
            Close();
        }
    }
}
