/*
 * Tracks goal counts split by manpower situation and special goal type, using POICountEnum values
 * as array indexes. TeamGoalsForAgainst keeps one team's goals scored (row 0) and conceded (row
 * 1), filled by ApplyData from a GoalsByPlayerCount for one period or for the whole game. It reads
 * them back per slot or summed by game situation. TeamGKGoalsAgainst holds the same kind of
 * per-slot counts for a single goalkeeper. TeamGKGoalAgainstList groups those per goalkeeper,
 * creates an entry on first lookup by player and sums totals across all of them.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Statistics.Goals.Calculate;

namespace RENTELIO.Statistics.SingleGame.Game.Statistics.Goals
{
    /// <summary>
    /// Goals against for one goalkeeper, one int per POICountEnum slot. The array length of 12
    /// matches the enum's twelve members, so casting any member gives a valid index.
    /// </summary>
    public class TeamGKGoalsAgainst
    {
        public Domain.Player GK { get; set; }
        public int[] _GoalsAgainst = new int[12];
        public TeamGKGoalsAgainst(Domain.Player player)
        {
            GK = player;
        }
        /// <summary>
        /// Reads or writes the slot for e directly; for example this[FourOnFive] uses index 8.
        /// </summary>
        public int this[TeamGoalsForAgainst.POICountEnum e]
        {
            get
            {
                return _GoalsAgainst[(int)e];
            }
            set
            {
                _GoalsAgainst[(int)e] = value;
            }
        }

        /// <summary>
        /// Overwrites, rather than adds to, this goalkeeper's slots with those of stat. Every slot
        /// except ENG is copied, ENG keeps its current value, and GK is left unchanged.
        /// </summary>
        public void ApplyStat(TeamGKGoalsAgainst stat)
        {
            _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.FiveOnFive] = stat[TeamGoalsForAgainst.POICountEnum.FiveOnFive];
            _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.FiveOnFour] = stat[TeamGoalsForAgainst.POICountEnum.FiveOnFour];
            _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.FiveOnThree] = stat[TeamGoalsForAgainst.POICountEnum.FiveOnThree];
            _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.FourOnFive] = stat[TeamGoalsForAgainst.POICountEnum.FourOnFive];
            _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.FourOnFour] = stat[TeamGoalsForAgainst.POICountEnum.FourOnFour];
            _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.FourOnThree] = stat[TeamGoalsForAgainst.POICountEnum.FourOnThree];
            _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.ThreeOnFive] = stat[TeamGoalsForAgainst.POICountEnum.ThreeOnFive];
            _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.ThreeOnFour] = stat[TeamGoalsForAgainst.POICountEnum.ThreeOnFour];
            _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.ThreeOnThree] = stat[TeamGoalsForAgainst.POICountEnum.ThreeOnThree];
            _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.PS] = stat[TeamGoalsForAgainst.POICountEnum.PS];
            _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.GWS] = stat[TeamGoalsForAgainst.POICountEnum.GWS];
        }

        /// <summary>
        /// Sums eleven slots: every manpower split plus PS and GWS, but not ENG. A goalkeeper with
        /// 2 at FiveOnFive, 1 at PS and 3 at ENG totals 3.
        /// </summary>
        public int GetTotal()
        {
            return _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.FiveOnFive]
                + _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.FiveOnFour]
                 + _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.FiveOnThree]
                  + _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.FourOnFive]
                   + _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.FourOnFour]
                    + _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.FourOnThree]
                     + _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.ThreeOnFive]
                      + _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.ThreeOnFour]
                       + _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.ThreeOnThree]
                       + _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.PS]
                        + _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.GWS];
        }

        /// <summary>
        /// Equal strength only: 5v5, 4v4 and 3v3.
        /// </summary>
        public int GetTotalEQ()
        {
            return _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.FiveOnFive]
                + _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.FourOnFour]
                 + _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.ThreeOnThree];
        }
        /// <summary>
        /// Splits where the first number in the name is larger: FiveOnFour, FiveOnThree,
        /// FourOnThree. PS, GWS and ENG fall into none of the EQ, PP or SH sums, so those three
        /// together can be less than GetTotal.
        /// </summary>
        public int GetTotalPP()
        {
            return _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.FiveOnFour]
                + _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.FiveOnThree]
                 + _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.FourOnThree];
        }
        /// <summary>
        /// Mirror of GetTotalPP: FourOnFive, ThreeOnFive and ThreeOnFour.
        /// </summary>
        public int GetTotalSH()
        {
            return _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.FourOnFive]
                + _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.ThreeOnFive]
                 + _GoalsAgainst[(int)TeamGoalsForAgainst.POICountEnum.ThreeOnFour];
        }
    }

    /// <summary>
    /// Per-goalkeeper counters, matched by GK.Id rather than by reference.
    /// </summary>
    public class TeamGKGoalAgainstList:List<TeamGKGoalsAgainst>
    {
        /// <summary>
        /// Hides List&lt;T&gt;'s positional indexer, so list[5] finds the goalkeeper whose Id is 5,
        /// not the sixth element. Returns null when none matches, and SingleOrDefault throws
        /// InvalidOperationException if two entries share the Id.
        /// </summary>
        public TeamGKGoalsAgainst this[int playerId]
        {
            get
            {
                return this.SingleOrDefault(x => x.GK.Id == playerId);
            }

        }
        /// <summary>
        /// Get-or-create: reading with an unknown player adds a new zeroed entry, so a plain read
        /// can change Count. A different Player instance with the same Id returns the existing
        /// entry.
        /// </summary>
        public TeamGKGoalsAgainst this[Domain.Player player]
        {
            get
            {
                var stat = this.SingleOrDefault(x => x.GK.Id == player.Id);
                TeamGKGoalsAgainst _t = null;
                if(stat == null)
                {
                    //not created yet
                    _t = new TeamGKGoalsAgainst(player);
                    this.Add(_t);
                }
                else
                {
                    _t = stat;
                }

                return _t;
            }
        }
        /// <summary>
        /// Each list total adds up the matching per-goalkeeper total; an empty list gives 0.
        /// </summary>
        public int GetTotal()
        {
            return this.Sum(x => x.GetTotal());
        }
        public int GetTotalEQ()
        {
            return this.Sum(x => x.GetTotalEQ());
        }
        public int GetTotalPP()
        {
            return this.Sum(x => x.GetTotalPP());
        }
        public int GetTotalSH()
        {
            return this.Sum(x => x.GetTotalSH());
        }
    }

    /// <summary>
    /// Goal counts for one team in both directions, kept in a 2×12 array. Row 0 holds goals the
    /// team scored and row 1 goals against, with columns indexed by POICountEnum. The array stays
    /// null until the first ApplyData call, so that call must come before any indexer read.
    /// </summary>
    public class TeamGoalsForAgainst
    {
        /// <summary>
        /// Member order fixes the array columns: FiveOnFive is 0, FourOnFive 8, ENG 9 and GWS 11.
        /// Reordering or inserting members shifts every index, and the array sizes of 12 are tied
        /// to this count.
        /// </summary>
        public enum POICountEnum {FiveOnFive, FiveOnFour, FiveOnThree,
                                  FourOnFour, FourOnThree,
                                  ThreeOnThree,
                                  ThreeOnFour, ThreeOnFive, FourOnFive,
                                  ENG, PS, GWS};

        private int[,] _GoalsForAgainst;

       
        /// <summary>
        /// Sums the three manpower slots for the situation in the chosen row; PP1 and PP2 give the
        /// same sum, as do SH1 and SH2. ENG, PS and GWS belong to no situation, and any other
        /// GameSituation value throws ArgumentOutOfRangeException.
        /// </summary>
        public int this[bool forTeam, GameEnums.GameSituation gs]
        {
            get
            {
                switch (gs)
                {
                    case GameEnums.GameSituation.EQ:
                        return GetValue(forTeam, new List<POICountEnum>() { POICountEnum.FiveOnFive, POICountEnum.FourOnFour, POICountEnum.ThreeOnThree });
                        
                    case GameEnums.GameSituation.PP1:
                    case GameEnums.GameSituation.PP2:
                        return GetValue(forTeam, new List<POICountEnum>() { POICountEnum.FiveOnFour, POICountEnum.FiveOnThree,POICountEnum.FourOnThree});
                    case GameEnums.GameSituation.SH1:
                    case GameEnums.GameSituation.SH2:
                        return GetValue(forTeam, new List<POICountEnum>() { POICountEnum.FourOnFive, POICountEnum.ThreeOnFour, POICountEnum.ThreeOnFive });
                        
                    default:
                        throw new System.ArgumentOutOfRangeException("gs");
                }
            }
        }
        /// <summary>
        /// One slot: a manpower split such as FiveOnFour, or the special goal types ENG, PS and
        /// GWS.
        /// </summary>
        public int this[bool forTeam, POICountEnum key]
        {
            get { return GetValue(forTeam, new List<POICountEnum>() { key }); }
        }
        /// <summary>
        /// forTeam true reads row 0 and false reads row 1. The result is the sum over keys, so an
        /// empty list gives 0 and a key listed twice counts twice.
        /// </summary>
        int GetValue(bool forTeam, List<POICountEnum> keys)
        {
            int forT = forTeam ? 0 : 1;
            return keys.Sum(x => _GoalsForAgainst[forT, (int)x]);
        }
        /// <summary>
        /// Sums the nine manpower slots of one row, leaving out ENG, PS and GWS.
        /// </summary>
        int GetTotal(bool forTeam)
        {
            int forT = forTeam ? 0 : 1;

            return _GoalsForAgainst[forT, (int)POICountEnum.FiveOnFive]
                + _GoalsForAgainst[forT, (int)POICountEnum.FiveOnFour]
                 + _GoalsForAgainst[forT, (int)POICountEnum.FiveOnThree]
                  + _GoalsForAgainst[forT, (int)POICountEnum.FourOnFive]
                   + _GoalsForAgainst[forT, (int)POICountEnum.FourOnFour]
                    + _GoalsForAgainst[forT, (int)POICountEnum.FourOnThree]
                     + _GoalsForAgainst[forT, (int)POICountEnum.ThreeOnFive]
                      + _GoalsForAgainst[forT, (int)POICountEnum.ThreeOnFour]
                       + _GoalsForAgainst[forT, (int)POICountEnum.ThreeOnThree];
        }

        /// <summary>
        /// Adds (+=) all twelve slots from data into the chosen row, so repeated calls accumulate:
        /// applying the same data twice with forTeam true doubles row 0. One call with true and one
        /// with false fill both rows, and the first call creates the array.
        /// </summary>
        public void ApplyData(GoalsByPlayerCount data, int? period, bool forTeam)
        {
            int forT = forTeam ? 0 : 1;

            this._GoalsForAgainst = this._GoalsForAgainst ?? new int[2, 12];

            _GoalsForAgainst[forT, (int)POICountEnum.FiveOnFive] += GetPeriodOrTotal(data, period)[POICountEnum.FiveOnFive];
            _GoalsForAgainst[forT, (int)POICountEnum.FiveOnFour] += GetPeriodOrTotal(data, period)[POICountEnum.FiveOnFour];
            _GoalsForAgainst[forT, (int)POICountEnum.FiveOnThree] += GetPeriodOrTotal(data, period)[POICountEnum.FiveOnThree];
            _GoalsForAgainst[forT, (int)POICountEnum.FourOnFive] += GetPeriodOrTotal(data, period)[POICountEnum.FourOnFive];
            _GoalsForAgainst[forT, (int)POICountEnum.FourOnFour] += GetPeriodOrTotal(data, period)[POICountEnum.FourOnFour];
            _GoalsForAgainst[forT, (int)POICountEnum.FourOnThree] += GetPeriodOrTotal(data, period)[POICountEnum.FourOnThree];
            _GoalsForAgainst[forT, (int)POICountEnum.ThreeOnFive] += GetPeriodOrTotal(data, period)[POICountEnum.ThreeOnFive];
            _GoalsForAgainst[forT, (int)POICountEnum.ThreeOnFour] += GetPeriodOrTotal(data, period)[POICountEnum.ThreeOnFour];
            _GoalsForAgainst[forT, (int)POICountEnum.ThreeOnThree] += GetPeriodOrTotal(data, period)[POICountEnum.ThreeOnThree];
            _GoalsForAgainst[forT, (int)POICountEnum.ENG] += GetPeriodOrTotal(data, period)[POICountEnum.ENG];
            _GoalsForAgainst[forT, (int)POICountEnum.PS] += GetPeriodOrTotal(data, period)[POICountEnum.PS];
            _GoalsForAgainst[forT, (int)POICountEnum.GWS] += GetPeriodOrTotal(data, period)[POICountEnum.GWS];
        }
        /// <summary>
        /// A null period selects data.Total, otherwise the per-period entry data[period.Value].
        /// ApplyData calls this once per slot with identical arguments.
        /// </summary>
        public GoalsByPOICountPeriod GetPeriodOrTotal(GoalsByPlayerCount data, int? period)
        {
            if (!period.HasValue)
                return data.Total;

            return data[period.Value];


        }
    }
}
