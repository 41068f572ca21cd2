using DalroVo.Services;
using Firebase.Messaging;

namespace OneScreenERPMobileApp.Droid.Services
{
    /// <summary>
    /// Receives the device's token from the push service and hands it to PushNotificationService.
    /// </summary>
    public class PushMessagingService : FirebaseMessagingService
    {
        public override void OnNewToken(string token)
        {
            Xamarin.Forms.DependencyService.Get<IPushNotificationService>().SetToken(token);
        }
    }
}
