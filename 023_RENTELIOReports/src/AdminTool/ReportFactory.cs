/*
 * Chooses which report object to build for each admin-tool output format, and trims request lists
 * where two formats share one report. CreateReport maps each enum value to a new XtraReport.
 * FaceOffs and Attendance both produce AttendanceFaceoff, and ShorthandedGoals and Fairplay both
 * produce FairplayShorthanded. RemoveDuplicateReports edits a list of requested formats in place,
 * so that when both members of such a pair are present, one is dropped before the list is turned
 * into reports.
 */
using System;
using static RENTELIO.Base.Enums.OutputEnums.OutputFormatEnums;
using RENTELIO.Reports.Tournament.Schedule;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Linq;

namespace RENTELIO.Reports.AdminTool
{
    /// <summary>
    /// Holds no state, and every call to CreateReport builds a new report object, so two calls
    /// never share an instance. Several enum names differ from their report classes; for example,
    /// the BP values map to the SH report classes.
    /// </summary>
    public class ReportFactory
    {
        /// <summary>
        /// Returns null for CausingSituations and CounterAttacks, which have no report, so callers must check
        /// for null before printing. Any value not listed throws ArgumentOutOfRangeException.
        /// </summary>
        public XtraReport CreateReport(AdminToolOutputFormatEnum e) =>
            e switch
            {
                AdminToolOutputFormatEnum.ScoringLeaders => new Tournament.Players.Skaters.ScoringLeaders(),
                AdminToolOutputFormatEnum.GoalScoringLeaders => new Tournament.Players.Skaters.GoalScoringLeaders(),
                AdminToolOutputFormatEnum.AssistLeaders => new Tournament.Players.Skaters.AssistLeaders(),
                AdminToolOutputFormatEnum.PlusMinusLeaders => new Tournament.Players.Skaters.PlusMinusLeaders(),
                AdminToolOutputFormatEnum.GWSLeaders => new Tournament.Players.Skaters.GWSLeaders(),
                AdminToolOutputFormatEnum.ScoringEffiency => new Tournament.Players.Skaters.ScoringEfficiency(),
                AdminToolOutputFormatEnum.FaceOffLeaders => new Tournament.Players.Skaters.FaceoffLeaders(),
                AdminToolOutputFormatEnum.MostPenPlayers => new Tournament.Players.Skaters.MostPenalized(),
                AdminToolOutputFormatEnum.PPScoringLeaders => new Tournament.Players.Skaters.PPScoringLeaders(),
                AdminToolOutputFormatEnum.PPGoalScoringLeaders => new Tournament.Players.Skaters.PPGoalScoringLeaders(),
                AdminToolOutputFormatEnum.PPAssistLeaders => new Tournament.Players.Skaters.PPAssistLeaders(),
                AdminToolOutputFormatEnum.BPScoringLeaders => new Tournament.Players.Skaters.SHScoringLeaders(),
                AdminToolOutputFormatEnum.BPGoalScoringLeaders => new Tournament.Players.Skaters.SHGoalScoringLeaders(),
                AdminToolOutputFormatEnum.BPAssistLeaders => new Tournament.Players.Skaters.SHAssistLeaders(),
                AdminToolOutputFormatEnum.DecisiveGWGLeaders => new Tournament.Players.Skaters.GWGLeaders(),
                AdminToolOutputFormatEnum.DecisiveGTGLeaders => new Tournament.Players.Skaters.GTGLeaders(),
                AdminToolOutputFormatEnum.OveragedScoringLeaders => new Tournament.Players.Skaters.OveragedScoringLeaders(),
                AdminToolOutputFormatEnum.OveragedGSLeaders => new Tournament.Players.Skaters.OveragedGoalScoringLeaders(),
                AdminToolOutputFormatEnum.OveragedAssistLeaders => new Tournament.Players.Skaters.OveragedAssistLeaders(),
                AdminToolOutputFormatEnum.JuniorScoringLeaders => new Tournament.Players.Skaters.JuniorScoringLeaders(),
                AdminToolOutputFormatEnum.JuniorGSLeaders => new Tournament.Players.Skaters.JuniorGoalScoringLeaders(),
                AdminToolOutputFormatEnum.JuniorAssistLeaders => new Tournament.Players.Skaters.JuniorAssistLeaders(),
                AdminToolOutputFormatEnum.DefScoringLeaders => new Tournament.Players.Skaters.DefensemenScoringLeaders(),
                AdminToolOutputFormatEnum.DefGoalScoringLeaders => new Tournament.Players.Skaters.DefensemenGoalScoringLeaders(),
                AdminToolOutputFormatEnum.DefAssistLeaders => new Tournament.Players.Skaters.DefensemenAssistLeaders(),
                AdminToolOutputFormatEnum.LeadingGoaliesSVS => new Tournament.Players.Goalies.GoalieSVSLeaders(),
                AdminToolOutputFormatEnum.LeadingGoaliesGAA => new Tournament.Players.Goalies.GoalieGAALeaders(),
                AdminToolOutputFormatEnum.LeadingGoaliesGWS => new Tournament.Players.Goalies.GoalieGWSLeaders(),
                AdminToolOutputFormatEnum.LeadingJuniorGoalies => new Tournament.Players.Goalies.GoalieGAAJuniors(),
                AdminToolOutputFormatEnum.LeadingOveragedGoalies => new Tournament.Players.Goalies.GoalieGAAOveraged(),
                AdminToolOutputFormatEnum.TeamRoster => new Tournament.Teams.Rosters(),
                AdminToolOutputFormatEnum.PlayersByTeam => new Tournament.Teams.PlayersByTeam(),
                AdminToolOutputFormatEnum.ScoringAndGoalkeeping => new Tournament.Teams.ScoringGoalkeeping(),
                AdminToolOutputFormatEnum.PowerplayAndPenaltyKilling => new Tournament.Teams.PowerplayPenaltyKilling(),
                AdminToolOutputFormatEnum.Fairplay => new Tournament.Teams.FairplayShorthanded(),
                AdminToolOutputFormatEnum.Attendance => new Tournament.Teams.AttendanceFaceoff(),
                AdminToolOutputFormatEnum.Possession => new Tournament.Teams.Possession(),
                AdminToolOutputFormatEnum.Schedule => new Tournament.Schedule.ScheduleAndResults(),
                AdminToolOutputFormatEnum.Standings => new Tournament.Schedule.GroupStandings(),
                AdminToolOutputFormatEnum.CausingSituations => null,
                AdminToolOutputFormatEnum.CounterAttacks => null,
                AdminToolOutputFormatEnum.FaceOffs => new Tournament.Teams.AttendanceFaceoff(),
                AdminToolOutputFormatEnum.ShorthandedGoals => new Tournament.Teams.FairplayShorthanded(),
                AdminToolOutputFormatEnum.LeadingTrailing => new Tournament.Teams.LeadingTrailing(),
                _ => throw new ArgumentOutOfRangeException(nameof(e))
            };
    }

