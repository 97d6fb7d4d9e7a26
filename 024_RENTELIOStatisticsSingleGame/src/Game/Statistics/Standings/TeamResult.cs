/*
 * Turns one team's view of a GameStanding into per-period and whole-game indicator values for
 * standings statistics. A TeamResult is built for the home or guest side, then SetData copies the
 * period count, first-goal flag, final result and per-period outcomes out of the standing, reading
 * each entry from this team's side. The public properties are derived on read. The period, OT and
 * GWS ones return 1 or 0, or null when that part was not played, so they can be summed across
 * games. The leading/trailing/tied ones combine the standing after periods one and two with the
 * final result. SetData must run before those are read, since their arrays are created there.
 */
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Statistics.Standings.Calculate;

namespace RENTELIO.Statistics.SingleGame.Game.Statistics.Standings
{
    public class TeamResult
    {
        /// <summary>
        /// Outcome from this team's side; the implicit int values follow declaration order: Win 0,
        /// Tied 1, Lost 2.
        /// </summary>
        public enum TeamGameResult : int
        {
            Win,
            Tied,
            Lost

        }
        /// <summary>
        /// Which side this object reports; every lookup into the GameStanding is indexed with it,
        /// so home and guest objects read their own entries from the same standing.
        /// </summary>
        RENTELIO.Base.Enums.GameEnums.HomeGuest teamType;

        /// <summary>
        /// Copied in SetData; it bounds the int-based GetResult so periods beyond it read as null
        /// rather than as a loss or tie.
        /// </summary>
        public int RegularPeriodCount;

        public TeamResult(RENTELIO.Base.Enums.GameEnums.HomeGuest team)
        {
            this.teamType = team;
        }
        public bool FirstGoal { get; set; }

        /// <summary>
        /// Indexed by period number 1 and 2, and slot 0 is never used. Created in SetData, so
        /// reading the Leading/Trailing/Tied properties before that throws a
        /// NullReferenceException.
        /// </summary>
        bool[] Leading { get; set; }
        bool[] Trailing { get; set; }
        bool[] Tied { get; set; }

        TeamGameResult Result { get; set; }
        /// <summary>
        /// One entry per regular period, index 0 for the first; an entry stays null when the
        /// standing has no data for that period.
        /// </summary>
        TeamGameResult?[] ResultRegularPeriods { get; set; }
        TeamGameResult? ResultOTPeriod { get; set; }
        TeamGameResult? ResultGWS { get; set; }


        /// <summary>
        /// Yields 1 if the period's outcome equals pred, 0 if it differs, and null if the period is
        /// past RegularPeriodCount or has no outcome. Example: with RegularPeriodCount 2,
        /// PeriodThreeWin calls GetResult(2, Win); periodNumber 3 exceeds 2, so the result is null
        /// and period three is not counted at all.
        /// </summary>
        private int? GetResult(int periodIndex, TeamGameResult pred)
        {
            var periodNumber = periodIndex + 1;
            if (RegularPeriodCount < periodNumber)
            {

                return null;
            }

            var res = ResultRegularPeriods.ElementAtOrDefault(periodIndex);
            if (res == null)
            {
                return null;
            }
            return res == pred ? 1 : 0;
        }

        public int? PeriodOneWin { get { return GetResult(0, TeamGameResult.Win); } }
        public int? PeriodOneTied { get { return GetResult(0, TeamGameResult.Tied); } }
        public int? PeriodOneLost { get { return GetResult(0, TeamGameResult.Lost); } }


        public int? PeriodTwoWin { get { return GetResult(1, TeamGameResult.Win); } }
        public int? PeriodTwoTied { get { return GetResult(1, TeamGameResult.Tied); } }
        public int? PeriodTwoLost { get { return GetResult(1, TeamGameResult.Lost); } }


        public int? PeriodThreeWin { get { return GetResult(2, TeamGameResult.Win); } }
        public int? PeriodThreeTied { get { return GetResult(2, TeamGameResult.Tied); } }
        public int? PeriodThreeLost { get { return GetResult(2, TeamGameResult.Lost); } }

        /// <summary>
        /// OT and GWS use the same 1/0/null scheme but have no period-count bound; they are null
        /// only when the standing had no entry for that part.
        /// </summary>
        public int? PeriodOTWin { get { if (ResultOTPeriod != null) return ResultOTPeriod == TeamGameResult.Win ? 1 : 0; return null; } }
        public int? PeriodOTTied { get { if (ResultOTPeriod != null) return ResultOTPeriod == TeamGameResult.Tied ? 1 : 0; return null; } }
        public int? PeriodOTLost { get { if (ResultOTPeriod != null) return ResultOTPeriod == TeamGameResult.Lost ? 1 : 0; return null; } }

        public int? PeriodGWSWin { get { if (ResultGWS != null) return ResultGWS == TeamGameResult.Win ? 1 : 0; return null; } }
        public int? PeriodGWSTied { get { if (ResultGWS != null) return ResultGWS == TeamGameResult.Tied ? 1 : 0; return null; } }
        public int? PeriodGWSLost { get { if (ResultGWS != null) return ResultGWS == TeamGameResult.Lost ? 1 : 0; return null; } }

        /// <summary>
        /// These combine the first-goal flag with the final result. All three are false whenever
        /// FirstGoal is false, which includes a SetData call on a game with no regular periods.
        /// </summary>
        public bool FirstGoalWin { get { return (FirstGoal == true && Result == TeamGameResult.Win); } }
        public bool FirstGoalTied { get { return (FirstGoal == true && Result == TeamGameResult.Tied); } }
        public bool FirstGoalLost { get { return (FirstGoal == true && Result == TeamGameResult.Lost); } }




