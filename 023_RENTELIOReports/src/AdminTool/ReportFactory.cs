using System;
using static RENTELIO.Base.Enums.OutputEnums.OutputFormatEnums;
using RENTELIO.Reports.Tournament.Schedule;
using DevExpress.XtraReports.UI;
using System.Collections.Generic;
using System.Linq;

namespace RENTELIO.Reports.AdminTool
{
    /// <summary>
    /// Maps one admin output option to a new report instance on every call.
    /// </summary>
    public class ReportFactory
    {
        /// <summary>
        /// Returns null for Team_Records_Detailed and Player_Season_Stats, so callers must check
        /// for null before printing. Any value not listed throws ArgumentOutOfRangeException.
        /// </summary>
        public XtraReport CreateReport(AdminToolOutputFormatEnum e) =>
            e switch
            {
                AdminToolOutputFormatEnum.Scoring_Leaders => new Tournament.Players.Skaters.ScoringLeaders(),
                AdminToolOutputFormatEnum.Goal_Scoring => new Tournament.Players.Skaters.GoalScoringLeaders(),
                AdminToolOutputFormatEnum.Assists => new Tournament.Players.Skaters.AssistLeaders(),
                AdminToolOutputFormatEnum.Plus_Minus => new Tournament.Players.Skaters.PlusMinusLeaders(),
                AdminToolOutputFormatEnum.GWS => new Tournament.Players.Skaters.GWSLeaders(),
                AdminToolOutputFormatEnum.Scoring_Efficiency => new Tournament.Players.Skaters.ScoringEfficiency(),
                AdminToolOutputFormatEnum.Faceoff_Win_Percentage => new Tournament.Players.Skaters.FaceoffLeaders(),
                AdminToolOutputFormatEnum.Most_Penalized => new Tournament.Players.Skaters.MostPenalized(),
                AdminToolOutputFormatEnum.PPoints => new Tournament.Players.Skaters.PPScoringLeaders(),
                AdminToolOutputFormatEnum.PPG => new Tournament.Players.Skaters.PPGoalScoringLeaders(),
                AdminToolOutputFormatEnum.PPA => new Tournament.Players.Skaters.PPAssistLeaders(),
                AdminToolOutputFormatEnum.SHPoints => new Tournament.Players.Skaters.SHScoringLeaders(),
                AdminToolOutputFormatEnum.SHG => new Tournament.Players.Skaters.SHGoalScoringLeaders(),
                AdminToolOutputFormatEnum.SHA => new Tournament.Players.Skaters.SHAssistLeaders(),
                AdminToolOutputFormatEnum.GWG => new Tournament.Players.Skaters.GWGLeaders(),
                AdminToolOutputFormatEnum.GTG => new Tournament.Players.Skaters.GTGLeaders(),
                AdminToolOutputFormatEnum.Overaged_Points => new Tournament.Players.Skaters.OveragedScoringLeaders(),
                AdminToolOutputFormatEnum.Overaged_G => new Tournament.Players.Skaters.OveragedGoalScoringLeaders(),
                AdminToolOutputFormatEnum.Overaged_A => new Tournament.Players.Skaters.OveragedAssistLeaders(),
                AdminToolOutputFormatEnum.Juniors_Points => new Tournament.Players.Skaters.JuniorScoringLeaders(),
                AdminToolOutputFormatEnum.Juniors_G => new Tournament.Players.Skaters.JuniorGoalScoringLeaders(),
                AdminToolOutputFormatEnum.Juniors_A => new Tournament.Players.Skaters.JuniorAssistLeaders(),
                AdminToolOutputFormatEnum.Defenders_Points => new Tournament.Players.Skaters.DefensemenScoringLeaders(),
                AdminToolOutputFormatEnum.Defenders_G => new Tournament.Players.Skaters.DefensemenGoalScoringLeaders(),
                AdminToolOutputFormatEnum.Defenders_A => new Tournament.Players.Skaters.DefensemenAssistLeaders(),
                AdminToolOutputFormatEnum.GSVS => new Tournament.Players.Goalies.GoalieSVSLeaders(),
                AdminToolOutputFormatEnum.GGAA => new Tournament.Players.Goalies.GoalieGAALeaders(),
                AdminToolOutputFormatEnum.WLRecord => new Tournament.Players.Goalies.GoalieGWSLeaders(),
                AdminToolOutputFormatEnum.Juniors_GAA => new Tournament.Players.Goalies.GoalieGAAJuniors(),
                AdminToolOutputFormatEnum.Overaged_GAA => new Tournament.Players.Goalies.GoalieGAAOveraged(),
                AdminToolOutputFormatEnum.Team_Roster_and_Stats => new Tournament.Teams.Rosters(),
                AdminToolOutputFormatEnum.Team_and_Players => new Tournament.Teams.PlayersByTeam(),
                AdminToolOutputFormatEnum.Team_Scoring_and_Goaltending => new Tournament.Teams.ScoringGoalkeeping(),
                AdminToolOutputFormatEnum.Team_Power_Play_and_Penalty_Killing => new Tournament.Teams.PowerplayPenaltyKilling(),
                AdminToolOutputFormatEnum.Team_Fair_Play_and_Short_Handed => new Tournament.Teams.FairplayShorthanded(),
                AdminToolOutputFormatEnum.Team_Attendance_and_Faceoff_Percentage => new Tournament.Teams.AttendanceFaceoff(),
                AdminToolOutputFormatEnum.Team_Possession => new Tournament.Teams.Possession(),
                AdminToolOutputFormatEnum.Game_by_Game_Results => new Tournament.Schedule.ScheduleAndResults(),
                AdminToolOutputFormatEnum.Group_Standings => new Tournament.Schedule.GroupStandings(),
                AdminToolOutputFormatEnum.Team_Records_Detailed => null,
                AdminToolOutputFormatEnum.Player_Season_Stats => null,
                AdminToolOutputFormatEnum.Team_Attendance_and_Faceoff_Percentage_Detailed => new Tournament.Teams.AttendanceFaceoff(),
                AdminToolOutputFormatEnum.Fair_Play_and_Short_Handed_Detailed => new Tournament.Teams.FairplayShorthanded(),
                AdminToolOutputFormatEnum.Team_Leading_and_Trailing => new Tournament.Teams.LeadingTrailing(),
                _ => throw new ArgumentOutOfRangeException(nameof(e))
            };
    }

