/*
 * Turns the time-on-ice XML from TimeOnIceDataCreator into a PDF. Create runs the data creator and
 * loads the XML into a DataSet. It then binds the DataSet to a TOISummary report through
 * PrepareReportScript with the supplied image resolver, and exports the result.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using RENTELIO.Reports.Game.PlayerSummary;
using RENTELIO.Reports.ReportCreator;
using RENTELIO.Reports.Utility;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Types.Extensions;

namespace RENTELIO.Reports.TimeOnIce
{
    public class TimeOnIceReportCreator
    {
        private TimeOnIceDataCreator dataCreator;

        private IImageResolver _ImageResolver;
        public TimeOnIceReportCreator(RENTELIO.Statistics.SingleGame.Game.Domain.Game game, RENTELIO.Statistics.SingleGame.ToI.Domain.Game home, RENTELIO.Statistics.SingleGame.ToI.Domain.Game guest, IImageResolver resolver )
        {
            this.dataCreator = new TimeOnIceDataCreator(game, home, guest);
            _ImageResolver = resolver;
        }

        public MemoryStream Create()
        {
            MemoryStream ms = this.dataCreator.Run();

            DataSet ds = new DataSet();
            // Reads from a copy of the buffer.
            XmlTextReader xmlReader = new XmlTextReader(new MemoryStream(ms.ToArray()));
            // ReadXml infers a schema from the XML, so the table and column names follow the
            // element and attribute names the data creator wrote.
            ds.ReadXml(xmlReader);

            XtraReport report = new TOISummary();
            new PrepareReportScript().Run(report, ds, _ImageResolver);
            MemoryStream pdfStream = new MemoryStream();

            // Images are converted to JPEG at medium quality, and the PDF output is compressed.
            PdfExportOptions o = new PdfExportOptions();
            o.ConvertImagesToJpeg = true;
            o.Compressed = true;
            o.ImageQuality = PdfJpegImageQuality.Medium;
            report.ExportToPdf(pdfStream, o);

            return pdfStream;
        }
    }
}
