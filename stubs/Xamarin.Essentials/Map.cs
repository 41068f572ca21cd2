// Stand-in for Xamarin.Essentials.Map: opening the maps app at a location. The phone is told
// ("opened") the coordinates and the navigation mode.
using System.Globalization;
using System.Threading.Tasks;
using PhoneDevice;

namespace Xamarin.Essentials
{
    /// <summary>
    /// The device's maps app.
    /// </summary>
    public static class Map
    {
        /// <summary>
        /// Opens the maps app at location, navigating there when options ask for it.
        /// </summary>
        public static Task OpenAsync(Location location, MapLaunchOptions options)
        {
            NavigationMode mode = options == null ? NavigationMode.None : options.NavigationMode;
            Phone.Report("opened", string.Format(CultureInfo.InvariantCulture, "map {0} {1} navigation {2}", location.Latitude, location.Longitude, mode));
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// How the maps app is opened.
    /// </summary>
    public class MapLaunchOptions
    {
        public NavigationMode NavigationMode { get; set; }
    }

    /// <summary>
    /// How the maps app navigates to the location; None shows it only.
    /// </summary>
    public enum NavigationMode
    {
        None,
        Driving
    }
}
