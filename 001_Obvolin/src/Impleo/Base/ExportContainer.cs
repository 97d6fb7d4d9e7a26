namespace Impleo.Base;

/// <summary>
/// An exported file: its content and the name it is saved under.
/// </summary>
public class ExportContainer
{
    public byte[] Data { get; set; }

    public string Filename { get; set; }
}
