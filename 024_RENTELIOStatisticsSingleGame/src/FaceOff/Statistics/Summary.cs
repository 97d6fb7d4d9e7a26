/*
 * Builds two per-team summaries of one game's face-off possession data. PossessionSummary copies
 * possession times out of ByTeam and ByStandings lookups, which are indexed by period, team, zone
 * and either strength state or score state. It files the chosen team's values as "For" and the
 * opposite team's as "Against", and derives totals, display strings and a percentage from them.
 * EfficiencySummary sums goal and GFPT counts over lists of TeamPeriodPossession and averages GFPT
 * per goal. Each Apply call overwrites the fields it sets instead of adding to them, so a summary
 * holds only the last period or list applied.
 */
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics
{
    /// <summary>
    /// Holds one team's possession time per zone, split by strength state and by score state. The
    /// two Apply methods fill separate groups of fields and can be called in either order.
    /// </summary>
    public class PossessionSummary
    {
        /// <summary>
        /// Sums the three zone totals written by ApplyByTeam, so it stays 0 until that method has
        /// run. The EQ/PP/SH and standings fields do not feed into it.
        /// </summary>
        public int TimeFor => OffensiveTimeFor + NeutralTimeFor + DefensiveTimeFor;

        public string TimeForDisplay => TimeFor.ToRENTELIOGameTimeFormat(true);

        /// <summary>
        /// Mirrors TimeFor for the opponent, using the three Against zone totals.
        /// </summary>
        public int TimeAgainst
        {
            get
            {
                return OffensiveTimeAgainst + NeutralTimeAgainst + DefensiveTimeAgainst;
            }
        }

        public string TimeAgainstDisplay => TimeAgainst.ToRENTELIOGameTimeFormat(true);

        /// <summary>
        /// The denominator is both teams' combined possession, so 300 For and 200 Against passes
        /// 300 over 500. If neither team has time yet, the denominator is 0, and the result then
        /// depends on ToPercent.
        /// </summary>
        public string TimePercentDisplay => TimeFor.ToPercent(TimeFor + TimeAgainst).ToDecimalDisplayPoint(2);

        /// <summary>
        /// Same value as TimePercentDisplay but rounded to a whole number. Math.Round without a
        /// MidpointRounding argument rounds halves to even, so 62.5 becomes 62 and 63.5 becomes 64.
        /// </summary>
        public int TimePercentAsInt => System.Convert.ToInt32(System.Math.Round(TimeFor.ToPercent(TimeFor + TimeAgainst), 0));

        /// <summary>
        /// The zone totals come from the Total strength entry of the lookup, not from adding the
        /// EQ, PP and SH fields below. Display strings exist only for the For side.
        /// </summary>
        public int OffensiveTimeFor { get; set; }
        public string OffensiveTimeForDisplay => OffensiveTimeFor.ToRENTELIOGameTimeFormat(true);
        public int OffensiveTimeAgainst { get; set; }
        public int NeutralTimeFor { get; set; }
        public string NeutralTimeForDisplay => NeutralTimeFor.ToRENTELIOGameTimeFormat(true);
        public int NeutralTimeAgainst { get; set; }
        public int DefensiveTimeFor { get; set; }
        public string DefensiveTimeForDisplay => DefensiveTimeFor.ToRENTELIOGameTimeFormat(true);
        public int DefensiveTimeAgainst { get; set; }

        /// <summary>
        /// Per-zone strength splits, read from the same lookup as the totals. Nothing here checks
        /// that the three parts add up to the matching total.
        /// </summary>
        public int OffensiveTimeEQFor { get; set; }
        public int OffensiveTimePPFor { get; set; }
        public int OffensiveTimeSHFor { get; set; }

        public int NeutralTimeEQFor { get; set; }
        public int NeutralTimePPFor { get; set; }
        public int NeutralTimeSHFor { get; set; }

        public int DefensiveTimeEQFor { get; set; }
        public int DefensiveTimePPFor { get; set; }
        public int DefensiveTimeSHFor { get; set; }

        public int OffensiveTimeEQAgainst { get; set; }
        public int OffensiveTimePPAgainst { get; set; }
        public int OffensiveTimeSHAgainst { get; set; }

        public int NeutralTimeEQAgainst { get; set; }
        public int NeutralTimePPAgainst { get; set; }
        public int NeutralTimeSHAgainst { get; set; }

        public int DefensiveTimeEQAgainst { get; set; }
        public int DefensiveTimePPAgainst { get; set; }
        public int DefensiveTimeSHAgainst { get; set; }

        /// <summary>
        /// Written only by ApplyByStandings. The defensive names lack "Time" but hold the same kind
        /// of value as the offensive and neutral ones.
        /// </summary>
        public int OffensiveTimeTiedGameFor { get; set; }
        public int NeutralTimeTiedGameFor { get; set; }
        public int DefensiveTiedGameFor { get; set; }

        public int OffensiveTimeTiedGameAgainst { get; set; }
        public int NeutralTimeTiedGameAgainst { get; set; }
        public int DefensiveTiedGameAgainst { get; set; }

        public int OffensiveTimeLeadingGameFor { get; set; }
        public int NeutralTimeLeadingGameFor { get; set; }
        public int DefensiveLeadingGameFor { get; set; }

        public int OffensiveTimeLeadingGameAgainst { get; set; }
        public int NeutralTimeLeadingGameAgainst { get; set; }
        public int DefensiveLeadingGameAgainst { get; set; }

        public int OffensiveTimeTrailingGameFor { get; set; }
        public int NeutralTimeTrailingGameFor { get; set; }
        public int DefensiveTrailingGameFor { get; set; }

        public int OffensiveTimeTrailingGameAgainst { get; set; }
        public int NeutralTimeTrailingGameAgainst { get; set; }
        public int DefensiveTrailingGameAgainst { get; set; }

        /// <summary>
        /// Fixed at construction. ToOpposite on this value selects the rows stored as Against.
        /// </summary>
        private Possession.PossessionTeam _TeamType;

        /// <summary>
        /// Converts the home/guest side once, so every later lookup uses the same team key.
        /// </summary>
        public PossessionSummary(GameEnums.HomeGuest team)
        {
            _TeamType = team.ToPossessionTeam();
        }

        /// <summary>
        /// Reads 24 entries, all for the same periodid: six zone totals and eighteen strength
        /// splits. It replaces any earlier values and leaves the standings fields untouched.
        /// </summary>
        public void ApplyByTeam(int periodid, Possession.ByTeam byteam)
        {
            OffensiveTimeFor = byteam[periodid, _TeamType, Possession.PossessionZoneType.Offensive, Possession.PossessionTeamAdv.Total].Time;
            // Against rows keep the same zone enum value and only switch the team key. The zone is
            // not mirrored when the side changes.
            OffensiveTimeAgainst = byteam[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Offensive, Possession.PossessionTeamAdv.Total].Time;
            NeutralTimeFor = byteam[periodid, _TeamType, Possession.PossessionZoneType.Neutral, Possession.PossessionTeamAdv.Total].Time;
            NeutralTimeAgainst = byteam[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Neutral, Possession.PossessionTeamAdv.Total].Time;
            DefensiveTimeFor = byteam[periodid, _TeamType, Possession.PossessionZoneType.Defensive, Possession.PossessionTeamAdv.Total].Time;
            DefensiveTimeAgainst = byteam[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Defensive, Possession.PossessionTeamAdv.Total].Time;

            DefensiveTimeEQFor = byteam[periodid, _TeamType, Possession.PossessionZoneType.Defensive, Possession.PossessionTeamAdv.EQ].Time;
            DefensiveTimePPFor = byteam[periodid, _TeamType, Possession.PossessionZoneType.Defensive, Possession.PossessionTeamAdv.PP].Time;
            DefensiveTimeSHFor = byteam[periodid, _TeamType, Possession.PossessionZoneType.Defensive, Possession.PossessionTeamAdv.SH].Time;

            NeutralTimeEQFor = byteam[periodid, _TeamType, Possession.PossessionZoneType.Neutral, Possession.PossessionTeamAdv.EQ].Time;
            NeutralTimePPFor = byteam[periodid, _TeamType, Possession.PossessionZoneType.Neutral, Possession.PossessionTeamAdv.PP].Time;
            NeutralTimeSHFor = byteam[periodid, _TeamType, Possession.PossessionZoneType.Neutral, Possession.PossessionTeamAdv.SH].Time;

            OffensiveTimeEQFor = byteam[periodid, _TeamType, Possession.PossessionZoneType.Offensive, Possession.PossessionTeamAdv.EQ].Time;
            OffensiveTimePPFor = byteam[periodid, _TeamType, Possession.PossessionZoneType.Offensive, Possession.PossessionTeamAdv.PP].Time;
            OffensiveTimeSHFor = byteam[periodid, _TeamType, Possession.PossessionZoneType.Offensive, Possession.PossessionTeamAdv.SH].Time;

            DefensiveTimeEQAgainst = byteam[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Defensive, Possession.PossessionTeamAdv.EQ].Time;
            DefensiveTimePPAgainst = byteam[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Defensive, Possession.PossessionTeamAdv.PP].Time;
            DefensiveTimeSHAgainst = byteam[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Defensive, Possession.PossessionTeamAdv.SH].Time;

            NeutralTimeEQAgainst = byteam[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Neutral, Possession.PossessionTeamAdv.EQ].Time;
            NeutralTimePPAgainst = byteam[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Neutral, Possession.PossessionTeamAdv.PP].Time;
            NeutralTimeSHAgainst = byteam[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Neutral, Possession.PossessionTeamAdv.SH].Time;

            OffensiveTimeEQAgainst = byteam[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Offensive, Possession.PossessionTeamAdv.EQ].Time;
            OffensiveTimePPAgainst = byteam[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Offensive, Possession.PossessionTeamAdv.PP].Time;
            OffensiveTimeSHAgainst = byteam[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Offensive, Possession.PossessionTeamAdv.SH].Time;
        }

        /// <summary>
        /// Reads 18 entries, each a zone, side and standing (trailing, leading or tied) for one
        /// period. It does not touch the fields that ApplyByTeam sets.
        /// </summary>
        public void ApplyByStandings(int periodid, Possession.ByStandings bystandings)
        {
            OffensiveTimeTrailingGameFor = bystandings[periodid, _TeamType, Possession.PossessionZoneType.Offensive, Possession.PossessionTeamStanding.Trailing].Time;
            NeutralTimeTrailingGameFor = bystandings[periodid, _TeamType, Possession.PossessionZoneType.Neutral, Possession.PossessionTeamStanding.Trailing].Time;
            DefensiveTrailingGameFor = bystandings[periodid, _TeamType, Possession.PossessionZoneType.Defensive, Possession.PossessionTeamStanding.Trailing].Time;

            OffensiveTimeTrailingGameAgainst = bystandings[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Offensive, Possession.PossessionTeamStanding.Trailing].Time;
            NeutralTimeTrailingGameAgainst = bystandings[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Neutral, Possession.PossessionTeamStanding.Trailing].Time;
            DefensiveTrailingGameAgainst = bystandings[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Defensive, Possession.PossessionTeamStanding.Trailing].Time;

            OffensiveTimeLeadingGameFor = bystandings[periodid, _TeamType, Possession.PossessionZoneType.Offensive, Possession.PossessionTeamStanding.Leading].Time;
            NeutralTimeLeadingGameFor = bystandings[periodid, _TeamType, Possession.PossessionZoneType.Neutral, Possession.PossessionTeamStanding.Leading].Time;
            DefensiveLeadingGameFor = bystandings[periodid, _TeamType, Possession.PossessionZoneType.Defensive, Possession.PossessionTeamStanding.Leading].Time;

            OffensiveTimeLeadingGameAgainst = bystandings[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Offensive, Possession.PossessionTeamStanding.Leading].Time;
            NeutralTimeLeadingGameAgainst = bystandings[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Neutral, Possession.PossessionTeamStanding.Leading].Time;
            DefensiveLeadingGameAgainst = bystandings[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Defensive, Possession.PossessionTeamStanding.Leading].Time;

            OffensiveTimeTiedGameFor = bystandings[periodid, _TeamType, Possession.PossessionZoneType.Offensive, Possession.PossessionTeamStanding.Tied].Time;
            NeutralTimeTiedGameFor = bystandings[periodid, _TeamType, Possession.PossessionZoneType.Neutral, Possession.PossessionTeamStanding.Tied].Time;
            DefensiveTiedGameFor = bystandings[periodid, _TeamType, Possession.PossessionZoneType.Defensive, Possession.PossessionTeamStanding.Tied].Time;

            OffensiveTimeTiedGameAgainst = bystandings[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Offensive, Possession.PossessionTeamStanding.Tied].Time;
            NeutralTimeTiedGameAgainst = bystandings[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Neutral, Possession.PossessionTeamStanding.Tied].Time;
            DefensiveTiedGameAgainst = bystandings[periodid, _TeamType.ToOpposite(), Possession.PossessionZoneType.Defensive, Possession.PossessionTeamStanding.Tied].Time;
        }
    }

    /// <summary>
    /// Aggregates one team's goals and GFPT sums across period rows, and exposes GFPT per goal as a
    /// rounded average.
    /// </summary>
    public class EfficiencySummary
    {
        public int GoalsFor { get; set; }
        public int GFPTSumFor { get; set; }
        /// <summary>
        /// Average GFPT per goal, for example a sum of 25 over 2 goals gives 12.5, which rounds to
        /// 12 because halves round to even. The zero check matters: without it, 0 over 0 yields
        /// NaN, and Convert.ToInt32 throws on NaN.
        /// </summary>
        public int GFPTFor
        {
            get
            {
                if (GoalsFor == 0)
                    return 0;
                else
                    return System.Convert.ToInt32(System.Math.Round(System.Convert.ToDouble(GFPTSumFor) / System.Convert.ToDouble(GoalsFor), 0));
            }
        }
        public int GoalsAgainst { get; set; }
        public int GFPTSumAgainst { get; set; }
        /// <summary>
        /// Same average and zero-goal guard as GFPTFor, applied to the Against totals.
        /// </summary>
        public int GFPTAgainst
        {
            get
            {
                if (GoalsAgainst == 0)
                    return 0;
                else
                    return System.Convert.ToInt32(System.Math.Round(System.Convert.ToDouble(GFPTSumAgainst) / System.Convert.ToDouble(GoalsAgainst), 0));
            }
        }

        private Possession.PossessionTeam _TeamType;

        public EfficiencySummary(GameEnums.HomeGuest team)
        {
            _TeamType = team.ToPossessionTeam();
        }

        /// <summary>
        /// Adds TotalGF and TotalGFPT over every entry of each list, so empty lists give 0s. The
        /// caller decides which list counts as For and which as Against. Enumerable.Sum throws on a
        /// null list, and also throws if an int total overflows.
        /// </summary>
        public void ApplyList(System.Collections.Generic.List<Possession.Calculate.TeamPeriodPossession> forlist, System.Collections.Generic.List<Possession.Calculate.TeamPeriodPossession> againstlist)
        {
            GoalsFor = forlist.Sum(x => x.TotalGF);
            GFPTSumFor = forlist.Sum(x => x.TotalGFPT);
            GoalsAgainst = againstlist.Sum(x => x.TotalGF);
            GFPTSumAgainst = againstlist.Sum(x => x.TotalGFPT);
        }
    }
}
