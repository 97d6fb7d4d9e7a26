/*
 * Numeric ids for output types, format groups and formats, with display labels on the admin tool
 * formats. Format ids fall in separate ranges: 400 to 443 for admin tool formats, 700 to 707 for
 * team data and 720 to 735 for player data.
 */
using System.ComponentModel;

namespace RENTELIO.Base.Enums;

public static class OutputEnums
{
    /// <summary>
    /// Values are 4, 7, 8, 16 and 17. The admin tool group ids 9 to 13 are in the nested AdminTool
    /// enum and fill part of that gap without clashing.
    /// </summary>
    public enum OutputFormatGroup
    {
        NewStats = 4,

        StatsPlayerStats = 7,

        StatsTeamStats = 8,

        DynamicTeamStats = 16,

        DynamicPlayerStats = 17
    }

    /// <summary>
    /// Holds group enums per output type. AdminTool here shares its name with OutputType.AdminTool
    /// (4), but nothing in the code links the two.
    /// </summary>
    public static class OutputFormatGroupEnums
    {
        public enum AdminTool
        {
            ScheduleAndResults = 9,

            TeamRoster = 10,

            PlayersByTeam = 11,

            PlayerStatistics = 12,

            TeamStatistics = 13
        }
    }

    public enum OutputType
    {
        OldStats = 1,

        IOWeb = 2,

        NewStats = 3,

        AdminTool = 4
    }

    public static class OutputFormatEnums
    {
        /// <summary>
        /// Ids run consecutively from 400 to 443, and labels are not unique. "Scoring Leaders"
        /// labels 400, 408, 411, 416, 419 and 422, and "Goal Scoring Leaders" labels 401, 409, 412,
        /// 417, 420 and 423, so mapping a label back to a member is ambiguous and the member name
        /// is needed.
        /// </summary>
        public enum AdminToolOutputFormatEnum
        {
            [Description("Scoring Leaders")]
            ScoringLeaders = 400,

            [Description("Goal Scoring Leaders")]
            GoalScoringLeaders = 401,

            /// <summary>
            /// AssistLeaders is labelled "Assist Scoring Leaders", while the other assist variants
            /// use "Assist Leaders".
            /// </summary>
            [Description("Assist Scoring Leaders")]
            AssistLeaders = 402,

            [Description("+/- Leaders")]
            PlusMinusLeaders = 403,

            [Description("GWS Leaders")]
            GWSLeaders = 404,

            [Description("Scoring Effiency")]
            ScoringEffiency = 405,

            [Description("FaceOff Leaders")]
            FaceOffLeaders = 406,

            [Description("Most Penalized Players")]
            MostPenPlayers = 407,

            [Description("Scoring Leaders")]
            PPScoringLeaders = 408,

            [Description("Goal Scoring Leaders")]
            PPGoalScoringLeaders = 409,

            [Description("Assist Leaders")]
            PPAssistLeaders = 410,

            [Description("Scoring Leaders")]
            BPScoringLeaders = 411,

            [Description("Goal Scoring Leaders")]
            BPGoalScoringLeaders = 412,

            [Description("Assist Leaders")]
            BPAssistLeaders = 413,

            [Description("Game Winning Goal Leaders")]
            DecisiveGWGLeaders = 414,

            [Description("Game Tying Goal Leaders")]
            DecisiveGTGLeaders = 415,

            [Description("Scoring Leaders")]
            OveragedScoringLeaders = 416,

            [Description("Goal Scoring Leaders")]
            OveragedGSLeaders = 417,

            [Description("Assist Leaders")]
            OveragedAssistLeaders = 418,

            [Description("Scoring Leaders")]
            JuniorScoringLeaders = 419,

            [Description("Goal Scoring Leaders")]
            JuniorGSLeaders = 420,

            [Description("Assist Leaders")]
            JuniorAssistLeaders = 421,

            [Description("Scoring Leaders")]
            DefScoringLeaders = 422,

            [Description("Goal Scoring Leaders")]
            DefGoalScoringLeaders = 423,

            [Description("Assist Leaders")]
            DefAssistLeaders = 424,

            [Description("Leading SVS%")]
            LeadingGoaliesSVS = 425,

            [Description("Leading GAA")]
            LeadingGoaliesGAA = 426,

            [Description("Leading GWS")]
            LeadingGoaliesGWS = 427,

            [Description("Leading Junior Goalies")]
            LeadingJuniorGoalies = 428,

            [Description("Leading Overaged Goalies")]
            LeadingOveragedGoalies = 429,

            [Description("Team Roster")]
            TeamRoster = 430,

            [Description("Players By Team")]
            PlayersByTeam = 431,

            [Description("Scoring/Goalkeeping")]
            ScoringAndGoalkeeping = 432,

            [Description("Powerplay/Penalty Killing")]
            PowerplayAndPenaltyKilling = 433,

            [Description("Fairplay")]
            Fairplay = 434,

            [Description("Attendance")]
            Attendance = 435,

            [Description("Possession")]
            Possession = 436,

            [Description("Schedule")]
            Schedule = 437,

            [Description("Standings")]
            Standings = 438,

            [Description("Causing Situations")]
            CausingSituations = 439,

            [Description("Counter Attacks")]
            CounterAttacks = 440,

            [Description("FaceOffs")]
            FaceOffs = 441,

            [Description("Shorthanded Goals")]
            ShorthandedGoals = 442,

            [Description("Leading/Trailing")]
            LeadingTrailing = 443
        }

        /// <summary>
        /// Invalid is 0, so an unset field reads as Invalid; real items run from 700 to 707.
        /// </summary>
        public enum StatsDynamicTeamsDataEnum
        {
            Invalid = 0,

            Goals = 700,

            Powerplay = 701,

            Boxplay = 702,

            Penalties = 703,

            Attendance = 704,

            Corsi = 705,

            Fenwick = 706,

            TimeOnIce = 707
        }

        /// <summary>
        /// Items run from 720 to 735 with no zero member. Some names are lowercase, and ToString
        /// and default Enum.Parse are case-sensitive, so text must match them exactly.
        /// </summary>
        public enum StatsDynamicPlayersDataEnum
        {
            Scoring = 720,

            Goals = 721,

            Assists = 722,

            PlusMinus = 723,

            Penalized = 724,

            TimeOnIce = 725,

            LeadingBySvs = 726,

            LeadingByGAA = 727,

            shotsagainst = 728,

            goalsagainst = 729,

            GGA = 730,

            GGA40 = 731,

            GAAG = 732,

            GAA40G = 733,

            points = 734,

            PtsperGm = 735
        }
    }

    /// <summary>
    /// Sparse explicit ids from 30 to 500, so declaration order has no effect on them.
    /// </summary>
    public enum OutputFormatFormat
    {
        GameSheet = 30,
        GamePreview = 105,
        StandingsShort = 153,
        Live = 160,
        LiveMobile = 161,
        LiveStandings = 500
    }
}
