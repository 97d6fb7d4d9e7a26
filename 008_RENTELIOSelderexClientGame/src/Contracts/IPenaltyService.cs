/*
 * Declares the penalty contract: listing offences, with penalty shot and AWG flags that default to
 * false, and querying penalties and the game situation for one side at a point in time. Times are
 * passed either as a period number plus the time in that period, or as a single total time.
 */
#region

using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Types.Infrastructure.Messages;

#endregion

namespace RENTELIO.Selderex.Client.Game.Contracts {
    public interface IPenaltyService {
        bool CoincidentalAllowed { get; }
        /// <summary>
        /// Both offence ids are nullable ints, so either one may be absent.
        /// </summary>
        int? PenaltyShotOffenceId { get; }
        int? AWGOffenceId { get; }
        IList<Offence> GetOffences(bool includePenaltyShot = false, bool includeAWG = false);
        Offence GetOffence(int offenceId);
        List<AccumulatedOffenceCateCategory> GetOffenceCategories();
        IList<PenaltyDisplay> GetCurrentPenalties(int timeInPeriod, int PeriodNumber, bool isHome);
        GameEnums.GameSituation GetGameSituation(int totalTime, bool isHome);
        bool GSAffectingPenaltiesExists(int timeInPeriod, int periodNumber);
        int? GetFirstUnendedPenaltyId(int totalTime, bool isHome);
        bool IsOnlyPenaltyAtCurrentTime(bool isHome);
        bool IsOnlyPenaltyAtTime(int totalTime, bool isHome);
        int? PenaltyToEndAfterGoal(int totalTime, bool allowingIsHome);
        bool EvenCoincidentalPenalties { get; }
        bool PlayerHasMiscAlready(int period, int timeInPeriod, int playerId, bool home);
        List<int> GetPlayerJerseyWithGM(int period, int time, bool ishome);
        void UpdateServedByAndTimes();
    }
}
