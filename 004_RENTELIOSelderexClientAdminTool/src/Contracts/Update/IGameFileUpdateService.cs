using System;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Types.Infrastructure.Messages;
using Game=RENTELIO.Statistics.SingleGame.Game.GameFile;

namespace RENTELIO.Selderex.Client.AdminTool.Contracts.Update
{
    /// <summary>
    /// Main entry for game updates. Update first fetches the game context and then hands off to the
    /// sub-updaters that the parameters select. PublishReports publishes the current game's reports
    /// with the same parameters. OpenGameFile returns both the connection context and the game XML,
    /// because the publish calls need the two together.
    /// </summary>
    public interface IGameFileUpdateService
    {
        /// <summary>
        /// Update GameFiles and ShotFiles. This is the main Update Service.
        /// First it receives the game context, after that it dispatches, depending on the user's selection, to different sub updaters..
        /// </summary>
        /// <param name="gameid"></param>
        /// <param name="updateparams"></param>
        /// <returns></returns>
        ExecutionResult Update(int gameid, GameUpdateParameters updateparams);

        /// <summary>
        /// Publish the Reports for the current Game.
        /// </summary>
        /// <param name="gameid"></param>
        /// <param name="updateparams"></param>
        /// <returns></returns>
        ExecutionResult PublishReports(int gameid, GameUpdateParameters updateparams);

        /// <summary>
        /// Open Game Connection to server ...
        /// </summary>
        /// <param name="gameid"></param>
        /// <returns></returns>
        Tuple<ConnectionContext, XDocument> OpenGameFile(int gameid, ClientEnums.Type type);

      
    }
}
