using System;
using System.Xml.Linq;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Statistics.SingleGame.FaceOff;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Statistics.SingleGame.Shots;
using RENTELIO.Statistics.SingleGame.ToI;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.AdminTool.Contracts.GameFile
{
    /// <summary>
    /// Contract for building the single-game reports from their XML documents and publishing them
    /// through the given connection context. The returned files can feed the later calls, so shot
    /// files can go to the possession report and all of them to the media reports.
    /// </summary>
    public interface IReportPublisherService
    {
        /// <summary>
        /// Create GamePublish Report and Publish it to the server ...
        /// </summary>
        /// <param name="gfdoc"></param>
        /// <param name="cc"></param>
        /// <param name="gameFile"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        ExecutionResult<RENTELIO.Statistics.SingleGame.Game.GameFile> CreatePublishGameReport(ConnectionContext cc, XDocument gfdoc, RENTELIO.Statistics.SingleGame.Game.GameFile gameFile, ReportEnums.Game type);

        /// <summary>
        /// Create Shot Report and Publish it ...
        /// </summary>
        /// <param name="cc"></param>
        /// <param name="homeDoc"></param>
        /// <param name="guestDoc"></param>
        /// <param name="GameFile"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        ExecutionResult<Tuple<ShotFile, ShotFile>> CreatePublishShotReport(ConnectionContext cc, XDocument homeDoc, XDocument guestDoc, RENTELIO.Statistics.SingleGame.Game.GameFile GameFile, ReportEnums.Game type);

        /// <summary>
        /// Create report and publish it
        /// </summary>
        /// <param name="cc"></param>
        /// <param name="fodoc"></param>
        /// <param name="homefile"></param>
        /// <param name="guestfile"></param>
        /// <param name="GameFile"></param>
        /// <returns></returns>
        ExecutionResult<FaceOffFile> CreatePublishPossessionReport(ConnectionContext cc,XDocument fodoc, ShotFile homefile, ShotFile guestfile, RENTELIO.Statistics.SingleGame.Game.GameFile GameFile);

        /// <summary>
        /// create ans publish FOChart Report
        /// </summary>
        /// <param name="cc"></param>
        /// <param name="fodoc"></param>
        /// <param name="GameFile"></param>
        /// <returns></returns>
        ExecutionResult<FaceOffFile> CreatePublishFOChartReport(ConnectionContext cc, XDocument fodoc, RENTELIO.Statistics.SingleGame.Game.GameFile GameFile);

        /// <summary>
        /// create publish the TimeOnIce Report
        /// </summary>
        /// <param name="cc"></param>
        /// <param name="homeDoc"></param>
        /// <param name="guestDoc"></param>
        /// <param name="GameFile"></param>
        /// <returns></returns>
        ExecutionResult<ToIFile> CreatePublishTimeOnIceReport(ConnectionContext cc, XDocument homeDoc, XDocument guestDoc, RENTELIO.Statistics.SingleGame.Game.GameFile GameFile);

        /// <summary>
        /// create and publsih the media output xml
        /// </summary>
        /// <param name="gameDoc"></param>
        /// <param name="game"></param>
        /// <param name="fo"></param>
        /// <param name="toiHome"></param>
        /// <param name="toiGuest"></param>
        /// <param name="shotsHome"></param>
        /// <param name="shotsGuest"></param>
        /// <returns></returns>
        ExecutionResult CreatePublishMediaReports(ConnectionContext cc, XDocument gameDoc, RENTELIO.Statistics.SingleGame.Game.GameFile game, FaceOffFile fo, ToIFile toiHome, ToIFile toiGuest, RENTELIO.Statistics.SingleGame.Shots.ShotFile shotsHome, RENTELIO.Statistics.SingleGame.Shots.ShotFile shotsGuest);
    }
}
