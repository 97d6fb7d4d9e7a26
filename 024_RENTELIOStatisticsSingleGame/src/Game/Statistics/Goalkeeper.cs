/*
 * Holds one goalkeeper's counters for a single PlayerBase and derives display values from them.
 * Internal callers increment or set the raw counts, such as goals and shots against, seconds in
 * play and wins. Computed members turn these into saves, save percentages, unofficial figures and
 * a goals-against average. Display strings return the shared "N/A" marker instead of dividing by
 * zero.
 */
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Statistics.Goals;

namespace RENTELIO.Statistics.SingleGame.Game.Statistics
{
    public class Goalkeeper
    {
        public const string NAString = Player.NAString;
        public PlayerBase PlayerStat { get; private set; }

        public Goalkeeper(PlayerBase playerstat)
        {
            this.PlayerStat = playerstat;
            // PlayerStat must be assigned first because the goals-against tracker is built from
            // PlayerStat.Player; a null playerstat throws here.
            this.GoalsAgainst = new TeamGKGoalsAgainst(PlayerStat.Player);
        }

        public bool ShutOut { get; internal set; }

        public bool PlayedIn { get; internal set; }

        public int TotalPlayedIn { get; private set; }
        internal void IncTotalPlayedIn(int c = 1) { this.TotalPlayedIn += c; }
        internal void SetTotalPlayedIn(int c) { this.TotalPlayedIn = c; }

        public string TotalGamePlayedInDisplay
        {
            get
            {
                // Adds the current game only when the keeper played in it; for example,
                // TotalPlayedIn 4 with PlayedIn true shows "5".
                if (!this.PlayedIn)
                    return this.TotalPlayedIn.ToString();

                return (this.TotalPlayedIn + 1).ToString();
            }
        }

        /// <summary>
        /// Power Play Goal Against
        /// </summary>
        public int PPGoalAgainst { get; private set; }
        internal void IncPPGoalsAgainst(int c = 1) { this.PPGoalAgainst += c; }

        /// <summary>
        /// GA PART OF INTERNAL STAT
        /// Even Strength Goal Against
        /// </summary>
        public int EQGoalAgainst { get; private set; }
        internal void IncEQGoalsAgainst(int c = 1) { this.EQGoalAgainst += c; }

        /// <summary>
        /// this count for the team
        /// GA without shootout
        /// PPGA + EQGA + SHGA
        /// </summary>
        public int GoalAgainst { get; private set; }
        /// <summary>
        /// Saves, SavePercent, the unofficial shot total and GAADisplay all read this value.
        /// </summary>
        internal void IncGoalAgainst(int c = 1) { this.GoalAgainst += c; }
        internal void SetGoalAgainst(int c) { this.GoalAgainst = c; }
        public int GWSGoalAgainst { get; private set; }
        internal void IncGWSGoalAgainst() { this.GWSGoalAgainst++; }
        public int GWSScoredAgainst { get; private set; }
        internal void IncGWSScoredAgainst(int c = 1) { this.GWSScoredAgainst += c; }
        public int GWSMissedAgainst { get; private set; }
        internal void IncGWSMissedAgainst(int c = 1) { this.GWSMissedAgainst += c; }
        public int ShotsOnGoalAgainst { get; private set; }
        internal void IncShotsOnGoalAgainst(int c = 1) { this.ShotsOnGoalAgainst += c; }
        internal void SetShotsOnGoalAgainst(int count) { this.ShotsOnGoalAgainst = count; }
        /// <summary>
        /// Goes negative if goals against exceed recorded shots; for example, 3 goals on 2 shots
        /// gives -1.
        /// </summary>
        public int Saves { get { return ShotsOnGoalAgainst - GoalAgainst; } }

        public double SavePercent
        {
            get
            {
                // Guards the division; for example, 30 shots and 2 goals give 28 / 30 * 100 ≈
                // 93.33 before formatting.
                if (ShotsOnGoalAgainst == 0)
                    return 0.0;

                return ((double)(this.ShotsOnGoalAgainst - this.GoalAgainst) / this.ShotsOnGoalAgainst) * 100.0;
            }
        }

