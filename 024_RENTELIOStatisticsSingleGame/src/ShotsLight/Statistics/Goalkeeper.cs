/*
 * Holds statistic counters for players. PlayerBase keeps per-player tallies that change only
 * through its internal Inc and Set methods. Players in position GK or EG also get a Goalkeeper
 * object for figures against them. Player adds one PlayerPeriod per game period, ordered by period
 * number, and each of those is itself a PlayerBase with its own counters and its own goalkeeper
 * object. Goalkeeper derives saves and save percentage from shots and goals against, and keeps PP
 * and EQ goals and saves apart.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain;

namespace RENTELIO.Statistics.SingleGame.ShotsLight.Statistics
{
    public class PlayerBase
    {
        public Domain.Player Player { get; private set; }
        public PlayerBase(Domain.Player player)
        {
            this.Player = player;

            // The position is checked once at construction; other positions keep GKStat null, so
            // HasGKStat is false for them.
            if ((player.Position == Base.Enums.PlayerEnums.Position.GK) ||
                    (player.Position == Base.Enums.PlayerEnums.Position.EG))
            {
                if (this.GKStat == null)
                {
                    this.GKStat = new Goalkeeper(this);
                }
            }
        }

        public int Goals { get; private set; }
        internal void IncGoals() { Goals++; }

        public int ShotsOnGoal { get; private set; }
        internal void IncShotsOnGoal() { ShotsOnGoal++; }
        /// <summary>
        /// Overwrites the count instead of adding to it, unlike IncShotsOnGoal.
        /// </summary>
        internal void SetShotsOnGoal(int sog) { ShotsOnGoal = sog; }

        public int SSG { get; private set; }
        /// <summary>
        /// The Inc methods with a count add c at once; the default adds 1.
        /// </summary>
        internal void IncSSG(int c = 1) { SSG += c; }

        public int SPG { get; private set; }
        internal void IncSPG(int c = 1) { SPG += c; }

        public int SBL { get; private set; }
        internal void IncSBL(int c = 1) { SBL += c; }

        public int SBLA { get; private set; }
        internal void IncSBLA(int c = 1) { SBLA += c; }

        public int BDCK { get; private set; }
        internal void IncBDCK(int c = 1) { BDCK += c; }

        public int BDCKA { get; private set; }
        internal void IncBDCKA(int c = 1) { BDCKA += c; }


        public Goalkeeper GKStat { get; internal set; }


        public bool HasGKStat { get { return GKStat != null; } }

        public int Giveaways { get; private set; }
        internal void IncGiveaways(int c = 1) { Giveaways += c; }

        public int Takeaways { get; private set; }
        internal void IncTakeaways(int c = 1) { Takeaways += c; }
    }





    #region PlayerStatisticObjects
    #region Goalkeepers
    public class Goalkeeper // GK statistic infos
    {
        public const string NAString = "N/A";

        #region Properties
        public PlayerBase PlayerStat { get; private set; }
        public Goalkeeper(PlayerBase playerstat) { this.PlayerStat = playerstat; }

        public int GoalAgainst { get; private set; }
        internal void IncGoalAgainst() { GoalAgainst++; }

        public int ShotsOnGoalAgainst { get; private set; }
        internal void IncShotsOnGoalAgainst() { ShotsOnGoalAgainst++; }
        internal void SetShotsOnGoalAgainst(int count) { ShotsOnGoalAgainst = count; }

        /// <summary>
        /// Example: 30 shots on goal against and 3 goals against give 27 saves.
        /// </summary>
        public int Saves { get { return ShotsOnGoalAgainst - GoalAgainst; } }

        /// <summary>
        /// Example: 27 saves of 30 shots gives 90.0; with no shots against it is 0 instead of
        /// dividing by zero.
        /// </summary>
        public double SavePercent { get { return ShotsOnGoalAgainst == 0 ? 0.00 : (((double)Saves / (double)ShotsOnGoalAgainst) * 100); } }

        public int PPGoalsAgainst { get; private set; }
        internal void IncPPGoalsAgainst(int c = 1) { PPGoalsAgainst += c; }

        public int EQGoalsAgainst { get; private set; }
        internal void IncEQGoalsAgainst(int c = 1) { EQGoalsAgainst += c; }

        /// <summary>
        /// PP and EQ shot totals are sums of their own save and goal counters and do not read
        /// ShotsOnGoalAgainst, so the totals are only as consistent as the counters fed to them.
        /// </summary>
        public int PPSOGAgainst { get { return PPSaves + PPGoalsAgainst; } }
        public int EQSOGAgainst { get { return EQSaves + EQGoalsAgainst; } }

        public int PPSaves { get; private set; }
        internal void IncPPSaves(int c = 1) { PPSaves += c; }

        public int EQSaves { get; private set; }
        internal void IncEQSaves(int c = 1) { EQSaves += c; }

        public string SavePercentDisplay
        {
            get
            {
                // Zero saves shows "N/A" even when there were shots, e.g. 5 shots and 5 goals
                // against.
                return Saves == 0
                        ? NAString
                        : SavePercent.ToPercentDisplay(true);
            }
        }
        #endregion Properties
    }
    #endregion


    #region Players
    public class Player : PlayerBase
    {
        public List<PlayerPeriod> PeriodStat { get; private set; }
        public Player(Domain.Player player) : base(player)
        {
            this.PeriodStat = new List<PlayerPeriod>();
            // Periods are taken from the player's team's game, so each period of that game gets
            // exactly one entry.
            foreach (var period in player.Team.Game.Periods.OrderBy(x => x.Number)) //damit später die ToString Ausgaben nach Perioden sortiert sind
            {
                this.PeriodStat.Add(new PlayerPeriod(player, period));
            }
        }
    }
    #endregion Players
    #region PeriodPlayers
    /// <summary>
    /// Inherits every counter and, for GK or EG players, gets its own GKStat, so period figures are
    /// kept apart from the player's totals.
    /// </summary>
    public class PlayerPeriod : PlayerBase //not 100% correct but i dont want to change all statistics
    {
        public Domain.Period Period { get; private set; }
        public PlayerPeriod(Domain.Player player, Domain.Period period) : base(player)
        {
            this.Period = period;
        }
    }
    #endregion PeriodPlayers
    #endregion PlayerStatisticObjects
}
