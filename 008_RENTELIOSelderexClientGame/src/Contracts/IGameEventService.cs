/*
 * Declares the game event contract. It exposes the setup objects and lookup lists an editor needs,
 * and saves and deletes GameEvent entries. GWS data is handled on its own, through GWS, HasGWS and
 * a save and delete pair for GWSShot.
 */
#region

using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Game.Types;

#endregion

namespace RENTELIO.Selderex.Client.Game.Contracts {
    public interface IGameEventService {
        CausingSituationSetup CausingSituationSetup { get; }
        GoalShotTypeSetup GoalShotTypeSetup { get; }

        ParticipationSetup ParticipationSetup { get; }
        bool GameEventIsGWS(int eventId);
        /// <summary>
        /// isGKIn and isHome are nullable and default to null, so callers may pass neither, one or
        /// both.
        /// </summary>
        GameEvent Get(int gameeventid, bool? isGKIn = null, bool? isHome = null);
        List<GameEventDisplay> GetAllGameBreaks();
        List<GameEventDisplay> GameEventDisplays { get; }
        List<GWSDisplay> GameWinningShotsDisplay { get; }
        List<GameEnums.GameSituation> GameSituations { get; }
        List<CausingSituation> CausingSituations { get; }
        List<GoalShotType> GoalShotTypes { get; }
        /// <summary>
        /// Takes the period number and the time within that period as separate ints.
        /// </summary>
        bool IsLatestEventTime(int periodnumber, int timeinperiod);
        void Save(GameEvent gameevent);
        void Delete(GameEvent gameevent);
        GWSEvent GWS { get; }
        bool HasGWS { get; }
        Team SimulateIsDecided(int sort, int teamId, bool scored);
        void SaveGWSShot(GWSShot gws);
        void DeleteGWSShot(GWSShot gws);
    }
}
