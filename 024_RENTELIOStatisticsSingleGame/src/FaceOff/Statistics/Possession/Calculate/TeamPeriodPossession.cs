/*
 * Holds one team's possession statistics for one period. They sit in two 4 by 4 grids of
 * PossessionStatistics, one split by zone and advantage and one by zone and standing. Each grid
 * has Total cells reached through PossessionZone.Total and the Total enum values, and cells are
 * created on first read. Public indexers take the game's enums and convert them, so callers never
 * index the grids directly. The class also holds the zone-to-zone timing grids, the longest runs,
 * and the possession time weighted by goals.
 */
using FO = RENTELIO.Base.Enums.GameEnums;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.Calculate
{
   public class TeamPeriodPossession
    {
        /// <summary>
        /// Indexed by zone and advantage. The Total cells are ordinary buckets that hold only what
        /// callers add to them; they are not computed sums of the other cells.
        /// </summary>
        PossessionStatistics[,] _Poss;
        /// <summary>
        /// Indexed by zone and standing. It is kept apart from _Poss so standing counts and
        /// advantage counts never share a cell.
        /// </summary>
        PossessionStatistics[,] _PossStand;

        public int PeriodId { get; private set; }
        public FO.HomeGuest TeamType { get; private set; }

        public TeamPossessionEffiency PossessionEffiencyDefZone { get; private set; }
        public TeamPossessionEffiency PossessionEffiencyNeutralZone { get; private set; }

        public int MaxPossessionTime { get; set; }// maxpussession over all
        public int MaxPossessionTimeEQ { get; set; }// maxpussession even strenght
        public int MaxPossessionTimePP { get; set; }// maxpussession powerplay
        public int MaxPossessionTimeSH { get; set; }// maxpussession short strenght

        public int MaxPossessionTimeTied { get; set; }
        public int MaxPossessionTimeLeading { get; set; }
        public int MaxPossessionTimeTrailing { get; set; }

        /// <summary>
        /// Goals scored on the last second of a possession, each multiplied by that possession's
        /// length; TotalGF counts the same goals.
        /// </summary>
        public int TotalGFPT { get; set; }
        public int TotalGF { get; set; }

        /// <summary>
        /// Creates the bucket lazily, so any read adds it. The cast enum values must lie in 0..3.
        /// </summary>
        PossessionStatistics this[PossessionZone z, PossessionTeamAdv a]
        {
            get
            {
                PossessionStatistics val = _Poss[(int)z, (int)a];
                if (val==null)
                {
                    val = new PossessionStatistics();
                    _Poss[(int)z, (int)a] = val;
                }
                return val;
            }
        }
        PossessionStatistics this[PossessionZone z, PossessionTeamStanding a    ]
        {
            get
            {
                PossessionStatistics val = _PossStand[(int)z, (int)a];
                if (val == null)
                {
                    val = new PossessionStatistics();
                    _PossStand[(int)z, (int)a] = val;
                }
                return val;
            }
        }

        /// <summary>
        /// The game-enum overloads are told apart by argument type: a TeamAdvantage selects the
        /// advantage grid, and a TeamStandingType selects the standing grid.
        /// </summary>
        public PossessionStatistics this[FO.Zone zone, FO.TeamAdvantage adv]
        {
            get{
                return this[EnumExtensions.ToPossessionZone(zone), EnumExtensions.ToPossessionTeamAdv(adv)];
            }
        }
        public PossessionStatistics this[FO.Zone zone, FO.TeamStandingType standingtype]
        {
            get{ 
                return this[EnumExtensions.ToPossessionZone(zone), EnumExtensions.ToPossessionTeamStanding(standingtype )];
            }
        }
        /// <summary>
        /// Zone total over all advantages, which is the Total advantage column of the zone's row.
        /// </summary>
        public PossessionStatistics this[FO.Zone zone]
        {
            get{
                return this[EnumExtensions.ToPossessionZone(zone), PossessionTeamAdv.Total];
            }
        }
        /// <summary>
        /// Advantage total over all zones, from the PossessionZone.Total row.
        /// </summary>
        public PossessionStatistics this[FO.TeamAdvantage adv]
        {
            get{ 
                return this[PossessionZone.Total,EnumExtensions.ToPossessionTeamAdv (adv)]; 
            }
        }
        /// <summary>
        /// Standing total over all zones, taken from the standing grid rather than the advantage
        /// grid.
        /// </summary>
        public PossessionStatistics this[FO.TeamStandingType type]
        {
            get{
                return this[PossessionZone.Total, EnumExtensions.ToPossessionTeamStanding(type)];
            }
        }
        /// <summary>
        /// The same cell as the overall total of the advantage grid. Calculate adds time,
        /// possessions, goals, shots on goal and shots here.
        /// </summary>
        public PossessionStatistics Total
        {
            get { return this[PossessionZone.Total, PossessionTeamAdv.Total]; }
        }
        /// <summary>
        /// A distinct cell in the standing grid. Increments through Total or the advantage indexers
        /// never reach it.
        /// </summary>
        public PossessionStatistics TotalStanding
        {
            get { return this[PossessionZone.Total, PossessionTeamStanding.Total]; }
        }

        #region Maxpossessiontime

        /// <summary>
        /// Advantages other than EQ, PP and SH read the even-strength maximum, while SetMax ignores
        /// them.
        /// </summary>
        public int GetMax(FO.TeamAdvantage adv)
        {
            switch (adv)
            {
                case FO.TeamAdvantage.EQ: return MaxPossessionTimeEQ;
                case FO.TeamAdvantage.PP: return MaxPossessionTimePP;
                case FO.TeamAdvantage.SH: return MaxPossessionTimeSH;
                default: return MaxPossessionTimeEQ;
            }
        }

        public void SetMax(FO.TeamAdvantage adv, int value)
        {
            switch (adv)
            {
                case FO.TeamAdvantage.EQ: MaxPossessionTimeEQ=value;break;
                case FO.TeamAdvantage.PP:MaxPossessionTimePP = value;break;
                case FO.TeamAdvantage.SH:MaxPossessionTimeSH = value; break;
            }
        }

        /// <summary>
        /// Standings other than Tied, Leading and Trailing read the tied maximum, while SetMax
        /// below ignores them.
        /// </summary>
        public int GetMax(FO.TeamStandingType adv)
        {
            switch (adv)
            {
                case FO.TeamStandingType.Tied: return MaxPossessionTimeTied;
                case FO.TeamStandingType.Leading: return MaxPossessionTimeLeading;
                case FO.TeamStandingType.Trailing: return MaxPossessionTimeTrailing;
                default: return MaxPossessionTimeTied;
            }
        }

        public void SetMax(FO.TeamStandingType type, int value)
        {
            switch (type)
            {
                case FO.TeamStandingType.Tied: MaxPossessionTimeTied=value;break;
                case FO.TeamStandingType.Leading: MaxPossessionTimeLeading=value; break;
                case FO.TeamStandingType.Trailing: MaxPossessionTimeTrailing=value; break;
            }
        }
        #endregion Maxpossessiontime

        /// <summary>
        /// Both grids start empty, and their cells are created on first read through the indexers.
        /// </summary>
        public TeamPeriodPossession(int periodid, FO.HomeGuest teamtype)
        {
            PeriodId = periodid;
            TeamType = teamtype;
            _Poss = new PossessionStatistics[4, 4];//zone => PossessionZone advantage => PossessionTeamAdv
            _PossStand = new PossessionStatistics[4, 4];
            PossessionEffiencyNeutralZone = new TeamPossessionEffiency();
            PossessionEffiencyDefZone = new TeamPossessionEffiency();
        }
    }


}
