// Stands in for Mono.Android's Android.App: Activity (the context the phone starts), Application's
// context, Dialog, Notification and the [Activity] attribute.
using System;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;

namespace Android.App
{
    /// <summary>
    /// Declares an activity; the one with MainLauncher is started when the app is launched.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public bool MainLauncher { get; set; }

        public LaunchMode LaunchMode { get; set; }
    }

    /// <summary>
    /// The app as a whole; its context is the activity that was started.
    /// </summary>
    public static class Application
    {
        public static Context Context { get; internal set; }
    }

    /// <summary>
    /// A screen of the app. Creating one makes its assembly the installed app and it the
    /// application's context; the phone then calls OnCreate.
    /// </summary>
    public class Activity : Context
    {
        private readonly PackageManager packageManager = new PackageManager();
        private readonly Resources resources = new Resources();
        private readonly InputMethodManager inputMethods = new InputMethodManager();
        private View focus;

        public Activity()
        {
            AppPackage.Assembly = GetType().Assembly;
            Application.Context = this;
        }

        /// <summary>
        /// The focused view of the window: the window's content, since the phone draws no views.
        /// </summary>
        public virtual View CurrentFocus => focus ??= new View(this);

        public override PackageManager PackageManager => packageManager;

        public override string PackageName => AppPackage.PackageName;

        public override Resources Resources => resources;

        public override Java.Lang.Object GetSystemService(string name)
        {
            return name == InputMethodService ? inputMethods : null;
        }

        /// <summary>
        /// Viewing an address opens it outside the app; nothing else has an activity here.
        /// </summary>
        public override void StartActivity(Intent intent)
        {
            if (intent.Action != Intent.ActionView || intent.Data == null)
            {
                throw new InvalidOperationException("No activity handles " + intent.Action + ".");
            }
            PhoneDevice.Phone.Report("opened", intent.Data.ToString());
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        /// <summary>
        /// A single-top activity that is running gets a new intent here (a tapped notification).
        /// </summary>
        protected virtual void OnNewIntent(Intent intent)
        {
        }
    }

    /// <summary>
    /// A small window over the activity, showing an inflated layout.
    /// </summary>
    public class Dialog : Java.Lang.Object
    {
        private readonly Context context;

        public Dialog(Context context)
        {
            this.context = context;
        }

        /// <summary>
        /// The dialog on the phone's screen, if one is showing.
        /// </summary>
        public static Dialog Current { get; private set; }

        /// <summary>
        /// The views the dialog shows.
        /// </summary>
        public View ContentView { get; private set; }

        public bool IsShowing { get; private set; }

        public virtual void SetContentView(int layoutResID)
        {
            ContentView = LayoutInflater.From(context).Inflate(layoutResID, null);
        }

        public virtual View FindViewById(int id)
        {
            return ContentView?.FindViewById(id);
        }

        public virtual void Show()
        {
            IsShowing = true;
            Current = this;
        }

        public virtual void Dismiss()
        {
            IsShowing = false;
            if (Current == this)
            {
                Current = null;
            }
        }
    }

    /// <summary>
    /// A notification to show in the status bar.
    /// </summary>
    public class Notification : Java.Lang.Object
    {
    }
}