    /// <summary>
    /// Extensions that prune the list of chosen admin output options before reports are built.
    /// </summary>
    public static class ReportFactoryExtensions
    {
        /// <summary>
        /// Changes the list in place. The two fair play options, and likewise the two attendance
        /// options, share one report class, so both in the list would print the same report twice.
        /// </summary>
        public static void RemoveDuplicateReports(this List<AdminToolOutputFormatEnum> outputIds)
        {
            // The lists are copied here so that the removal below cannot change the counts being
            // tested.
            var fair_play = outputIds.Where(x => x == AdminToolOutputFormatEnum.Fair_Play_and_Short_Handed_Detailed || x == AdminToolOutputFormatEnum.Team_Fair_Play_and_Short_Handed).ToList();
            var attendance = outputIds.Where(x => x == AdminToolOutputFormatEnum.Team_Attendance_and_Faceoff_Percentage_Detailed || x == AdminToolOutputFormatEnum.Team_Attendance_and_Faceoff_Percentage).ToList();

            // With both options present, only the first one in list order is dropped and the later
            // one stays. If the same option appears twice, one copy is dropped the same way.
            if (fair_play.Count > 1)
            {
                // Remove deletes only the first match, so exactly one entry leaves the list.
                outputIds.Remove(fair_play.First());
            }

            if (attendance.Count > 1)
            {
                outputIds.Remove(attendance.First());
            }
        }
    }
}
