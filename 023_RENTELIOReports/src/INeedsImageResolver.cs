/*
 * Marks internal types that accept an IImageResolver through a setter.
 */
namespace RENTELIO.Reports
{
    internal interface INeedsImageResolver
    {
        void SetImageResolver(IImageResolver resolver);
    }
}
