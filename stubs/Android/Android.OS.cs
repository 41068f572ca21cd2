// Stands in for Mono.Android's Android.OS (Bundle, Environment, IBinder), Android.Net (Uri),
// Android.Text (InputTypes), Android.Util (ComplexUnitType), the framework's Android.Resource ids,
// and the Android.Gms.Location namespace of Xamarin.GooglePlayServices.Location (imported by 003).
using System;
using System.IO;

namespace Android.OS
{
    /// <summary>
    /// Saved state handed to an activity; a fresh start has none.
    /// </summary>
    public sealed class Bundle : Java.Lang.Object
    {
    }

    /// <summary>
    /// A token for a window, as a view hands it to the input method manager.
    /// </summary>
    public interface IBinder
    {
    }

    /// <summary>
    /// The device's storage folders; external storage is a folder in the phone's data folder.
    /// </summary>
    public static class Environment
    {
        public static Java.IO.File ExternalStorageDirectory
        {
            get
            {
                var folder = Path.Combine(PhoneDevice.Phone.DataFolder, "sdcard");
                Directory.CreateDirectory(folder);
                return new Java.IO.File(folder);
            }
        }
    }
}

namespace Android.Net
{
    /// <summary>
    /// An address, kept as the text it was parsed from.
    /// </summary>
    public sealed class Uri : Java.Lang.Object
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
        }

        public static Uri Parse(string uriString)
        {
            return new Uri(uriString);
        }

        public override string ToString()
        {
            return text;
        }
    }
}

namespace Android.Text
{
    /// <summary>
    /// Kinds of text an input field takes.
    /// </summary>
    [Flags]
    public enum InputTypes
    {
        Null = 0,
        ClassText = 1,
        TextFlagNoSuggestions = 524288
    }
}

namespace Android.Util
{
    /// <summary>
    /// Units of a dimension.
    /// </summary>
    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1,
        Sp = 2
    }
}

namespace Android
{
    /// <summary>
    /// The framework's own resource ids.
    /// </summary>
    public static class Resource
    {
        /// <summary>
        /// The framework's layouts.
        /// </summary>
        public static class Layout
        {
            public const int SimpleSpinnerDropDownItem = 17367049;
        }
    }
}

namespace Android.Gms.Location
{
    /// <summary>
    /// Google Play location services; 003 only imports this namespace.
    /// </summary>
    public static class LocationServices
    {
    }
}
