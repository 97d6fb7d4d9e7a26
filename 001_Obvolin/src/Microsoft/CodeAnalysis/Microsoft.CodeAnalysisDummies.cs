namespace Microsoft.CodeAnalysis
{
    // https://github.com/dotnet/roslyn/pull/77642/files
    // Not implemented in sourcegenerator yet
    internal sealed class EmbeddedAttribute : System.Attribute
    {
    }
}
