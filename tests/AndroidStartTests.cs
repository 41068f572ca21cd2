/*
 * Starts the Android app as the launcher would and checks its first page. The test puts in a
 * SynchronizationContext that queues posted work and finds the one activity in the Android
 * assembly marked as main launcher. It calls that activity's protected OnCreate by reflection with
 * a null bundle, then runs the queued work before reading the main page. The page's version label
 * must end in the manifest's versionName, and the previous context is put back even when an assert
 * fails.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Xamarin.Forms;
using Xunit;

/// <summary>
/// xUnit never runs tests of one collection in parallel, so this start and the other "App" tests do
/// not overlap on the static Application.Current.
/// </summary>
[Collection("App")]
public class AndroidStartTests
{
    /// <summary>
    /// The main thread: work posted to it waits in a queue until the test runs it.
    /// </summary>
    sealed class MainThread : SynchronizationContext
    {
        /// <summary>
        /// Post only enqueues. Send is not overridden, so the base class runs sent work at once on
        /// the caller's thread.
        /// </summary>
        public readonly ConcurrentQueue<(SendOrPostCallback, object)> Queue = new ConcurrentQueue<(SendOrPostCallback, object)>();

        public override void Post(SendOrPostCallback d, object state) => Queue.Enqueue((d, state));

        public void Settle()
        {
            // TryDequeue is checked each pass, so work that queued work posts also runs before
            // Settle returns.
            while (Queue.TryDequeue(out var work))
            {
                work.Item1(work.Item2);
            }
        }
    }

    [Fact]
    public void MainActivityStartsTheAppOnTheLoginPageWithTheManifestVersion()
    {
        var mainThread = new MainThread();
        var previous = SynchronizationContext.Current;
        SynchronizationContext.SetSynchronizationContext(mainThread);
        try
        {
            var launcher = typeof(OneScreenERPMobileApp.Droid.Resource).Assembly.GetTypes()
                .Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            var activity = (Activity)Activator.CreateInstance(launcher);
            // OnCreate is protected, hence reflection; the null bundle stands for a start with no
            // saved state.
            typeof(Activity).GetMethod("OnCreate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(activity, new object[] { null });
            // Awaits in the start-up resume on this context, so their work runs here before the
            // page is read.
            mainThread.Settle();

            var page = Xamarin.Forms.Application.Current.MainPage;
            Assert.Equal("DalroVo.Views.Login", page.GetType().FullName);
            var manifest = XDocument.Load("AndroidManifest.xml").Root;
            // versionName lives in the android XML namespace, not in the empty one.
            var version = (string)manifest.Attribute(XName.Get("versionName", "http://schemas.android.com/apk/res/android"));
            Assert.EndsWith(": " + version, page.FindByName<Label>("lblVersiyon").Text);
        }
        finally
        {
            SynchronizationContext.SetSynchronizationContext(previous);
        }
    }
}
