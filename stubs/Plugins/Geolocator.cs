// Stand-in for Plugin.Geolocator (Xam.Plugin.Geolocator): the device position, asked of the phone
// as a "location" request answered with "lat lon"; without the location permission it throws, as
// the plug-in does, instead of giving the position.
using System;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;
using PhoneDevice;

namespace Plugin.Geolocator
{
    /// <summary>
    /// Gives the one geolocator of the device.
    /// </summary>
    public static class CrossGeolocator
    {
        static readonly IGeolocator current = new PhoneGeolocator();

        public static IGeolocator Current
        {
            get { return current; }
        }

        class PhoneGeolocator : IGeolocator
        {
            public double DesiredAccuracy { get; set; } = 100;

            // The phone always has a position source: its "location" command.
            public bool IsGeolocationAvailable
            {
                get { return true; }
            }

            public bool IsGeolocationEnabled
            {
                get { return true; }
            }

            public async Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false)
            {
                Task<string> answer = Phone.Request("location", "accuracy " + DesiredAccuracy.ToString(CultureInfo.InvariantCulture) + " m");
                if (timeout.HasValue)
                {
                    CancellationToken cancel = token ?? CancellationToken.None;
                    Task first = await Task.WhenAny(answer, Task.Delay(timeout.Value, cancel));
                    if (first != answer)
                    {
                        throw new TaskCanceledException("No position within " + timeout.Value + ".");
                    }
                }
                string text = await answer;
                if (!Phone.Granted.Contains("LocationAlways"))
                {
                    throw new UnauthorizedAccessException("A geolocation error occurred: Unauthorized");
                }
                if (text == null)
                {
                    return null;
                }
                string[] parts = text.Split(new[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 2)
                {
                    throw new FormatException("A location is \"lat lon\", not \"" + text + "\".");
                }
                return new Position
                {
                    Latitude = double.Parse(parts[0], CultureInfo.InvariantCulture),
                    Longitude = double.Parse(parts[1], CultureInfo.InvariantCulture)
                };
            }
        }
    }
}

namespace Plugin.Geolocator.Abstractions
{
    /// <summary>
    /// The device's geolocator.
    /// </summary>
    public interface IGeolocator
    {
        /// <summary>
        /// The wanted accuracy in metres.
        /// </summary>
        double DesiredAccuracy { get; set; }

        bool IsGeolocationAvailable { get; }

        bool IsGeolocationEnabled { get; }

        /// <summary>
        /// The current position; throws TaskCanceledException when none comes within the timeout,
        /// UnauthorizedAccessException without the location permission.
        /// </summary>
        Task<Position> GetPositionAsync(TimeSpan? timeout = null, CancellationToken? token = null, bool includeHeading = false);
    }

    /// <summary>
    /// A position in degrees.
    /// </summary>
    public class Position
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