    public static class ReportFactoryExtensions
    {
        /// <summary>
        /// Works on the caller's list directly and returns nothing. For each pair, if the list
        /// holds two or more of its values, the first one in list order is removed, so at most one
        /// entry per pair is dropped. Example: [Fairplay, Schedule, ShorthandedGoals] gives two
        /// fair-play matches, Remove(Fairplay) runs, and the list becomes [Schedule,
        /// ShorthandedGoals]. A repeated single value such as [Attendance, Attendance] also counts
        /// as two and loses one copy.
        /// </summary>
        public static void RemoveDuplicateReports(this List<AdminToolOutputFormatEnum> outputIds)
        {
            // ToList fixes each match set before any Remove runs, so the counts reflect the list
            // as it was passed in.
            var fair_play = outputIds.Where(x => x == AdminToolOutputFormatEnum.ShorthandedGoals || x == AdminToolOutputFormatEnum.Fairplay).ToList();
            var attendance = outputIds.Where(x => x == AdminToolOutputFormatEnum.FaceOffs || x == AdminToolOutputFormatEnum.Attendance).ToList();

            // A list with exactly one of Fairplay or ShorthandedGoals is left alone, since that
            // single value already yields its report once.
            if (fair_play.Count > 1)
            {
                // List.Remove deletes only the first element equal to that value, which is the
                // same entry that First returned.
                outputIds.Remove(fair_play.First());
            }

            // The two pairs hold different values, so removing a fair-play entry above cannot
            // change this count.
            if (attendance.Count > 1)
            {
                outputIds.Remove(attendance.First());
            }
        }
    }
}
