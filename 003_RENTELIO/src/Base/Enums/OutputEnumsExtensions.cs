/*
 * Classifies output-format and statistics enum values into report categories using equality checks
 * and one switch table. GetSpecificHeaderOrNull maps each leader-list format to a section header
 * string. The Is…Output predicates reuse it by comparing that header with the same private
 * constant, so moving a format between case groups changes both its header and its category. The
 * juniors and overaged predicates each add one goalie format on top of the header test, and
 * IsTeamStatistics is a catch-all for formats no other check claims.
 */
using System;
using static RENTELIO.Base.Enums.OutputEnums.OutputFormatEnums;

namespace RENTELIO.Base.Enums
{
    public static class OutputEnumsExtensions
    {
        /// <summary>
        /// The header constants double as category keys: predicates compare a format's header
        /// against them with ordinal string Equals, so two constants with the same text would merge
        /// their categories.
        /// </summary>
        private const string OutputFormatHeader_Skater = "Skaters";
        private const string OutputFormatHeader_Powerplay = "Powerplay";
        private const string OutputFormatHeader_Shorthanded = "Shorthanded";
        private const string OutputFormatHeader_Junior = "Juniors";
        private const string OutputFormatHeader_Goalie = "Goalies";
        private const string OutputFormatHeader_Decisive = "Decisive goals";
        private const string OutputFormatHeader_Overaged = "Overaged";
        private const string OutputFormatHeader_Defensmen = "Defensemen";

        /// <summary>
        /// True only for shotsagainst and goalsagainst; every other member, including the skater
        /// stats below, gives false.
        /// </summary>
        public static bool IsGKDynamicStats(this StatsDynamicPlayersDataEnum e) =>
            e == StatsDynamicPlayersDataEnum.shotsagainst || e == StatsDynamicPlayersDataEnum.goalsagainst;

        /// <summary>
        /// True for the six listed skater stats; a stat may belong to neither this set nor the
        /// goalkeeper set.
        /// </summary>
        public static bool IsSkaterDynamicStats(this StatsDynamicPlayersDataEnum e) => e == StatsDynamicPlayersDataEnum.GGA || e == StatsDynamicPlayersDataEnum.GGA40 ||
            e == StatsDynamicPlayersDataEnum.GAAG || e == StatsDynamicPlayersDataEnum.GAA40G ||
            e == StatsDynamicPlayersDataEnum.points || e == StatsDynamicPlayersDataEnum.PtsperGm;

        /// <summary>
        /// Each group predicate is a single equality test against one AdminTool member.
        /// </summary>
        public static bool IsPlayerStatisticsGroup(this OutputEnums.OutputFormatGroupEnums.AdminTool e) =>
            e == OutputEnums.OutputFormatGroupEnums.AdminTool.PlayerStatistics;
        public static bool IsScheduleAndResultGroup(this OutputEnums.OutputFormatGroupEnums.AdminTool e) =>
            e == OutputEnums.OutputFormatGroupEnums.AdminTool.ScheduleAndResults;
        public static bool IsTeamRosterGroup(this OutputEnums.OutputFormatGroupEnums.AdminTool e) =>
            e == OutputEnums.OutputFormatGroupEnums.AdminTool.TeamRoster;
        public static bool IsPlayersByTeamGroup(this OutputEnums.OutputFormatGroupEnums.AdminTool e) =>
            e == OutputEnums.OutputFormatGroupEnums.AdminTool.PlayersByTeam;
        public static bool IsTeamStatisticsGroup(this OutputEnums.OutputFormatGroupEnums.AdminTool e) =>
            e == OutputEnums.OutputFormatGroupEnums.AdminTool.TeamStatistics;

        /// <summary>
        /// Despite the name, the fallback is string.Empty, not null, and callers test it with
        /// HasValue before comparing. Example: PPAssistLeaders returns "Powerplay", while an
        /// unlisted format returns string.Empty.
        /// </summary>
        public static string GetSpecificHeaderOrNull(this AdminToolOutputFormatEnum format)
        {
            switch (format)
            {
                case AdminToolOutputFormatEnum.ScoringLeaders:
                case AdminToolOutputFormatEnum.GoalScoringLeaders:
                case AdminToolOutputFormatEnum.AssistLeaders:
                case AdminToolOutputFormatEnum.PlusMinusLeaders:
                case AdminToolOutputFormatEnum.GWSLeaders:
                case AdminToolOutputFormatEnum.ScoringEffiency:
                case AdminToolOutputFormatEnum.FaceOffLeaders:
                case AdminToolOutputFormatEnum.MostPenPlayers:
                    return OutputFormatHeader_Skater;
                case AdminToolOutputFormatEnum.PPScoringLeaders:
                case AdminToolOutputFormatEnum.PPGoalScoringLeaders:
                case AdminToolOutputFormatEnum.PPAssistLeaders:
                    return OutputFormatHeader_Powerplay;
                case AdminToolOutputFormatEnum.BPScoringLeaders:
                case AdminToolOutputFormatEnum.BPGoalScoringLeaders:
                case AdminToolOutputFormatEnum.BPAssistLeaders:
                    return OutputFormatHeader_Shorthanded;
                case AdminToolOutputFormatEnum.DecisiveGWGLeaders:
                case AdminToolOutputFormatEnum.DecisiveGTGLeaders:
                    return OutputFormatHeader_Decisive;
                case AdminToolOutputFormatEnum.OveragedScoringLeaders:
                case AdminToolOutputFormatEnum.OveragedGSLeaders:
                case AdminToolOutputFormatEnum.OveragedAssistLeaders:
                    return OutputFormatHeader_Overaged;
                case AdminToolOutputFormatEnum.JuniorScoringLeaders:
                case AdminToolOutputFormatEnum.JuniorGSLeaders:
                case AdminToolOutputFormatEnum.JuniorAssistLeaders:
                    return OutputFormatHeader_Junior;
                case AdminToolOutputFormatEnum.DefScoringLeaders:
                case AdminToolOutputFormatEnum.DefGoalScoringLeaders:
                case AdminToolOutputFormatEnum.DefAssistLeaders:
                    return OutputFormatHeader_Defensmen;
                case AdminToolOutputFormatEnum.LeadingGoaliesSVS:
                case AdminToolOutputFormatEnum.LeadingGoaliesGAA:
                case AdminToolOutputFormatEnum.LeadingGoaliesGWS:
                case AdminToolOutputFormatEnum.LeadingJuniorGoalies:
                case AdminToolOutputFormatEnum.LeadingOveragedGoalies:
                    return OutputFormatHeader_Goalie;
                // LeadingTrailing is listed explicitly but shares the default branch, so it gets
                // the same empty header as any unlisted format.
                case AdminToolOutputFormatEnum.LeadingTrailing:
                default:
                    return string.Empty;
            }
        }

