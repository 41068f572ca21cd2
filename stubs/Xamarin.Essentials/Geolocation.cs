// Stand-in for Xamarin.Essentials.Geolocation and Location: the device position, asked of the
// phone as a "location" request answered with "lat lon" (null when it has no position).
using System;
using System.Globalization;
using System.Threading.Tasks;
using PhoneDevice;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The device's location service.
    /// </summary>
    public static class Geolocation
    {
        /// <summary>
        /// The current location, or null when the phone has none.
        /// </summary>
        public static async Task<Location> GetLocationAsync(GeolocationRequest request)
        {
            string text = await Phone.Request("location", "accuracy " + request.Accuracy);
            if (text == null)
            {
                return null;
            }
            string[] parts = text.Split(new[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length < 2)
            {
                throw new FormatException("A location is \"lat lon\", not \"" + text + "\".");
            }
            return new Location(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// What a location request wants.
    /// </summary>
    public class GeolocationRequest
    {
        public GeolocationRequest(GeolocationAccuracy accuracy)
        {
            Accuracy = accuracy;
        }

        public GeolocationAccuracy Accuracy { get; private set; }
    }

    /// <summary>
    /// How accurate a location is to be.
    /// </summary>
    public enum GeolocationAccuracy
    {
        High
    }

    /// <summary>
    /// A position in degrees.
    /// </summary>
    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; private set; }

        public double Longitude { get; private set; }
    }
}
