using System.Collections.Generic;
using System.Linq;
using RENTELIO.Statistics.SingleGame.Game.Domain;

namespace RENTELIO.Statistics.SingleGame.Game.Statistics
{
    /// <summary>
    /// Whole-game figures for one player, with one PlayerPeriod per game period held alongside.
    /// </summary>
    public class Player : PlayerBase
    {
        public List<PlayerPeriod> PeriodStat { get; private set; }


        public Player(RENTELIO.Statistics.SingleGame.Game.Domain.Player player) : base(player)
        {
            this.PeriodStat = new List<PlayerPeriod>();

            // Ordered by period number so PeriodStat runs first to last regardless of the order of
            // the game's periods.
            foreach (Period per in this.Player.Team.Game.Periods.OrderBy((x) => { return x.Number; }))
                this.PeriodStat.Add(new PlayerPeriod(per.Number, player));
        }

        /// <summary>
        /// Removes goalkeeper figures from the game total and every period together so HasGKStat
        /// agrees across them.
        /// </summary>
        internal void ClearGKStat()
        {
            this.GKStat = null;

            foreach (PlayerPeriod pp in this.PeriodStat)
                pp.GKStat = null;
        }

        /// <summary>
        /// Goal That To Goal
        /// 
        /// Event Category: GL
        /// </summary>
        public int GTG { get; private set; }
        internal void IncGTG() { this.GTG++; }

        /// <summary>
        /// Goal That Win The Game
        /// 
        /// Event Category: GL
        /// </summary>
        public int GWG { get; private set; }
        internal void IncGWG() { this.GWG++; }

        //////////////////////////GWS

        /// <summary>
        /// Goal Wins Shootout
        /// 
        /// Event Category: BGAS_GL  BGAS_PP
        /// Define: Event Cateogry P or G And SO-W-Code == yes
        /// </summary>
        public int GWS { get; private set; }
        internal void IncGWS() { this.GWS++; }

        /// <summary>
        /// Goal Wins Shootout
        /// 
        /// Event Category: BGAS_GL
        /// Define: Event Cateogry P or G And SO-W-Code == yes
        /// </summary>
        public int GWSG { get; private set; }
        internal void IncGWSG(int c = 1) { this.GWSG += c; }

        /// <summary>
        /// Goal Wins Shootout
        /// 
        /// Event Category: BGAS_PP
        /// Define: Event Cateogry P or G And SO-W-Code == yes
        /// </summary>
        public int GWSM { get; private set; }
        internal void IncGWSM(int c = 1) { this.GWSM += c; }
    }
}
