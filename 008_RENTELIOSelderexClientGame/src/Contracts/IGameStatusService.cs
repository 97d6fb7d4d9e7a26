/*
 * Declares the game status contract: the list of statuses, the current one, and the interrupted
 * and postponed flags. ValidateGameStatus returns an ExecutionResult for the same new status that
 * SetGameStatus takes.
 */
#region

using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Types.Infrastructure.Messages;

#endregion

namespace RENTELIO.Selderex.Client.Game.Contracts {
    public interface IGameStatusService {
        List<GameEnums.GameStatus> GameStatuses { get; }
        GameEnums.GameStatus CurrentGameStatus { get; }
        ExecutionResult ValidateGameStatus(GameEnums.GameStatus newstatusenum);
        void SetGameStatus(GameEnums.GameStatus newstatusenum);
        bool IsInterrupted { get; }
        bool IsPostponed { get; }
    }
}
