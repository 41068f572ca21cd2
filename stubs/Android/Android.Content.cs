// Stands in for Mono.Android's Android.Content (Context, Intent), Android.Content.PM (LaunchMode,
// PackageManager reading 003's AndroidManifest.xml) and Android.Content.Res (Resources, ids from
// the app's Resource class).
using System;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
    /// <summary>
    /// Access to the app's package, resources and the system's services.
    /// </summary>
    public abstract class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";

        public abstract PackageManager PackageManager { get; }

        public abstract string PackageName { get; }

        public abstract Resources Resources { get; }

        public abstract Java.Lang.Object GetSystemService(string name);

        public abstract void StartActivity(Intent intent);
    }

    /// <summary>
    /// A request to do something, such as viewing an address, with extras (a tapped notification's).
    /// </summary>
    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";

        private readonly System.Collections.Generic.Dictionary<string, string> extras = new System.Collections.Generic.Dictionary<string, string>();

        public Intent()
        {
        }

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        public string Action { get; }

        public Android.Net.Uri Data { get; }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name)
        {
            return extras.TryGetValue(name, out var value) ? value : null;
        }
    }
}

namespace Android.Content.PM
{
    /// <summary>
    /// How an activity is started; a single-top activity gets later intents through OnNewIntent.
    /// </summary>
    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1
    }

    /// <summary>
    /// What to include in a package's information.
    /// </summary>
    [Flags]
    public enum PackageInfoFlags
    {
        None = 0
    }

    /// <summary>
    /// An installed package's information, as its manifest gives it.
    /// </summary>
    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }

        public string VersionName { get; internal set; }

        public int VersionCode { get; internal set; }
    }

    /// <summary>
    /// Answers for the installed app from its AndroidManifest.xml.
    /// </summary>
    public class PackageManager : Java.Lang.Object
    {
        internal PackageManager()
        {
        }

        public virtual PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var manifest = AppPackage.Manifest;
            if (packageName != (string)manifest.Attribute("package"))
            {
                throw new InvalidOperationException("Package " + packageName + " is not installed.");
            }
            return new PackageInfo
            {
                PackageName = packageName,
                VersionName = (string)manifest.Attribute(AppPackage.AndroidNs + "versionName"),
                VersionCode = (int?)manifest.Attribute(AppPackage.AndroidNs + "versionCode") ?? 0
            };
        }
    }
}

namespace Android.Content.Res
{
    /// <summary>
    /// The app's resources, found by the ids of its Resource class.
    /// </summary>
    public class Resources : Java.Lang.Object
    {
        internal Resources()
        {
        }

        /// <summary>
        /// The id of a resource by name and type ("drawable", "layout", "id"); 0 if there is none.
        /// </summary>
        public virtual int GetIdentifier(string name, string defType, string defPackage)
        {
            if (defPackage != AppPackage.PackageName || string.IsNullOrEmpty(name))
            {
                return 0;
            }
            return AppPackage.GetId(defType, name);
        }
    }
}
