/*
 * Response for a mobile app splash notification, wrapping its data: icon, title, text, action
 * button text, CSS class, sound with a loop flag, and a page link. NotificationData is not created
 * by default and is null until assigned.
 */
using CYSANOR.PortableCore.ResponseEntities;

namespace BrimeVex.SolvaNor.BusinessEntities.Response
{
    public class OSMobileAppSplashNotificationResponse : ResponseEntityBase
    {
        public OSMobileAppSplashNotificationData NotificationData { get; set; }
    }

    public class OSMobileAppSplashNotificationData
    {
        public string SplashScreenIcon { get; set; }
        public string SplashScreenTitle { get; set; }
        public string SplashScreenText { get; set; }
        public string SplashScreenActionButtonText { get; set; }
        public string SplashScreenClass { get; set; }
        public string SplashScreenSound { get; set; }
        public bool SplashScreenSoundLoop { get; set; }
        public string PageLink { get; set; }
    }
}
