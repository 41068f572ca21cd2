namespace System.Runtime.CompilerServices
{
    [AttributeUsage(
        AttributeTargets.Class |
        AttributeTargets.Event |
        AttributeTargets.Field |
        AttributeTargets.GenericParameter |
        AttributeTargets.Parameter |
        AttributeTargets.Property |
        AttributeTargets.ReturnValue,
        AllowMultiple = false, Inherited = false)]
    internal sealed partial class NullableAttribute : Attribute
    {
        public readonly byte[] NullableFlags;

        /// <summary>
        /// A single flag is wrapped in a one-element array.
        /// </summary>
        public NullableAttribute(byte flag) 
            => NullableFlags = new byte[] { flag };

        /// <summary>
        /// The array is stored as given, without copying or a null check.
        /// </summary>
        public NullableAttribute(byte[] flags) 
            => NullableFlags = flags;
    }
}
