/*
 * Sends print data to a Bluetooth printer over an RFCOMM socket, opening and closing a new
 * connection on every call. When type is "qr", the content is wrapped in printer commands that
 * centre it, then store and print it as a QR code symbol. Any other type sends the bytes
 * unchanged.
 */
using Android.Bluetooth;
using Java.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace OneScreenERPMobileApp.Droid.Helpers
{
    public class BluetoothPrinterHelper
    {
        public async Task Print(string type, byte[] content, BluetoothDevice device)
        {
            try
            {
                using (BluetoothSocket socket = device.CreateRfcommSocketToServiceRecord(UUID.FromString("00001101-0000-1000-8000-00805f9b34fb")))
                {
                    await socket.ConnectAsync();
                    if (type == "qr")
                    {
                        // ESC a 1 selects centre alignment for the QR code that follows.
                        await socket.OutputStream.WriteAsync(new byte[] { 27, 97, 1 }, 0, 3);

                        // The store command's two-byte little-endian length counts the content
                        // plus the three bytes '1', 'P', '0' that follow pL and pH. For example,
                        // 300 bytes of content gives 303, so pL is 47 and pH is 1.
                        int storeLen = content.Length + 3;
                        byte store_pL = (byte)(storeLen % 256);
                        byte store_pH = (byte)(storeLen / 256);

                        var list = new List<byte>();

                        list.AddRange(new byte[] { 29, (byte)'(', (byte)'k', 4, 0, (byte)'1', (byte)'A', 50, 0 }); //模块类型
                        list.AddRange(new byte[] { 29, (byte)'(', (byte)'k', 3, 0, (byte)'1', (byte)'C', 8 }); //点大小
                        list.AddRange(new byte[] { 29, (byte)'(', (byte)'k', 3, 0, (byte)'1', (byte)'E', (byte)'0' }); //纠错等级7%

                        list.AddRange(new byte[] { 29, (byte)'(', (byte)'k', store_pL, store_pH, (byte)'1', (byte)'P', (byte)'0' }); //存储数据
                        list.AddRange(content); //内容

                        list.AddRange(new byte[] { 29, (byte)'(', (byte)'k', 3, 0, (byte)'1', (byte)'Q', (byte)'0' }); //打印二维码

                        await socket.OutputStream.WriteAsync(list.ToArray(), 0, list.Count);
                    }
                    else
                    {
                        // The content is followed by a single line feed byte, which is written
                        // synchronously after the async write.
                        await socket.OutputStream.WriteAsync(content, 0, content.Length);
                        socket.OutputStream.WriteByte(0x0A);
                    }

                    socket.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
