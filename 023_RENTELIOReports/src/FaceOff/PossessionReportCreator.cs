/*
 * Builds a game possession report as a PDF: a data creator gathers the game data as XML bytes,
 * which are read into a DataSet, bound to a DevExpress report along with an image resolver, and
 * exported. The constructor sets up the data creator and resolver that Create relies on.
 */
using DevExpress.XtraReports.UI;
using System.IO;
using System.Linq;
using System.Xml;
using RENTELIO.Reports.Utility;
using StatGame = RENTELIO.Statistics.SingleGame.Game;
using ShotsGame = RENTELIO.Statistics.SingleGame.Shots;
using StatsGame = RENTELIO.Statistics.SingleGame.FaceOff;
using DevExpress.XtraPrinting;
using System.Data;

namespace RENTELIO.Reports.FaceOff
{
    public class PossessionReportCreator
    {
        public const string PeriodURI = "Period_{0}";

        PossessionReport.DataCreator datacreator;

        IImageResolver resolver;

        public PossessionReportCreator(StatsGame.Domain.Game me, StatGame.Domain.Game game, ShotsGame.Domain.Game home, ShotsGame.Domain.Game guest, IImageResolver resolve)
        {
            datacreator = new PossessionReport.DataCreator(me, game, home, guest);
            resolver = resolve;
        }

        public MemoryStream Create()
        {
            //get all the data
            var data = datacreator.Run();

            // create dataset from data
            var data_stream = new System.Data.DataSet();
            // Setting XmlResolver to null keeps the reader from fetching external resources
            // referenced by the XML.
            XmlReader reader = new XmlTextReader(new MemoryStream(data.ToArray())) { XmlResolver = null };
            data_stream.ReadXml(reader);

            //prepare report - bind data and prepare extra stuff
            XtraReport report = new global::RENTELIO.Reports.Game.Possession.PossessionReport();
            new PrepareReportScript().Run(report, data_stream, resolver);

            // export to pdf and send it back
            var doc = new XmlDocument { XmlResolver = null };
            var ms = new MemoryStream(data.ToArray());
            doc.Load(ms);
            var pdf = new MemoryStream();
            var exportOptions = new PdfExportOptions();
            // Converting images to medium-quality JPEG and compressing the output gives a smaller
            // PDF at some cost to image fidelity.
            exportOptions.ConvertImagesToJpeg = true;
            exportOptions.Compressed = true;
            exportOptions.ImageQuality = PdfJpegImageQuality.Medium;
            report.ExportToPdf(pdf, exportOptions);

            // The caller receives this new stream and owns its disposal.
            return pdf;
        }
    }
}
