using Android.App;
using Android.OS;
using DalroVo;
using Xamarin.Forms.Platform.Android;

namespace OneScreenERPMobileApp.Droid
{
    /// <summary>
    /// The app's start: Android creates this activity when the app is launched.
    /// </summary>
    [Activity(Label = "OneScreen ERP", MainLauncher = true)]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            LoadApplication(new App());
        }
    }
}
