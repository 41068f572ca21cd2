/*
 * Polls the device position in a background loop and broadcasts each fix through MessagingCenter.
 * Each pass waits two seconds, then asks Xamarin.Essentials Geolocation for a high-accuracy
 * location. A fix is sent as a LocationMessage under "Location" on the main thread; a null fix
 * sends nothing. Any exception inside a pass becomes a LocationErrorMessage under "LocationError",
 * and the loop carries on.
 */
using DalroVo.Messages;
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace DalroVo.Services
{
    public class Location
    {
        private readonly bool stopping;

        public Location()
        {
        }

        public async Task Run(CancellationToken token)
        {
            await Task.Run(async () =>
            {
                while (!stopping)
                {
                    // This check sits at the top of each pass and outside the try, so cancelling
                    // ends Run with an OperationCanceledException instead of a LocationError
                    // message. Task.Delay and the location call do not take the token, so a whole
                    // pass may run before cancellation is noticed.
                    token.ThrowIfCancellationRequested();

                    try
                    {
                        await Task.Delay(2000);
                        var position = await Geolocation.GetLocationAsync(new GeolocationRequest(GeolocationAccuracy.High));
                        if (position != null)
                        {
                            var message = new LocationMessage
                            {
                                Latitude = position.Latitude,
                                Longitude = position.Longitude
                            };
                            // MessagingCenter subscribers are reached on the UI thread, not on the
                            // pool thread that runs this loop.
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                MessagingCenter.Send(message, "Location");
                            });
                        }
                    }
                    catch (Exception)
                    {
                        Device.BeginInvokeOnMainThread(() =>
                        {
                            MessagingCenter.Send(new LocationErrorMessage(), "LocationError");
                        });
                    }
                }
            }, token);
        }
    }
}
