/*
 * Counts goals and shots on goal against one goalkeeper, also split into power-play and
 * even-strength saves and goals. Saves and save percentage are derived from the totals. Counters
 * only grow through the internal increments, except ShotsOnGoalAgainst, which
 * SetShotsOnGoalAgainst can overwrite.
 */
using RENTELIO.Base.Extensions;

using static RENTELIO.Base.Enums.GameEnums;

namespace RENTELIO.Statistics.SingleGame.Shots.Statistics {
    public class Goalkeeper {

        public const string NAString = "N/A";

        public PlayerBase PlayerStat { get; private set; }

        public Goalkeeper(PlayerBase playerstat) {
            PlayerStat = playerstat;
        }

        #region Goal Against

        public int GoalAgainst { get; private set; }

        internal void IncGoalAgainst() {
            GoalAgainst++;
        }

        #endregion Goal Against

        #region ShotsOnGoalAgainst

        public int ShotsOnGoalAgainst { get; private set; }

        internal void IncShotsOnGoalAgainst() {
            ShotsOnGoalAgainst++;
        }

        internal void SetShotsOnGoalAgainst(int count) {
            ShotsOnGoalAgainst = count;
        }

        #endregion ShotsOnGoalAgainst

        #region Save

        /// <summary>
        /// Derived rather than counted: 30 shots against with 3 goals gives 27 saves.
        /// </summary>
        public int Saves => ShotsOnGoalAgainst - GoalAgainst;

        /// <summary>
        /// Returns 0 when there are no shots against, instead of dividing by zero; 27 saves from 30
        /// shots gives 90.
        /// </summary>
        public double SavePercent {
            get {
                if (ShotsOnGoalAgainst == 0)
                    return 0;
                return ((double)Saves / ShotsOnGoalAgainst) * 100;
            }
        }

        #endregion Save

        #region PPGoalsAgainst

        public int PPGoalsAgainst { get; private set; }

        internal void IncPPGoalsAgainst(int c = 1) {
            PPGoalsAgainst += c;
        }

        #endregion PPGoalsAgainst

        #region EQGoalsAgainst

        public int EQGoalsAgainst { get; private set; }

        internal void IncEQGoalsAgainst(int c = 1) {
            EQGoalsAgainst += c;
        }

        #endregion EQGoalsAgainst

        #region PPSOGAgainst

        /// <summary>
        /// Built from the separate PP and EQ counters, so these sums need not match
        /// ShotsOnGoalAgainst.
        /// </summary>
        public int PPSOGAgainst => PPSaves + PPGoalsAgainst;

        public int EQSOGAgainst => EQSaves + EQGoalsAgainst;

        #endregion PPSOGAgainst

        #region PPSaves

        public int PPSaves { get; private set; }

        internal void IncPPSaves(int c = 1) {
            PPSaves += c;
        }

        #endregion PPSaves

        #region EQSaves

        public int EQSaves { get; private set; }

        internal void IncEQSaves(int c = 1) {
            EQSaves += c;
        }

        #endregion EQSaves

        /// <summary>
        /// Shows N/A whenever Saves is 0, which includes a goalkeeper beaten on every shot, e.g. 2
        /// shots and 2 goals.
        /// </summary>
        public string SavePercentDisplay =>
            Saves == 0
            ? NAString
            : SavePercent.ToPercentDisplay(true);
    }
}
