/*
 * Accumulates scoring-chance counts for a team or a player by outcome type (G, SOG, SPG, SBL) and
 * by zone A to D, plus a total per type. The SetData overloads add one chance matrix onto the
 * current values. SetTeamTotal and SetPlayerTotal sum such matrices over a list of periods, so
 * repeated calls keep adding rather than replacing. Only zone A has a combined total across types.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;

using static RENTELIO.Statistics.SingleGame.Shots.Statistics.ScoringCance.ScoringChanceType;

namespace RENTELIO.Statistics.SingleGame.Shots.Statistics {

    public class ScoringChance {

        #region ZoneA

        /// <summary>
        /// Sum of the four outcome types in zone A: 1 goal, 3 shots on goal, 2 SPG and 1 SBL give
        /// 7.
        /// </summary>
        public int TotalZoneA => GZoneA + SOGZoneA + SPGZoneA + SBLZoneA;

        public int GZoneA { get; private set; }

        public int SOGZoneA { get; private set; }

        public int SPGZoneA { get; private set; }

        public int SBLZoneA { get; private set; }

        #endregion ZoneA

        #region ZoneB

        public int GZoneB { get; private set; }

        public int SPGZoneB { get; private set; }

        public int SOGZoneB { get; private set; }

        public int SBLZoneB { get; private set; }

        #endregion ZoneB

        #region ZoneC

        public int GZoneC { get; private set; }

        public int SPGZoneC { get; private set; }

        public int SOGZoneC { get; private set; }

        public int SBLZoneC { get; private set; }

        #endregion ZoneC

        #region ZoneD

        public int GZoneD { get; private set; }

        public int SPGZoneD { get; private set; }

        public int SOGZoneD { get; private set; }

        public int SBLZoneD { get; private set; }

        #endregion ZoneD

        #region TotalZone=

        /// <summary>
        /// The per-type totals are read from the type-only index of the chance matrix, not added up
        /// from the four zone properties.
        /// </summary>
        public int GTotal { get; private set; }

        public int SOGTotal { get; private set; }

        public int SPGTotal { get; private set; }

        public int SBLTotal { get; private set; }

        #endregion TotalZone=

        /// <summary>
        /// Adds rather than assigns: every zone and total count from the team matrix goes onto the
        /// current value, so applying the same periods twice doubles them.
        /// </summary>
        internal void SetData(ScoringCance.TeamChances tc) {
            GZoneA += tc.Chances[G, GameEnums.ScoringChanceZone.A];
            SOGZoneA += tc.Chances[SOG, GameEnums.ScoringChanceZone.A];
            SPGZoneA += tc.Chances[SPG, GameEnums.ScoringChanceZone.A];
            SBLZoneA += tc.Chances[SBL, GameEnums.ScoringChanceZone.A];

            GZoneB += tc.Chances[G, GameEnums.ScoringChanceZone.B];
            SOGZoneB += tc.Chances[SOG, GameEnums.ScoringChanceZone.B];
            SPGZoneB += tc.Chances[SPG, GameEnums.ScoringChanceZone.B];
            SBLZoneB += tc.Chances[SBL, GameEnums.ScoringChanceZone.B];

            GZoneC += tc.Chances[G, GameEnums.ScoringChanceZone.C];
            SOGZoneC += tc.Chances[SOG, GameEnums.ScoringChanceZone.C];
            SPGZoneC += tc.Chances[SPG, GameEnums.ScoringChanceZone.C];
            SBLZoneC += tc.Chances[SBL, GameEnums.ScoringChanceZone.C];

            GZoneD += tc.Chances[G, GameEnums.ScoringChanceZone.D];
            SOGZoneD += tc.Chances[SOG, GameEnums.ScoringChanceZone.D];
            SPGZoneD += tc.Chances[SPG, GameEnums.ScoringChanceZone.D];
            SBLZoneD += tc.Chances[SBL, GameEnums.ScoringChanceZone.D];

            GTotal += tc.Chances[G];
            SOGTotal += tc.Chances[SOG];
            SPGTotal += tc.Chances[SPG];
            SBLTotal += tc.Chances[SBL];
        }

        /// <summary>
        /// Makes the same additions as the team overload, taking the matrix from one player's
        /// chances.
        /// </summary>
        internal void SetData(ScoringCance.PlayerChances tc) {
            GZoneA += tc.Chances[G, GameEnums.ScoringChanceZone.A];
            SOGZoneA += tc.Chances[SOG, GameEnums.ScoringChanceZone.A];
            SPGZoneA += tc.Chances[SPG, GameEnums.ScoringChanceZone.A];
            SBLZoneA += tc.Chances[SBL, GameEnums.ScoringChanceZone.A];

            GZoneB += tc.Chances[G, GameEnums.ScoringChanceZone.B];
            SOGZoneB += tc.Chances[SOG, GameEnums.ScoringChanceZone.B];
            SPGZoneB += tc.Chances[SPG, GameEnums.ScoringChanceZone.B];
            SBLZoneB += tc.Chances[SBL, GameEnums.ScoringChanceZone.B];

            GZoneC += tc.Chances[G, GameEnums.ScoringChanceZone.C];
            SOGZoneC += tc.Chances[SOG, GameEnums.ScoringChanceZone.C];
            SPGZoneC += tc.Chances[SPG, GameEnums.ScoringChanceZone.C];
            SBLZoneC += tc.Chances[SBL, GameEnums.ScoringChanceZone.C];

            GZoneD += tc.Chances[G, GameEnums.ScoringChanceZone.D];
            SOGZoneD += tc.Chances[SOG, GameEnums.ScoringChanceZone.D];
            SPGZoneD += tc.Chances[SPG, GameEnums.ScoringChanceZone.D];
            SBLZoneD += tc.Chances[SBL, GameEnums.ScoringChanceZone.D];

            GTotal += tc.Chances[G];
            SOGTotal += tc.Chances[SOG];
            SPGTotal += tc.Chances[SPG];
            SBLTotal += tc.Chances[SBL];
        }

        /// <summary>
        /// Adds each period's team matrix in turn; an empty list leaves all counts unchanged.
        /// </summary>
        internal void SetTeamTotal(List<ScoringCance.TeamChancePeriod> periods) {
            foreach (var period in periods) {
                SetData(period.TeamChances);
            }
        }

        /// <summary>
        /// Collects, from every period, the player-chance entries whose player id equals plrid and
        /// adds each one. A player listed in periods 1 and 3 contributes two matrices, and an id
        /// found nowhere changes nothing.
        /// </summary>
        internal void SetPlayerTotal(List<ScoringCance.TeamChancePeriod> periods, int plrid)
          => periods.SelectMany(x => x.PlayerChances.Where(pc => pc.Player.Id == plrid)).ToList().ForEach(SetData);
    }
}
