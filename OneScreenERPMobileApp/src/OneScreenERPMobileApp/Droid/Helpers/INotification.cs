/*
 * Declares one member that returns an Android Notification object.
 */
using Android.App;

namespace OneScreenERPMobileApp.Droid.Helpers
{
    public interface INotification
    {
        Notification ReturnNotif();
    }
}
