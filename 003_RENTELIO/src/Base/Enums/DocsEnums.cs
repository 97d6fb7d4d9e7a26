/*
 * Docs file type ids; Content is 10, which leaves 4 to 9 unnamed.
 */
namespace RENTELIO.Base.Enums;

public static class DocsEnums
{
    public enum DocsFileType
    {
        ReleaseNotes = 1,
        Security = 2,
        Start = 3,
        Content = 10
    }
}
