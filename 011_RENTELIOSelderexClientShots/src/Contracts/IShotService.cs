/*
 * Declares the shot service contract for the shots client: reference lists of action types, game
 * situations, goal shot types and causing situations; per-action-type checks that tell which
 * details an action carries; game situation and goal lookups; per-period display and drawing
 * lists; and get, save and delete by shot id.
 */
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.Shots.Contracts
{
    using System.Collections.Generic;
    using RENTELIO.Selderex.Client.Common.CommonTypes;
    using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;
    using RENTELIO.Selderex.Client.Common.CommonTypes.SettingsManager;
    using RENTELIO.Selderex.Client.Shots.Types;

    public interface IShotService
    {
        /// <summary>
        /// Rink size is kept as settable state on the service, while ShotDrawingList takes the
        /// current width and height as arguments instead.
        /// </summary>
        double CurrentRinkWidth { get; set; }
        double CurrentRinkHeight { get; set; }


        IList<ActionType> ActionTypes(bool includetodo = false);

        IList<GameEnums.GameSituation> GameSituations { get; }

        IList<GoalShotType> GoalShotTypes { get; }

        IList<CausingSituation> CausingSituations { get; }

        bool HasOpponentPlayer(GameEnums.ActionType at);

        bool HasShotInfo(GameEnums.ActionType st, PeriodLookup p);

        bool HasPass(ActionBase action);

        bool HasGameSituation(GameEnums.ActionType st);

        bool HasGoalShotTypes(GameEnums.ActionType st, PeriodLookup p);

        bool GoalShotTypeMandatory { get; }

        bool HasCausingSituations(GameEnums.ActionType st, PeriodLookup p);

        bool CausingSituationMandatory { get; }

        bool HasGoalPositions(ActionBase action);

        bool HasGoalKeeperPositions(ActionBase action);

        bool HasOpponentGoalKeeper(GameEnums.ActionType st);

        GameEnums.GameSituation GetGameSituation();


        /// <summary>
        /// Unlike the parameterless overload, this one takes an optional game time and a period
        /// number and may return null.
        /// </summary>
        GameEnums.GameSituation? GetGameSituation(int? gametime, int periodno);

        int? OtherClientGoals(int? gametime, int periodno);

        IList<ActionDisplay> SortedDisplayList(SELDEREXSettings settings, int periodnumber);

        IList<DrawEvent> ShotDrawingList(double currW, double currH, SELDEREXSettings settings, int periodnumber);

        ActionBase Get(int shotid);

        ActionBase Save(ActionBase shot);

        void Delete(int shotid);
    }
}
