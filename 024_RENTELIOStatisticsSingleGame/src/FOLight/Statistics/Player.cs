using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.FOLight.Statistics
{
    /// <summary>
    /// PlayerBase holding the player
    /// </summary>
    public class PlayerBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlayerBase"/> class.
        /// </summary>
        /// <param name="player">The player<see cref="Domain.Player"/></param>
        public PlayerBase(Domain.Player player)
        {
            this.Player = player;
        }

        /// <summary>
        /// Gets the Player
        /// </summary>
        public Domain.Player Player { get; private set; }
    }

    /// <summary>
    /// PlayerStat of the game
    /// </summary>
    public class Player : PlayerBase
    {
        /// <summary>
        /// Gets the PeriodStat
        /// </summary>
        public List<PlayerPeriod> PeriodStat { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Player"/> class.
        /// </summary>
        /// <param name="player">The player<see cref="Domain.Player"/></param>
        public Player(Domain.Player player) : base(player)
        {
            PeriodStat = new List<PlayerPeriod>();
            // Periods are taken when the player stats are built; periods added later get no entry.
            foreach (var period in player.Team.Game.Periods.OrderBy(x => x.Number))
                PeriodStat.Add(new PlayerPeriod(period, player));
        }

        /// <summary>
        /// The getFOStatSum
        /// </summary>
        /// <param name="selector">The selector<see cref="Func{PlayerPeriod, FOStat}"/></param>
        /// <returns>The <see cref="FOStat"/></returns>
        FOStat getFOStatSum(Func<PlayerPeriod, FOStat> selector)
        {
            // Every call builds a fresh FOStat, so changing the result does not change the stored
            // counts.
            var p = PeriodStat.Select(selector);
            return new FOStat()
            {
                Won = p.Sum(x => x.Won),
                Lost = p.Sum(x => x.Lost)
            };
        }

        /// <summary>
        /// Gets the DefensiveZone
        /// </summary>
        public FOStat DefensiveZone => getFOStatSum(x => x.DefensiveFO);

        /// <summary>
        /// Gets the NeutralFO
        /// </summary>
        public FOStat NeutralFO => getFOStatSum(x => x.NeutralZone);

        /// <summary>
        /// Gets the OffensiveFO
        /// </summary>
        public FOStat OffensiveFO => getFOStatSum(x => x.OffensiveFO);

        /// <summary>
        /// Gets the TotalFO
        /// </summary>
        public FOStat TotalFO => getFOStatSum(x => x.TotalFO);

        /// <summary>
        /// Gets the FOPercent
        /// </summary>
        public double FOPercent
        {
            get
            {
                // Zero wins returns 0, which also avoids dividing by a zero total; e.g. 6 won of
                // 10 gives 60.
                if (TotalFO.Won == 0) return 0;
                return (double)TotalFO.Won / (double)TotalFO.Total * 100;
            }
        }

        /// <summary>
        /// Defines the NAString
        /// </summary>
        const string NAString = "N/A";

        /// <summary>
        /// Gets the FOPercentDisplay
        /// </summary>
        public string FOPercentDisplay
        {
            get
            {
                // "N/A" is shown whenever no faceoff was won, even if some were lost.
                if (TotalFO.Won == 0) return NAString;
                return FOPercent.ToPercentDisplay(true);
            }
        }
    }

    /// <summary>
    /// PlayerPeriod
    /// </summary>
    public class PlayerPeriod : PlayerBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlayerPeriod"/> class.
        /// </summary>
        /// <param name="period">The period<see cref="Domain.Period"/></param>
        /// <param name="player">The player<see cref="Domain.Player"/></param>
        public PlayerPeriod(Domain.Period period, Domain.Player player) : base(player)
        {
            this.Period = period;

            LeftZone = new FOStat();
            NeutralZone = new FOStat();
            RightZone = new FOStat();
        }

        /// <summary>
        /// Gets or sets the Period
        /// </summary>
        public Domain.Period Period { get; set; }

        /// <summary>
        /// Gets the LeftZone
        /// </summary>
        public FOStat LeftZone { get; private set; }

        /// <summary>
        /// Gets the NeutralZone
        /// </summary>
        public FOStat NeutralZone { get; private set; }

        /// <summary>
        /// Gets the RightZone
        /// </summary>
        public FOStat RightZone { get; private set; }

        /// <summary>
        /// The IncLeftFOWon
        /// </summary>
        internal void IncLeftFOWon() { LeftZone.Won++; }

        /// <summary>
        /// The IncLeftFOLost
        /// </summary>
        internal void IncLeftFOLost() { LeftZone.Lost++; }

        /// <summary>
        /// The IncNeutralFOWon
        /// </summary>
        internal void IncNeutralFOWon() { NeutralZone.Won++; }

        /// <summary>
        /// The IncNeutralFOLost
        /// </summary>
        internal void IncNeutralFOLost() { NeutralZone.Lost++; }

        /// <summary>
        /// The IncRightFOWon
        /// </summary>
        internal void IncRightFOWon() { RightZone.Won++; }

        /// <summary>
        /// The IncRightFOLost
        /// </summary>
        internal void IncRightFOLost() { RightZone.Lost++; }
        
        /// <summary>
        /// Gets the OffensiveFO
        /// </summary>
        public FOStat OffensiveFO { get { return Period.GetOffensiveZone(this.Player.Team.TeamType) == Base.Enums.GameEnums.Zone.Left ? LeftZone : RightZone; } }

        /// <summary>
        /// Gets the DefensiveFO
        /// </summary>
        public FOStat DefensiveFO { get { return Period.GetDefensiveZone(this.Player.Team.TeamType) == Base.Enums.GameEnums.Zone.Left ? LeftZone : RightZone; } }

        /// <summary>
        /// Gets the TotalFO
        /// </summary>
        public FOStat TotalFO { get { return new FOStat() { Won = LeftZone.Won + NeutralZone.Won + RightZone.Won, Lost = LeftZone.Lost + NeutralZone.Lost + RightZone.Lost }; } }
    }
}
