/*
 * Fetches raw print content for a buffer GUID from the server and sends it to a Bluetooth printer.
 * The page is marked busy first, and then the base64 content in the response is decoded. When the
 * response names no printer, the device is looked up by its address through the platform printer
 * service, made current and given the bytes. Any exception thrown while decoding or printing is
 * shown to the user in an alert.
 */
using DalroVo.Models;
using DalroVo.Services;
using DalroVo.ViewModels;
using BrimeVex.SolvaNor.BusinessEntities.Response.Service;
using System;
using Xamarin.Forms;
using BrimeVex.SolvaNor.BusinessEntities.Request.Service;

namespace DalroVo.Business
{
    public class BluetoothPrinterManager
    {
        public static async void RawPrint(string CoreBufferParameterGUID, ContentPage cp)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                cp.IsBusy = true;
            });
            var request = new RawPrintContentRequest();
            request.CoreBufferParameterGUID = CoreBufferParameterGUID;
            // When the response is null, nothing below runs.
            var response = await RequestManager.SendRequest<RawPrintContentResponse>(cp, "/mobile-get-raw-print-content", request);
            if (response != null)
            {
                try
                {
                    byte[] rawContent = Convert.FromBase64String(response.RawContent);
                    if (string.IsNullOrEmpty(response.PrinterName))
                    {
                        var service = DependencyService.Get<IBluetoothPrinterService>();
                        if (service != null)
                        {
                            var device = service.GetDeviceByAddress(response.PrinterAddress);
                            if (device != null)
                            {
                                // The device is made current by its name before printing, so the
                                // bytes go to the device found for the address.
                                service.SetCurrentDevice(device.DeviceName);
                                service.PrintByteContent(rawContent);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    await cp.DisplayAlert("Error", ex.Message, "OK");
                }
                cp.IsBusy = false;
            }
        }
    }
}
