/*
 * Records one player's face-off wins and losses in a single period, split into left, neutral and
 * right zones. The internal increment methods change the three zone FOStat objects in place, since
 * FOStat is a reference type here. The offensive and defensive views hand back one of those same
 * objects, chosen from the period's zone for the player's team type.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.FaceOff.Domain;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics
{
    public class PlayerPeriod : PlayerBase
    {
        public Period Period { get; private set; }

        #region LeftZoneFO
        public FOStat LeftZoneFO { get;  private set;}
        /// <summary>
        /// Changes the stored object directly, so every reader holding LeftZoneFO or OffensiveFO
        /// sees the new count.
        /// </summary>
        internal void IncLeftFOWon()
        {
            this.LeftZoneFO.Won++;
        }
        internal void IncLeftFOLost()
        {
            this.LeftZoneFO.Lost++;
        }
        #endregion

        #region NeutralFO
        public FOStat NeutralFO { get;  private set;}
        internal void IncNeutralFOWon()
        {
            this.NeutralFO.Won++;
        }
        internal void IncNeutralFOLost()
        {
            this.NeutralFO.Lost++;
        }
        #endregion

        #region RightFO
        public FOStat RightZoneFO { get;  private set;}
        internal void IncRightFOWon()
        {
            this.RightZoneFO.Won++;
        }
        internal void IncRightFOLost()
        {
            this.RightZoneFO.Lost++;
        }
        #endregion

        #region Offense/Defense
        public FOStat OffensiveFO
        {
            get
            {
                // Returns the stored object itself, not a copy. Any zone other than Left,
                // including unexpected values, maps to the right zone.
                if (Period.GetOffensiveZone(Player.Team.TeamType) == GameEnums.Zone.Left)
                { return this.LeftZoneFO; }
                else { return this.RightZoneFO; }
            }
        }
        public FOStat DefensiveFO
        {
            get
            {
                if (Period.GetDefensiveZone(Player.Team.TeamType) == GameEnums.Zone.Left)
                { return this.LeftZoneFO; }
                else { return this.RightZoneFO; }
            }
        }
        #endregion

        /// <summary>
        /// Builds a new object on each read, for example left 2-1, neutral 3-0 and right 1-2 give 6
        /// won and 3 lost. Changing the result does not alter the period.
        /// </summary>
        public FOStat TotalFO
        {
            get
            {
                return new FOStat()
                {
                    Won = this.LeftZoneFO.Won + this.NeutralFO.Won + this.RightZoneFO.Won,
                    Lost = this.LeftZoneFO.Lost + this.NeutralFO.Lost + this.RightZoneFO.Lost
                };
            }
        }

        public PlayerPeriod(Period period, Domain.Player player)
            : base(player)
        {
            this.Period = period;

            // All three zone objects are created here because the increment methods and the totals
            // read them without any null check.
            this.LeftZoneFO = new FOStat();
            this.NeutralFO = new FOStat();
            this.RightZoneFO = new FOStat();
            

        }
    }
}