        public string SavePercentDisplay
        {
            get
            {
                // Tests saves rather than shots, so 2 shots and 2 goals show N/A rather than 0%.
                if (this.Saves == 0)
                    return NAString;

                return SavePercent.ToPercentDisplay();
            }
        }


        /// <summary>
        /// Null means no manual value was entered, and SavesUnofficialDisplay then falls back to
        /// the computed Saves.
        /// </summary>
        public int? SavesUnofficial { get; private set; }
        internal void SetSavesUnofficial(int? ssg) { this.SavesUnofficial = ssg; }
        public int SavesUnofficialDisplay
        {
            get
            {
                if (!SavesUnofficial.HasValue)
                {
                    // Clamps negative computed saves to 0.
                    if (Saves <= 0)
                        return 0;

                    return Saves;
                }

                return SavesUnofficial.Value;
            }
        }

        public int SOGAUnofficalDisplay
        {
            // Rebuilds shots against from unofficial saves plus official goals against; for
            // example, 25 saves and 3 goals give 28.
            get { return SavesUnofficialDisplay + this.GoalAgainst; }
        }

        public double SavePercentUnofficial
        {
            get
            {
                if (SOGAUnofficalDisplay == 0)
                    return 0.0;

                return ((double)(SavesUnofficialDisplay) / (double)(this.SOGAUnofficalDisplay) * 100.0);
            }
        }

        public string SavePercentUnofficialDisplay
        {
            get
            {
                // A rate of exactly 0.0 shows N/A, whether there were no shots or no saves.
                if (this.SavePercentUnofficial == 0.0)
                    return NAString;

                return SavePercentUnofficial.ToPercentDisplay();
            }
        }

        public int SecondsInPlay { get; internal set; }
        internal void IncSecondsInPlay(int c = 1) { this.SecondsInPlay += c; }
        internal void SetSecondsInPlay(int c) { this.SecondsInPlay = c; }

        public string MIPDisplay { get { return SecondsInPlay.ToRENTELIOGameTimeFormat(); } }
        /// <summary>
        /// Reads through Player.Team.Game.Helper.Time, so any null link in that chain throws.
        /// </summary>
        public int GAADivider { get { return PlayerStat.Player.Team.Game.Helper.Time.GAADivider; } }
        public string GAADisplay
        {
            get
            {
                int sip = this.SecondsInPlay;
                int ga = this.GoalAgainst;
                int divider = PlayerStat.Player.Team.Game.Helper.Time.GAADivider;

                // Either zero would break the division.
                if (sip == 0 || divider == 0)
                    return NAString;

                // Goals are scaled per divider-sized block of seconds; for example, 3 goals over
                // 3600 seconds with a divider of 1800 give 3 / 2 = 1.5.
                return ((double)ga / ((double)sip / (double)divider)).ToPercentDisplay();
            }
        }
        
        public int SO { get; private set; }
        internal void IncSO(int c = 1) { this.SO += c; }
        internal void SetSO(int c) { this.SO = c; }

        public int Win { get; private set; }
        /// <summary>
        /// Win, Tie and Loss can be incremented from outside the assembly, unlike most counters
        /// here.
        /// </summary>
        public void IncWin(int c = 1) { this.Win += c; }
        internal void SetWin(int c) { this.Win = c; }

        public int Tie { get; private set; }
        public void IncTie(int c = 1) { this.Tie += c; }
        internal void SetTie(int c) { this.Tie = c; }

        public int Loss { get; private set; }
        public void IncLoss(int c = 1) { this.Loss += c; }
        internal void SetLoss(int c) { this.Loss = c; }

        public int DressedIn { get; private set; }
        internal void IncDressedIn(int c = 1) { this.DressedIn += c; }
        internal void SetDressedIn(int c) { this.DressedIn = c; }

        /// <summary>
        /// The setter is public, so callers can replace the tracker built in the constructor.
        /// </summary>
        public TeamGKGoalsAgainst GoalsAgainst { get; set; }
    }
}
