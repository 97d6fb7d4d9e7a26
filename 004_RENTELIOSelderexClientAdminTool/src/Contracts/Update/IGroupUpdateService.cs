using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.AdminTool.Contracts.Update
{
    /// <summary>
    /// Refreshes groups and tournaments for the given ids, and sends single games to the workers.
    /// Group games are not included in what SendToWorkers sends, and the result reports the
    /// outcome.
    /// </summary>
    public interface IGroupUpdateService
    {
        /// <summary>
        /// Update the groups (and tournaments) for the given GroupId / tournamentId..
        /// </summary>
        /// <param name="parameters"></param>
        void UpdateGroups(GroupUpdateParameter parameters);

        /// <summary>
        /// Send the game (just game not groupgames) to all the workers ...
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        ExecutionResult SendToWorkers(PostWorkerParamters param);
      
    }
}
