// Stands in for Mono.Android's Android.Runtime: the resource designer attribute and
// ResourceIdManager, and (stand-in plumbing) the app package that the started activity comes from:
// its folder holds AndroidManifest.xml and Resources/, its Resource class holds the ids.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Runtime
{
    /// <summary>
    /// Names an assembly's Resource class, the one that holds its resource ids.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; }

        public bool IsApplication { get; set; }
    }

    /// <summary>
    /// Brings library resource ids up to the app's values; the app's ids are final here, so
    /// there is nothing to update.
    /// </summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }

    /// <summary>
    /// The installed app: the assembly of the started activity, its folder and its Resource class.
    /// </summary>
    internal static class AppPackage
    {
        private static Assembly assembly;
        private static XDocument manifest;

        internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        internal static Assembly Assembly
        {
            get => assembly ?? throw new InvalidOperationException("No activity has been started.");
            set
            {
                if (assembly != value)
                {
                    assembly = value;
                    manifest = null;
                }
            }
        }

        internal static string Folder => Path.GetDirectoryName(Assembly.Location);

        internal static XElement Manifest => (manifest ??= XDocument.Load(Path.Combine(Folder, "AndroidManifest.xml"))).Root;

        internal static string PackageName => (string)Manifest.Attribute("package");

        /// <summary>
        /// The id of a resource by its type ("id", "layout", "drawable") and name; 0 if none.
        /// </summary>
        internal static int GetId(string type, string name)
        {
            var field = ResourceClass(type)?.GetField(name, BindingFlags.Public | BindingFlags.Static);
            return field == null ? 0 : (int)field.GetValue(null);
        }

        /// <summary>
        /// The name of a resource by its type and id; null if none.
        /// </summary>
        internal static string GetName(string type, int id)
        {
            var fields = ResourceClass(type)?.GetFields(BindingFlags.Public | BindingFlags.Static);
            return fields?.FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == id)?.Name;
        }

        /// <summary>
        /// The file of a resource in Resources/{type}/, whatever its extension; null if none.
        /// </summary>
        internal static string GetFile(string type, int id)
        {
            var name = GetName(type, id);
            var folder = Path.Combine(Folder, "Resources", type);
            if (name == null || !Directory.Exists(folder))
            {
                return null;
            }
            return Directory.GetFiles(folder, name + ".*").FirstOrDefault();
        }

        private static Type ResourceClass(string type)
        {
            var designer = Assembly.GetCustomAttributes<ResourceDesignerAttribute>().FirstOrDefault(a => a.IsApplication);
            var resource = designer == null ? null : Assembly.GetType(designer.FullName);
            var nested = char.ToUpperInvariant(type[0]) + type.Substring(1);
            return resource?.GetNestedType(nested);
        }
    }
}
