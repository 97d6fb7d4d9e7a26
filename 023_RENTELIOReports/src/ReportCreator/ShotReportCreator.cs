/*
 * Produces a PDF shot chart for a game. ShotReportDataCreator builds XML from the shot data of
 * both sides and the game; that XML is loaded into a DataSet, bound to a ShotChart report together
 * with an image resolver, and exported as PDF.
 */
using System.Data;
using System.IO;
using System.Linq;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using RENTELIO.Reports.Game.Shots;
using RENTELIO.Reports.Utility;
using RENTELIO.Statistics.SingleGame.Shots.Domain;

namespace RENTELIO.Reports.ReportCreator
{
    public class ShotReportCreator
    {
        public const string PeriodURI = "Period_{0}";
        public const string GoalURI = "Goal_{0}_{1}";

        private ShotReportDataCreator datacreator;
        private IImageResolver resolver;

        public ShotReportCreator(Statistics.SingleGame.Shots.Domain.Game me, Statistics.SingleGame.Shots.Domain.Game other, Statistics.SingleGame.Game.Domain.Game game, IImageResolver resolver)
        {
            datacreator = new ShotReportDataCreator(me, other, game);
            this.resolver = resolver;
        }

        public MemoryStream Create()
        {
            var ms = datacreator.Run();
            var dataset = new DataSet();
            // ToArray copies the whole XML buffer into a fresh stream, so reading starts at
            // position zero wherever the original stream's position was left.
            var reader = new System.Xml.XmlTextReader(new MemoryStream(ms.ToArray()));

            dataset.ReadXml(reader);

            var xtraReport = new ShotChart();
            new PrepareReportScript().Run(xtraReport, dataset, resolver);

            var finalms = new MemoryStream();
            // Images are converted to JPEG at medium quality and the output is compressed, which
            // gives smaller files at lower image fidelity.
            var pdfOptions = new PdfExportOptions
            {
                ConvertImagesToJpeg = true,
                Compressed = true,
                ImageQuality = PdfJpegImageQuality.Medium
            };
            // Each call builds a new report and a new stream, and the returned MemoryStream
            // belongs to the caller.
            xtraReport.ExportToPdf(finalms, pdfOptions);
            return finalms;
        }
    }
}
