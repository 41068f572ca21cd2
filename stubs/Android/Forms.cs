// Stands in for Xamarin.Forms.Platform.Android's start: Forms.Init (the platform services on the
// main thread's SynchronizationContext, the device info, the system resources, and the loaded
// assemblies' [ExportRenderer] and [Dependency] registrations), Forms.Context,
// FormsAppCompatActivity.LoadApplication and ExportRendererAttribute.
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    /// <summary>
    /// Registers a renderer for a type of element.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }

    /// <summary>
    /// Starts Xamarin.Forms on Android.
    /// </summary>
    public static class Forms
    {
        /// <summary>
        /// The context (the activity) that Init was given.
        /// </summary>
        public static Context Context { get; private set; }

        /// <summary>
        /// Sets the platform services (main thread: the SynchronizationContext current now),
        /// the device info and the system resources, and registers the loaded assemblies'
        /// renderers and dependencies.
        /// </summary>
        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            Device.PlatformServices = new AndroidPlatformServices(SynchronizationContext.Current);
            Device.Info = new AndroidDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
        }
    }

    /// <summary>
    /// The phone's screen: 1080 by 1920 pixels at three pixels to the unit.
    /// </summary>
    internal sealed class AndroidDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);

        public override Size ScaledScreenSize => new Size(360, 640);

        public override double ScalingFactor => 3;
    }

    /// <summary>
    /// The resources every app has; Android's are none that the app uses.
    /// </summary>
    internal sealed class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }

    /// <summary>
    /// Xamarin.Forms' platform services: main-thread work is posted to the main thread's
    /// SynchronizationContext (run at once if there is none).
    /// </summary>
    internal sealed class AndroidPlatformServices : IPlatformServices
    {
        private static readonly HttpClient Http = new HttpClient();
        private readonly SynchronizationContext mainThread;

        public AndroidPlatformServices(SynchronizationContext mainThread)
        {
            this.mainThread = mainThread;
        }

        public bool IsInvokeRequired => mainThread != null && SynchronizationContext.Current != mainThread;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action)
        {
            if (mainThread == null)
            {
                action();
            }
            else
            {
                mainThread.Post(_ => action(), null);
            }
        }

        /// <summary>
        /// Runs callback on the main thread after each interval until it returns false.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => BeginInvokeOnMainThread(() =>
            {
                if (callback())
                {
                    timer.Change(interval, Timeout.InfiniteTimeSpan);
                }
                else
                {
                    timer.Dispose();
                }
            }), null, interval, Timeout.InfiniteTimeSpan);
        }

        public Ticker CreateTicker()
        {
            return new AndroidTicker(this);
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(input)));
        }

        public string GetMD5Hash(string input)
        {
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro:
                    return 10;
                case NamedSize.Medium:
                    return 17;
                case NamedSize.Large:
                    return 22;
                case NamedSize.Caption:
                    return 12;
                case NamedSize.Title:
                    return 24;
                case NamedSize.Header:
                    return 96;
                case NamedSize.Subtitle:
                case NamedSize.Body:
                    return 16;
                default:
                    return 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            return Http.GetStreamAsync(uri, cancellationToken);
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            return new IsolatedStorage(Path.Combine(PhoneDevice.Phone.DataFolder, "isolated"));
        }

        /// <summary>
        /// An address opened from the app goes outside it.
        /// </summary>
        public void OpenUriAction(Uri uri)
        {
            PhoneDevice.Phone.Report("opened", uri.ToString());
        }

        public void QuitApplication()
        {
        }

        /// <summary>
        /// Nothing is laid out natively on the phone, so every view asks for a line's size.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(new Size(Math.Min(widthConstraint, 100), 40));
        }
    }

    /// <summary>
    /// Animation frames every 16 ms, on the main thread.
    /// </summary>
    internal sealed class AndroidTicker : Ticker
    {
        private readonly AndroidPlatformServices services;
        private Timer timer;

        public AndroidTicker(AndroidPlatformServices services)
        {
            this.services = services;
        }

        protected override void EnableTimer()
        {
            timer ??= new Timer(_ => services.BeginInvokeOnMainThread(() => SendSignals()), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }

    /// <summary>
    /// The app's own files, in a folder.
    /// </summary>
    internal sealed class IsolatedStorage : IIsolatedStorageFile
    {
        private readonly string folder;

        public IsolatedStorage(string folder)
        {
            this.folder = folder;
            Directory.CreateDirectory(folder);
        }

        public Task CreateDirectoryAsync(string path)
        {
            Directory.CreateDirectory(Path.Combine(folder, path));
            return Task.CompletedTask;
        }

        public Task<bool> GetDirectoryExistsAsync(string path)
        {
            return Task.FromResult(Directory.Exists(Path.Combine(folder, path)));
        }

        public Task<bool> GetFileExistsAsync(string path)
        {
            return Task.FromResult(File.Exists(Path.Combine(folder, path)));
        }

        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path)
        {
            return Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Path.Combine(folder, path))));
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access)
        {
            return OpenFileAsync(path, mode, access, FileShare.Read);
        }

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            return Task.FromResult<Stream>(new FileStream(Path.Combine(folder, path), mode, access, share));
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// An activity that shows a Xamarin.Forms application.
    /// </summary>
    public class FormsAppCompatActivity : global::Android.App.Activity
    {
        /// <summary>
        /// Makes the application the current one and starts it.
        /// </summary>
        protected void LoadApplication(Application application)
        {
            Application.Current = application;
            application.SendStart();
        }
    }
}
