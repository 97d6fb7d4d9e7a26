// Stand-in for DevExpress XtraReports (not served): options of a PDF export. Compressed deflates the page
// content streams; the image options have nothing to act on, as the stand-in prints text only.
namespace DevExpress.XtraPrinting
{
    public class PdfExportOptions
    {
        public bool ConvertImagesToJpeg { get; set; }

        public bool Compressed { get; set; }

        public PdfJpegImageQuality ImageQuality { get; set; } = PdfJpegImageQuality.Medium;
    }

    public enum PdfJpegImageQuality
    {
        Medium
    }
}
