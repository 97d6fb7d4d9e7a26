/*
 * Declares storage and lookup of OutOfGame records by an int evid, plus queries by period, jersey,
 * optional time in period and optional out-of-game type, including whether a record has an end
 * time.
 */
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Client.ToI.Types.Player;

namespace RENTELIO.Selderex.Client.ToI.Contracts.DuringGame
{
    public interface IOutOfGameService
    {
        bool HasEndTime(int evid);
        OutOfGame GetById(int evid);
        void Save(OutOfGame oug);
        void Delete(int evid);
        List<OutOfGameDisplay> GetAllOutOfGames(int? period, int? timeinperiod);
        /// <summary>
        /// Unlike GetAllOutOfGames, this method requires a period; only the time in period may be
        /// null.
        /// </summary>
        List<OutOfGameDisplay> GetEndedOutOfGames(int period, int? timeinperiod);
        OutOfGame GetPlayerOutOfGame(int jersey, int period, int? timeinperiod, GameEnums.OutOfGameType? type);
        OutOfGame GetNextOutOfGame(int jersey, int period, int? timeinperiod, GameEnums.OutOfGameType? type);
        OutOfGame ConstructOutOfGame(int? jersey = null);
    }
}