        /// <summary>
        /// Leading, Trailing and Tied for a period come from one value, so at most one of them is
        /// true, and Result has exactly one value. As a result, exactly one of the nine period-one
        /// properties is 1 once SetData has run on a game with periods, and all nine are 0
        /// otherwise.
        /// </summary>
        public int LeadingPeriodOneWin { get { return (this.Leading[1] && Result == TeamGameResult.Win) ? 1 : 0; } }
        public int LeadingPeriodOneLost { get { return (this.Leading[1] && Result == TeamGameResult.Lost) ? 1 : 0; } }
        public int LeadingPeriodOneTied { get { return (this.Leading[1] && Result == TeamGameResult.Tied) ? 1 : 0; } }

        public int TrailingPeriodOneWin { get { return (this.Trailing[1] && Result == TeamGameResult.Win) ? 1 : 0; } }
        public int TrailingPeriodOneLost { get { return (this.Trailing[1] && Result == TeamGameResult.Lost) ? 1 : 0; } }
        public int TrailingPeriodOneTied { get { return (this.Trailing[1] && Result == TeamGameResult.Tied) ? 1 : 0; } }

        public int TiedPeriodOneWin { get { return (this.Tied[1] && Result == TeamGameResult.Win) ? 1 : 0; } }
        public int TiedPeriodOneLost { get { return (this.Tied[1] && Result == TeamGameResult.Lost) ? 1 : 0; } }
        public int TiedPeriodOneTied { get { return (this.Tied[1] && Result == TeamGameResult.Tied) ? 1 : 0; } }

        public int LeadingPeriodTwoWin { get { return (this.Leading[2] && Result == TeamGameResult.Win) ? 1 : 0; } }
        public int LeadingPeriodTwoLost { get { return (this.Leading[2] && Result == TeamGameResult.Lost) ? 1 : 0; } }
        public int LeadingPeriodTwoTied { get { return (this.Leading[2] && Result == TeamGameResult.Tied) ? 1 : 0; } }

        public int TrailingPeriodTwoWin { get { return (this.Trailing[2] && Result == TeamGameResult.Win) ? 1 : 0; } }
        public int TrailingPeriodTwoLost { get { return (this.Trailing[2] && Result == TeamGameResult.Lost) ? 1 : 0; } }
        public int TrailingPeriodTwoTied { get { return (this.Trailing[2] && Result == TeamGameResult.Tied) ? 1 : 0; } }

        public int TiedPeriodTwoWin { get { return (this.Tied[2] && Result == TeamGameResult.Win) ? 1 : 0; } }
        public int TiedPeriodTwoLost { get { return (this.Tied[2] && Result == TeamGameResult.Lost) ? 1 : 0; } }
        public int TiedPeriodTwoTied { get { return (this.Tied[2] && Result == TeamGameResult.Tied) ? 1 : 0; } }

        /// <summary>
        /// The arrays are allocated before the zero-period check. For a game with no regular
        /// periods, the early return therefore leaves every leading/trailing/tied flag false and
        /// every period lookup null.
        /// </summary>
        internal void SetData(GameStanding gamestanding)
        {

            RegularPeriodCount = gamestanding.RegularPeriodCount;
            Leading = new bool[3];
            Trailing = new bool[3];
            Tied = new bool[3];
            ResultRegularPeriods = new TeamGameResult?[gamestanding.RegularPeriodCount];
            if (this.RegularPeriodCount == 0)
            {
                return;
            }

            this.FirstGoal = gamestanding.FirstGoal;
            // The standing entry for this team maps true to Leading, false to Trailing and null to
            // Tied, so for each period exactly one of the three flags is set.
            this.Leading[1] = (gamestanding[1][teamType]) == true;
            this.Leading[2] = (gamestanding[2][teamType]) == true;

            this.Trailing[1] = (gamestanding[1][teamType]) == false;
            this.Trailing[2] = (gamestanding[2][teamType]) == false;

            this.Tied[1] = (gamestanding[1][teamType]) == (null);
            this.Tied[2] = (gamestanding[2][teamType]) == (null);



            this.Result = gamestanding.Result;




            // The loop index is 0-based and the private GetResult adds one, so the standing is
            // queried with period numbers 1 through RegularPeriodCount.
            for (int i = 0; i < gamestanding.RegularPeriodCount; i++)
            {
                this.ResultRegularPeriods[i] = GetResult(GameEnums.PeriodType.Regular, i, gamestanding);


            }

            // OT and GWS are looked up with no period number and may come back null.
            this.ResultOTPeriod = GetResult(GameEnums.PeriodType.OT, null, gamestanding);
            this.ResultGWS = GetResult(GameEnums.PeriodType.GWS, null, gamestanding);

        }

        /// <summary>
        /// Looks up one period of the standing. A null period entry gives null; otherwise this
        /// team's null, true or false maps to Tied, Win or Lost. Regular periods pass i + 1, so i =
        /// 0 queries period 1; a null i is used for OT and GWS.
        /// </summary>
        private TeamGameResult? GetResult(GameEnums.PeriodType periodType, int? i, GameStanding gamestanding)
        {
            var _per = (i == null ? gamestanding[periodType, null] : gamestanding[periodType, i + 1]);
            if (_per == null)
            {
                return null;
            }
            var _home = _per[teamType];
            return _home == null ? TeamGameResult.Tied : (_home == true ? TeamGameResult.Win : TeamGameResult.Lost);


        }
    }
}
