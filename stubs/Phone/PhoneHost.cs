// Stand-in plumbing of the phone (stubs/Phone), for tests: each phone started here runs in an
// AssemblyLoadContext of its own, so that two phones in one process share no statics of the app,
// Xamarin.Forms or the stand-ins, as two app processes on a device would not.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

namespace Phone
{
    /// <summary>
    /// Starts a phone with its own copy of the app and gives its commands as a function (a command
    /// line in, the screen out).
    /// </summary>
    public static class PhoneHost
    {
        public static Func<string, string> Start(string dataFolder)
        {
            var phone = new AppContext(Path.GetDirectoryName(typeof(PhoneHost).Assembly.Location))
                .LoadFromAssemblyPath(typeof(PhoneHost).Assembly.Location);
            var open = phone.GetType(typeof(PhoneScreen).FullName).GetMethod(nameof(PhoneScreen.Open));
            return (Func<string, string>)open.Invoke(null, new object[] { dataFolder });
        }

        /// <summary>
        /// Loads an assembly from the phone's folder when it is there, else (the framework) from
        /// the default context.
        /// </summary>
        sealed class AppContext : AssemblyLoadContext
        {
            readonly string folder;

            public AppContext(string folder) : base("phone")
            {
                this.folder = folder;
            }

            protected override Assembly Load(AssemblyName assemblyName)
            {
                var path = Path.Combine(folder, assemblyName.Name + ".dll");
                return File.Exists(path) ? LoadFromAssemblyPath(path) : null;
            }
        }
    }
}
