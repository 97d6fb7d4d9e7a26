/*
 * Produces PDF reports for one game and returns each as a MemoryStream. There are two routes in.
 * The first takes a game domain object plus optional shot, time-on-ice and face-off data supplied
 * through setters, has ReportXMLCreator turn them into XML, and loads that XML into a DataSet. The
 * second takes ready-made XML bytes, which are parsed once and cached for later calls. Both routes
 * end in performCreate, which picks the report class for the requested type, fills it through
 * PrepareReportScript with the optional image resolver, and exports it as PDF.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using RENTELIO.Reports.Utility;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Types.Enums;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using RENTELIO.Reports.Game.TeamRoster;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;

namespace RENTELIO.Reports.ReportCreator
{
    public class ReportCreator : IDisposable
    {
        /// <summary>
        /// These are the extra inputs for the game-object route. Each stays null until its setter
        /// is called, and a null value is passed on to ReportXMLCreator as it is.
        /// </summary>
        private Statistics.SingleGame.Game.Domain.Game _Game;
        private Statistics.SingleGame.Shots.Domain.Game _HomeShots;
        private Statistics.SingleGame.Shots.Domain.Game _GuestShots;
        private Statistics.SingleGame.ToI.Domain.Game _GuestTOI;
        private Statistics.SingleGame.ToI.Domain.Game _HomeTOI;
        private Statistics.SingleGame.FaceOff.Domain.Game _FaceOffFile;

        private byte[] xmldata = null;
        IImageResolver imageresolver = null;
        /// <summary>
        /// This constructor serves Create(type, createdBy). The setters must be called before
        /// Create for their data to reach the generated XML.
        /// </summary>
        public ReportCreator(Statistics.SingleGame.Game.Domain.Game game, IImageResolver resolver=null)
        {
            _Game = game;
            imageresolver = resolver;
        }

        public void SetShotsFiles(Statistics.SingleGame.Shots.Domain.Game home, Statistics.SingleGame.Shots.Domain.Game guest)
        {
            _HomeShots = home;
            _GuestShots = guest;
        }

        public void SetFaceOffFile(Statistics.SingleGame.FaceOff.Domain.Game fo)
        {
            _FaceOffFile = fo;
        }

        public void SetToIFiles(Statistics.SingleGame.ToI.Domain.Game home, Statistics.SingleGame.ToI.Domain.Game guest)
        {
            _HomeTOI = home;
            _GuestTOI = guest;
        }

        private DataSet ReportData { get; set; }

        /// <summary>
        /// This constructor serves Create(type), which needs these bytes and throws
        /// ArgumentNullException without them.
        /// </summary>
        public ReportCreator(byte[] xml)
        {
            xmldata = xml;
        }


        public MemoryStream Create(ReportEnums.Game type, string createdBy, DateTime? createdAt = null)
        {
            // createdAt may be null and is passed on unchanged. The XML is rebuilt on every call,
            // so nothing is cached on this route.
            ReportXMLCreator creator = new ReportXMLCreator(_Game, type, createdAt);
            creator.SetShotFiles(_HomeShots, _GuestShots);
            creator.SetFaceOffFiles(_FaceOffFile);
            creator.SetToIFiles(_HomeTOI, _GuestTOI);
            MemoryStream ms = creator.Run(createdBy);
            // The stream is rewound so the XML reader starts at the first byte rather than
            // wherever Run left the position.
            ms.Position = 0;
            DataSet dataset = new DataSet();
            XmlReader reader = new XmlTextReader(ms);
            dataset.ReadXml(reader);
            ms.Close();

            return performCreate(dataset, type);
        }

        public MemoryStream Create(ReportEnums.Game type)
        {
            // This check runs before the cache lookup, so Create(type) throws after Dispose even
            // when ReportData is already filled.
            if (xmldata == null)
            {
                throw new ArgumentNullException(nameof(xmldata));
            }
             
            // ReportData is only filled once, so later calls reuse the parsed DataSet and never
            // read xmldata again.
            if(ReportData == null)
            {
                //load dataset once, as it might be reused to create multiple reports, e.g. the audience report
                MemoryStream ms = new MemoryStream(xmldata);
                ReportData = new DataSet();
                // With XmlResolver set to null, the reader does not resolve external entities or
                // DTDs referenced by the XML.
                XmlReader reader = new XmlTextReader(ms) { XmlResolver = null };
                ReportData.ReadXml(reader);
                ms.Close();
            }
            return performCreate(ReportData, type);
        }

        /// <summary>
        /// Some types share a class: NHL and OHL game sheets both use OfficialGameSheet, and WHL
        /// and OHL protocols both use A4Protocol. Any type not listed throws
        /// NotImplementedException.
        /// </summary>
        private MemoryStream performCreate(DataSet dataset, ReportEnums.Game type)
        {
            switch (type)
            {
                case ReportEnums.Game.OfficialGameSheetNHL:
                    return PerformCreate<Game.GameSheet.OfficialGameSheet>(dataset);

                case ReportEnums.Game.DefaultFaceoffSheet:
                    return PerformCreate<Game.CollectionSheets.FaceoffSheet>(dataset);


                case ReportEnums.Game.DefaultOfficialGameReport:
                    return PerformCreate<Game.GameReport.OfficialGameReport>(dataset);

                case ReportEnums.Game.MediaGameSummary:
                    return PerformCreate<Media.GameSummary>(dataset);
                case ReportEnums.Game.MediaLineUp:
                    return PerformCreate<Media.LineUp>(dataset);

                case ReportEnums.Game.OfficialGameSheetOHL:
                    return PerformCreate<Game.GameSheet.OfficialGameSheet>(dataset);


                case ReportEnums.Game.OfficialLineup:
                    return PerformCreate<Game.LineUp.OfficialLineup>(dataset);

                case ReportEnums.Game.OfficialTeamRoster:
                    return PerformCreate<Game.TeamRoster.OfficialTeamRoster>(dataset);

                case ReportEnums.Game.PreliminaryTeamRoster:
                    return PerformCreate<Game.LineUp.PreliminaryTeamRoster>(dataset);

                case ReportEnums.Game.DefaultPlayerSummary:
                    return PerformCreate<Game.PlayerSummary.PlayerSummary>(dataset);

                case ReportEnums.Game.DefaultShotSheet:
                    return PerformCreate<Game.CollectionSheets.ShotSheet>(dataset);

                case ReportEnums.Game.ProtocolWHL:
                case ReportEnums.Game.ProtocolOHL:
                    return PerformCreate<Game.Protocol.A4Protocol>(dataset);

                default:
                    throw new NotImplementedException();
            }
        }

        

        #region private methods

        /// <summary>
        /// The report object is disposed once the export is done. The caller owns the returned
        /// stream and must close it.
        /// </summary>
        private MemoryStream PerformCreate<T>(DataSet dataset) where T : XtraReport, new()
        {
            MemoryStream ms = new MemoryStream();
            using (XtraReport report = new T())
            {
                // The report must be bound to the dataset and resolver before ExportToPdf, because
                // the export renders whatever the report holds at that point.
                new PrepareReportScript().Run(report, dataset, imageresolver);
                report.ExportToPdf(ms);
            }
            return ms;
        }

        


        #endregion

        /// <summary>
        /// Dispose only drops field references so they can be collected. It closes no streams and
        /// clears no DataSet.
        /// </summary>
        public void Dispose()
        {
            _HomeShots = null;
            _HomeTOI = null;
            _GuestShots = null;
            _GuestTOI = null;
            _Game = null;
            _FaceOffFile = null;
            xmldata = null;
        }
    }

    

    /// <summary>
    /// hilfsfunktionen für daten rn report drucken.
    /// </summary>
    static class ReportCreatorExtensions
    {

        /// <summary>
        /// Only goals (scoring penalty shots among them) and penalties are listed on a game sheet; all other
        /// event types are excluded.
        /// </summary>
        public static bool IsGameSheetEvent(this DisplayEventBase de)
        {
            // A penalty-shot goal passes this check only because its type is Goal. No separate
            // penalty-shot type is tested.
            return de.Type == DisplayEventType.Goal || de.Type == DisplayEventType.Penalty;
        }



    }
}
