// Stand-in for Xamarin.Essentials.Permissions: a permission request is a "permission" request to
// the phone with the permission's name (e.g. "LocationAlways"), answered "Granted" or "Denied".
using System;
using System.Threading.Tasks;
using PhoneDevice;

namespace Xamarin.Essentials
{
    /// <summary>
    /// Asks the user for device permissions.
    /// </summary>
    public static class Permissions
    {
        /// <summary>
        /// Asks for the permission TPermission names; Unknown when the phone gives no known answer.
        /// The phone keeps a granted one.
        /// </summary>
        public static async Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new()
        {
            string answer = await Phone.Request("permission", typeof(TPermission).Name);
            PermissionStatus status;
            if (answer != null && Enum.TryParse(answer.Trim(), true, out status) && Enum.IsDefined(typeof(PermissionStatus), status))
            {
                if (status == PermissionStatus.Granted)
                {
                    Phone.Granted.Add(typeof(TPermission).Name);
                }
                return status;
            }
            return PermissionStatus.Unknown;
        }

        /// <summary>
        /// A permission; its class name is what the phone is asked.
        /// </summary>
        public abstract class BasePermission
        {
        }

        /// <summary>
        /// The device location, also while the app is in the background.
        /// </summary>
        public class LocationAlways : BasePermission
        {
        }
    }

    /// <summary>
    /// The answer to a permission request.
    /// </summary>
    public enum PermissionStatus
    {
        Unknown,
        Denied,
        Granted
    }
}
