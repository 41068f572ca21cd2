using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using DalroVo;
using DalroVo.Services;
using Xamarin.Forms.Platform.Android;

namespace OneScreenERPMobileApp.Droid
{
    /// <summary>
    /// The app's start: Android creates this activity when the app is launched.
    /// </summary>
    [Activity(Label = "OneScreen ERP", MainLauncher = true, LaunchMode = LaunchMode.SingleTop)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            LoadApplication(new App());
        }

        /// <summary>
        /// A tapped push notification brings the running activity its page and target as extras.
        /// </summary>
        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            global::Xamarin.Forms.DependencyService.Get<IPushNotificationService>().OpenNotification(intent.GetStringExtra("PageUrl"), intent.GetStringExtra("Target"));
        }
    }
}
