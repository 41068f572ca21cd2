namespace Microsoft.CodeAnalysis
{
    /// <summary>
    /// A local marker attribute with no members and no behaviour of its own.
    /// </summary>
    internal sealed class EmbeddedAttribute : global::System.Attribute
    {
    }
}
