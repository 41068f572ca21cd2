/*
 * Keeps a push notification token in memory and passes requests to open a notification to
 * PushNotificationManager, first storing the page address and target and then evaluating them.
 */
using OneScreenERPMobileApp.Droid;
using DalroVo.Business;
using DalroVo.Services;

[assembly: Xamarin.Forms.Dependency(typeof(OneScreenERPMobileApp.Droid.Services.PushNotificationService))]
namespace OneScreenERPMobileApp.Droid.Services
{
    public class PushNotificationService : IPushNotificationService
    {
        public string Token { get; set; }

        public PushNotificationService()
        {
        }

        public string GetToken()
        {
            return this.Token;
        }

        public void SetToken(string token)
        {
            this.Token = token;
        }

        /// <summary>
        /// Init has no body, so the token stays null until SetToken or the public setter assigns
        /// it.
        /// </summary>
        public void Init()
        {
        }

        public void OpenNotification(string PageUrl, string Target)
        {
            PushNotificationManager.SetPushNotificationParams(PageUrl, Target);
            PushNotificationManager.EvaulatePushNotificationParams();
        }
    }
}