        public static bool IsPowerplayOutput(this AdminToolOutputFormatEnum e)
        {
            // Example: PPScoringLeaders yields "Powerplay" and returns true; ScoringLeaders yields
            // "Skaters" and returns false.
            var header = e.GetSpecificHeaderOrNull();
            return header.HasValue() && header.Equals(OutputFormatHeader_Powerplay);
        }

        public static bool IsShorthandedOutput(this AdminToolOutputFormatEnum e)
        {
            var header = e.GetSpecificHeaderOrNull();
            return header.HasValue() && header.Equals(OutputFormatHeader_Shorthanded);
        }

        public static bool IsJuniorsOutput(this AdminToolOutputFormatEnum e)
        {
            var header = e.GetSpecificHeaderOrNull();
            // LeadingJuniorGoalies maps to the Goalies header, so it is added here explicitly and
            // therefore counts as both a juniors and a goalie output.
            return (header.HasValue() && header.Equals(OutputFormatHeader_Junior))
                || e == AdminToolOutputFormatEnum.LeadingJuniorGoalies;
        }

        public static bool IsGoalieOutput(this AdminToolOutputFormatEnum e)
        {
            var header = e.GetSpecificHeaderOrNull();
            // All five goalie leader formats, including the junior and overaged ones, return true
            // because they share the Goalies header.
            return header.HasValue() && header.Equals(OutputFormatHeader_Goalie);
        }

        public static bool IsDefensmenOutput(this AdminToolOutputFormatEnum e)
        {
            var header = e.GetSpecificHeaderOrNull();
            return header.HasValue() && header.Equals(OutputFormatHeader_Defensmen);
        }

        public static bool IsOveragedOutput(this AdminToolOutputFormatEnum e)
        {
            var header = e.GetSpecificHeaderOrNull();
            // LeadingOveragedGoalies is added for the same reason as the junior goalie format: its
            // header is Goalies, not Overaged.
            return (header.HasValue() && header.Equals(OutputFormatHeader_Overaged)) || e == AdminToolOutputFormatEnum.LeadingOveragedGoalies;
        }

        /// <summary>
        /// Evaluates the enum's default value, the member whose underlying value is zero, so the
        /// result depends only on which case group that member sits in.
        /// </summary>
        public static bool IsSkaterOutput() => IsSkaterOutput(default(AdminToolOutputFormatEnum));

        public static bool IsSkaterOutput(this AdminToolOutputFormatEnum e)
        {
            var header = e.GetSpecificHeaderOrNull();
            return header.HasValue() && header.Equals(OutputFormatHeader_Skater);
        }

        public static bool IsDecisiveOutput(this AdminToolOutputFormatEnum e)
        {
            var header = e.GetSpecificHeaderOrNull();
            return header.HasValue() && header.Equals(OutputFormatHeader_Decisive);
        }

        public static bool IsPlayersByTeam(this AdminToolOutputFormatEnum e) => e == AdminToolOutputFormatEnum.PlayersByTeam;

        public static bool IsTeamRoster(this AdminToolOutputFormatEnum e) => e == AdminToolOutputFormatEnum.TeamRoster;

        /// <summary>
        /// Schedule and Standings are the only formats in this category.
        /// </summary>
        public static bool IsScheduleAndResult(this AdminToolOutputFormatEnum e) =>
            e == AdminToolOutputFormatEnum.Schedule ||
            e == AdminToolOutputFormatEnum.Standings;

        public static bool IsTeamStatistics(this AdminToolOutputFormatEnum e)
        {
            var header = e.GetSpecificHeaderOrNull();
            // A format counts as team statistics only when it is not a roster, players-by-team,
            // schedule or standings format and HasValue is false for its header. Adding a format
            // to any header case group therefore removes it from this category.
            return !IsTeamRoster(e) &&
                   !IsPlayersByTeam(e) &&
                   !IsScheduleAndResult(e) &&
                   !header.HasValue();
        }
    }

}
