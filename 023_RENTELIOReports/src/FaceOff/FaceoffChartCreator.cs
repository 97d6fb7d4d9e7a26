/*
 * Turns face-off data for one game into a FaceoffChart report. A FaceOffChartDataCreator produces
 * XML in a MemoryStream, which is read into a DataSet and passed with the image resolver to
 * PrepareReportScript to fill the report. Create returns the prepared report, and CreateData also
 * exports it to a compressed PDF with medium-quality JPEG images. Each call runs the data creator
 * again.
 */
using System.IO;
using System.Xml;

using RENTELIO.Statistics.SingleGame.FaceOff.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain;

using DevExpress.XtraReports.UI;

using RENTELIO.Reports.Game.Faceoffs;
using RENTELIO.Reports.Utility;

using System.Data;
using System.Xml.Linq;
using DevExpress.XtraPrinting;

namespace RENTELIO.Reports.FaceOff
{
    public class FaceOffChartCreator
    {
        public const string PeriodURI = "Period_{0}";

        private FaceOffChartDataCreator datacreator;
        private IImageResolver resolver;

        /// <summary>
        /// The same resolver goes both to the data creator and to PrepareReportScript.
        /// </summary>
        public FaceOffChartCreator(global::RENTELIO.Statistics.SingleGame.FaceOff.Domain.Game me, global::RENTELIO.Statistics.SingleGame.Game.Domain.Game game, IImageResolver resolve)
        {
            datacreator = new FaceOffChartDataCreator(me, game, resolve);
            resolver = resolve;
        }

        public XtraReport Create()
        {
            MemoryStream ms = datacreator.Run();

            DataSet ds = new DataSet();

            // ToArray copies the whole buffer whatever the stream's position, so reading starts at
            // the first byte even if Run leaves the position at the end.
            XmlReader reader = new XmlTextReader(new MemoryStream(ms.ToArray()));
            ds.ReadXml(reader);

            XtraReport report = new FaceoffChart();

            new PrepareReportScript().Run(report, ds, resolver);

            MemoryStream msxml = new MemoryStream(ms.ToArray());

            XDocument doc = XDocument.Load(msxml);

            return report;
        }
        public MemoryStream CreateData()
        {
            MemoryStream ms = datacreator.Run();

            DataSet ds = new DataSet();

            XmlReader reader = new XmlTextReader(new MemoryStream(ms.ToArray()));
            ds.ReadXml(reader);

            XtraReport report = new FaceoffChart();

            new PrepareReportScript().Run(report, ds, resolver);

            MemoryStream mspdf = new MemoryStream();
            PdfExportOptions optionspdf = new PdfExportOptions();
            optionspdf.ConvertImagesToJpeg = true;
            optionspdf.Compressed = true;
            optionspdf.ImageQuality = PdfJpegImageQuality.Medium;
            report.ExportToPdf(mspdf, optionspdf);

            return mspdf;
        }

    }
}
