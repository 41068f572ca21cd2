// Stands in for Xamarin.Firebase.Messaging's FirebaseMessagingService: the push service hands the
// app's service the device's token when the app starts (the phone calls OnNewToken).
namespace Firebase.Messaging
{
    /// <summary>
    /// The app's receiver of push service events.
    /// </summary>
    public abstract class FirebaseMessagingService : Java.Lang.Object
    {
        /// <summary>
        /// The push service gives the device's token.
        /// </summary>
        public virtual void OnNewToken(string token)
        {
        }
    }
}
