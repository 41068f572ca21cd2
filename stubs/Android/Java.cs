// Stands in for Mono.Android's Java bindings that 003 uses: Java.Lang.Object, Java.Util.UUID,
// Java.IO.File and Java.Interop's [Export].
using System;

namespace Java.Lang
{
    /// <summary>
    /// The base of every Java-backed object; disposing it releases the object.
    /// </summary>
    public class Object : IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}

namespace Java.Util
{
    /// <summary>
    /// A universally unique identifier, as text.
    /// </summary>
    public sealed class UUID : Java.Lang.Object
    {
        private readonly Guid value;

        private UUID(Guid value)
        {
            this.value = value;
        }

        public static UUID FromString(string name)
        {
            return new UUID(Guid.Parse(name));
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }
}

namespace Java.IO
{
    /// <summary>
    /// A path in the device's file system.
    /// </summary>
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            AbsolutePath = System.IO.Path.GetFullPath(path);
        }

        public string AbsolutePath { get; }
    }
}

namespace Java.Interop
{
    /// <summary>
    /// Exports a method to Java under its own name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed class ExportAttribute : Attribute
    {
    }
}
