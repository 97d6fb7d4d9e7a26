namespace RENTELIO.Reports.Tournament.ReportCreator;

using System;
using System.Collections.Generic;

/// <summary>
/// Represents a class for creating statistics XML.
/// </summary>
public class StatisticsXMLCreator
{
    /// <summary>
    /// The maximum player age for J20 division.
    /// </summary>
    public const int MaxPlayerAgeJ20 = 20;

    /// <summary>
    /// The maximum player age for J18 division.
    /// </summary>
    public const int MaxPlayerAgeJ18 = 18;

    /// <summary>
    /// Represents an enumeration of output types for statistics.
    /// </summary>
    public enum OutputType
    {
        /// <summary>
        /// Represents the player statistics output type.
        /// </summary>
        PlayerStat = 1,

        /// <summary>
        /// Represents the team statistics output type.
        /// </summary>
        TeamStat = 2,

        /// <summary>
        /// Represents the 'Schedule and Result' output type.
        /// </summary>
        ScheduleAndResult = 3,
    }

    /// <summary>
    /// Represents the output type for a player.
    /// </summary>
    public enum PlayerOutputType
    {
        /// <summary>
        /// Represents the player output type for scoring leaders.
        /// </summary>
        ScoringLeaders = 1,
    }

    /// <summary>
    /// Represents the different types of player statistics.
    /// </summary>
    public enum PlayerStatType
    {
        /// <summary>
        /// Several members share this caption, so a caption does not identify a stat type. Use the
        /// enum value together with PlayerStatGroup.
        /// </summary>
        [System.ComponentModel.Description("Scoring Leaders")]
        ScoringLeaders = 1,

        [System.ComponentModel.Description("Goal Scoring Leaders")]
        GoalLeaders = 2,

        [System.ComponentModel.Description("Assist Leaders")]
        AssistLeaders = 3,

        [System.ComponentModel.Description("Scoring Efficiency Leaders")]
        ScoringEfficiencyLeaders = 4,

        [System.ComponentModel.Description("Face Off Leaders")]
        FaceoffLeaders = 5,

        [System.ComponentModel.Description("Scoring Leaders")]
        PowerplayScoringLeaders = 6,

        [System.ComponentModel.Description("Scoring Leaders")]
        AverageScoringLeaders = 7,

        [System.ComponentModel.Description("Goal Scoring Leaders")]
        AverageGoalLeaders = 8,

        [System.ComponentModel.Description("Assist Leaders")]
        AverageAssistLeaders = 9,

        [System.ComponentModel.Description("Powerplay Goal Leaders")]
        PowerplayGoalLeaders = 10,

        [System.ComponentModel.Description("Powerplay Assist Leaders")]
        PowerplayAssistLeaders = 11,

        [System.ComponentModel.Description("Scoring Leaders")]
        ShorthandedScoringLeaders = 12,

        [System.ComponentModel.Description("Goal Leaders")]
        ShorthandedGoalLeaders = 13,

        [System.ComponentModel.Description("Assist Leaders")]
        ShorthandedAssistLeaders = 14,

        [System.ComponentModel.Description("Plus-Minus Leaders")]
        PlusMinusLeaders = 15,

        [System.ComponentModel.Description("Leading Goalies By SVS%")]
        GoalieSavesLeaders = 16,

        [System.ComponentModel.Description("Leading Goalies By GAA%")]
        GoalieGAALeaders = 17,

        [System.ComponentModel.Description("Scoring Leaders")]
        JuniorScoringLeaders = 18,

        [System.ComponentModel.Description("Goal Scoring Leaders")]
        JuniorGoalLeaders = 19,

        [System.ComponentModel.Description("Assist Leaders")]
        JuniorAssistLeaders = 20,

        [System.ComponentModel.Description("Leading Goalies By GAA")]
        JuniorLeadingGoaliesGAA = 21,

        [System.ComponentModel.Description("Most Penalized Players")]
        MostPenalizedPlayers = 22,

        [System.ComponentModel.Description("Game Winning Goal Leaders")]
        GameWinningGoalLeaders = 23,

        [System.ComponentModel.Description("Game Tying Goal Leaders")]
        GameTyingGoalLeaders = 24,

        [System.ComponentModel.Description("Scoring Leaders")]
        OveragedScoringLeaders = 25,

        [System.ComponentModel.Description("Goal Scoring Leaders")]
        OveragedGoalLeaders = 26,

        [System.ComponentModel.Description("Assist Leaders")]
        OveragedAssistLeaders = 27,

        [System.ComponentModel.Description("Leading Goalies GAA")]
        OveragedLeadingGoaliesGAA = 28,

        [System.ComponentModel.Description("Time On Ice Leaders")]
        TimeOnIceLeaders = 29,

        [System.ComponentModel.Description("Scoring Leaders")]
        DefensemenScoringLeaders = 30,

        [System.ComponentModel.Description("Goal Scoring Leaders")]
        DefensemenGoalLeaders = 31,

        [System.ComponentModel.Description("Assist Leaders")]
        DefensemenAssistLeaders = 32,
    }

    /// <summary>
    /// Represents the group of player statistics.
    /// </summary>
    public enum PlayerStatGroup
    {
        Normal = 1,

        Powerplay = 2,

        Shorthanded = 3,

        Defensemen = 4,

        Junior = 5,

        Overaged = 6,

        Average = 7,
    }

    /// <summary>
    /// Represents the types of output statistics for a statistics XML creator.
    /// </summary>
    public class OutputStatistics
    {
        public int Sort { get; set; }

        public OutputType OutputType { get; internal set; }
    }

    /// <summary>
    /// Represents the player output statistics.
    /// </summary>
    public class PlayerOutputStatistics : OutputStatistics
    {
        /// <summary>
        /// Gets or sets the type of player statistics.
        /// </summary>
        public PlayerStatType PlayerStatType { get; set; }

        /// <summary>
        /// Gets the player stat group.
        /// </summary>
        public PlayerStatGroup PlayerStatGroup { get; internal set; }

        /// <summary>
        /// Sets the player stat group based on the specified player stat type.
        /// </summary>
        /// <param name="playerstattype">The player stat type.</param>
        private void setPlayerStatGroup(PlayerStatType playerstattype)
        {
            // Stat types that share a caption such as "Scoring Leaders" are told apart by the
            // group set here, so each new Powerplay, Shorthanded, Defensemen, Junior, Overaged or
            // Average type needs a case, or it lands in Normal.
            switch (playerstattype)
            {
                case PlayerStatType.AverageAssistLeaders:
                    this.PlayerStatGroup = PlayerStatGroup.Average;
                    break;
                case PlayerStatType.AverageGoalLeaders:
                    this.PlayerStatGroup = PlayerStatGroup.Average;
                    break;
                case PlayerStatType.AverageScoringLeaders:
                    this.PlayerStatGroup = PlayerStatGroup.Average;
                    break;
                case PlayerStatType.PowerplayAssistLeaders:
                    this.PlayerStatGroup = PlayerStatGroup.Powerplay;
                    break;
                case PlayerStatType.PowerplayGoalLeaders:
                    this.PlayerStatGroup = PlayerStatGroup.Powerplay;
                    break;
                case PlayerStatType.PowerplayScoringLeaders:
                    this.PlayerStatGroup = PlayerStatGroup.Powerplay;
                    break;
                case PlayerStatType.ShorthandedAssistLeaders:
                    this.PlayerStatGroup = PlayerStatGroup.Shorthanded;
                    break;
                case PlayerStatType.ShorthandedGoalLeaders:
                    this.PlayerStatGroup = PlayerStatGroup.Shorthanded;
                    break;
                case PlayerStatType.ShorthandedScoringLeaders:
                    this.PlayerStatGroup = PlayerStatGroup.Shorthanded;
                    break;
                case PlayerStatType.DefensemenAssistLeaders:
                    this.PlayerStatGroup = PlayerStatGroup.Defensemen;
                    break;
                case PlayerStatType.DefensemenGoalLeaders:
                    this.PlayerStatGroup = PlayerStatGroup.Defensemen;
                    break;
                case PlayerStatType.DefensemenScoringLeaders:
                    this.PlayerStatGroup = PlayerStatGroup.Defensemen;
                    break;
                case PlayerStatType.JuniorAssistLeaders:
                    this.PlayerStatGroup = PlayerStatGroup.Junior;
                    break;
                case PlayerStatType.JuniorGoalLeaders:
                    this.PlayerStatGroup = PlayerStatGroup.Junior;
                    break;
                case PlayerStatType.JuniorScoringLeaders:
                    this.PlayerStatGroup = PlayerStatGroup.Junior;
                    break;
                case PlayerStatType.OveragedAssistLeaders:
                    this.PlayerStatGroup = PlayerStatGroup.Overaged;
                    break;
                case PlayerStatType.OveragedGoalLeaders:
                    this.PlayerStatGroup = PlayerStatGroup.Overaged;
                    break;
                case PlayerStatType.OveragedScoringLeaders:
                    this.PlayerStatGroup = PlayerStatGroup.Overaged;
                    break;
                // The goalie tables JuniorLeadingGoaliesGAA and OveragedLeadingGoaliesGAA have no
                // case and fall here, so they are grouped as Normal even though they are
                // age-limited.
                default:
                    this.PlayerStatGroup = PlayerStatGroup.Normal;
                    break;
            }
        }

        public PlayerOutputStatistics(PlayerStatType playerstattype)
        {
            // Sort belongs to this new instance and starts at 0, so this always sets it to 1. The
            // order of the report sections comes from the order in which items are added to the
            // list.
            this.Sort = ++Sort;
            // Every player statistic carries OutputType.PlayerStat. The setter is internal, so
            // code outside the assembly cannot change it.
            this.OutputType = OutputType.PlayerStat;
            this.PlayerStatType = playerstattype;
            // This must run after PlayerStatType is set from the same argument. Setting
            // PlayerStatType alone later leaves the group as it was.
            this.setPlayerStatGroup(playerstattype);
        }
    }

    /// <summary>
    /// Represents a list of player output statistics.
    /// </summary>
    public class PlayerOutputStatisticsList : List<PlayerOutputStatistics>
    {
    }

    /// <summary>
    /// Represents the reporting type for statistics XML.
    /// </summary>
    public enum ReportingType
    {
        /// <summary>
        /// No results reporting.
        /// </summary>
        NoResults = 1,

        /// <summary>
        /// Results only reporting.
        /// </summary>
        ResultsOnly = 2,

        /// <summary>
        /// A4 protocol reporting.
        /// </summary>
        A4Protocol = 3,

        /// <summary>
        /// SELDEREX reporting.
        /// </summary>
        SELDEREX = 4,

        /// <summary>
        /// SELDEREX reporting with shots and face-offs included.
        /// </summary>
        SELDEREX_SHOTS_FACEOFFS = 5,

        /// <summary>
        /// SELDEREX reporting with shots, face-offs, and TOI included.
        /// </summary>
        SELDEREX_SHOTS_FACEOFFS_TOI = 6,
    }

    /// <summary>
    /// Represents the outputs for a player.
    /// </summary>
    public class PlayerOutputs
    {
        /// <summary>
        /// Generates the SELDEREX statistics for players.
        /// </summary>
        /// <param name="createjuniors">A boolean value indicating whether to create juniors statistics.</param>
        /// <param name="createoveraged">A boolean value indicating whether to create overaged statistics.</param>
        private void setSELDEREXStatistics(bool createjuniors, bool createoveraged)
        {
            // SELDEREX adds its extra leaderboards before the defaults, so they come first in list
            // order. The junior and overaged goalie tables close this block.
            this.Statistics.Add(new(PlayerStatType.ScoringEfficiencyLeaders));
            this.Statistics.Add(new(PlayerStatType.FaceoffLeaders));
            this.Statistics.Add(new(PlayerStatType.PowerplayScoringLeaders));
            this.Statistics.Add(new(PlayerStatType.PowerplayGoalLeaders));
            this.Statistics.Add(new(PlayerStatType.PowerplayAssistLeaders));
            this.Statistics.Add(new(PlayerStatType.ShorthandedScoringLeaders));
            this.Statistics.Add(new(PlayerStatType.ShorthandedGoalLeaders));
            this.Statistics.Add(new(PlayerStatType.ShorthandedAssistLeaders));
            this.Statistics.Add(new(PlayerStatType.GoalieGAALeaders));
            this.Statistics.Add(new(PlayerStatType.GoalieSavesLeaders));
            this.Statistics.Add(new(PlayerStatType.PlusMinusLeaders));

            // createjuniors is true only when the tournament age limit is above 20, as set in
            // setAgeOutput.
            if (createjuniors)
            {
                this.Statistics.Add(new(PlayerStatType.JuniorLeadingGoaliesGAA));
            }

            // createoveraged is true only when the tournament age limit is exactly 20.
            if (createoveraged)
            {
                this.Statistics.Add(new(PlayerStatType.OveragedLeadingGoaliesGAA));
            }
        }

        /// <summary>
        /// A4 adds no extra leaderboards, so A4 reports contain only the defaults and the
        /// conditional tables added by the constructor.
        /// </summary>
        private void setA4Statistics()
        {
        }

        /// <summary>
        /// Sets the default statistics for players.
        /// </summary>
        private void setDefaultStatistics()
        {
            this.Statistics.Add(new(PlayerStatType.ScoringLeaders));
            this.Statistics.Add(new(PlayerStatType.GoalLeaders));
            this.Statistics.Add(new(PlayerStatType.AssistLeaders));
            this.Statistics.Add(new(PlayerStatType.AverageScoringLeaders));
            this.Statistics.Add(new(PlayerStatType.AverageGoalLeaders));
            this.Statistics.Add(new(PlayerStatType.AverageAssistLeaders));
            this.Statistics.Add(new(PlayerStatType.DefensemenScoringLeaders));
            this.Statistics.Add(new(PlayerStatType.DefensemenGoalLeaders));
            this.Statistics.Add(new(PlayerStatType.DefensemenAssistLeaders));
            this.Statistics.Add(new(PlayerStatType.MostPenalizedPlayers));
        }

        public PlayerOutputStatisticsList Statistics = new();

        public PlayerOutputs(bool createjuniors, bool createoveraged, ReportingType reportingtype, bool gamesmustbedecided)
        {
            // Only SELDEREX and A4Protocol are accepted. Every other reporting level throws before any
            // statistic is added. The reporting-specific tables come before the default ones in
            // the list.
            switch (reportingtype)
            {
                case ReportingType.SELDEREX:
                    this.setSELDEREXStatistics(createjuniors, createoveraged);
                    break;
                case ReportingType.A4Protocol:
                    this.setA4Statistics();
                    break;
                default:
                    throw new NotImplementedException("Not implemented");
            }

            // The defaults come after the reporting-specific tables for every accepted reporting
            // level.
            this.setDefaultStatistics();

            if (reportingtype == ReportingType.SELDEREX_SHOTS_FACEOFFS_TOI)
            {
                this.Statistics.Add(new(PlayerStatType.TimeOnIceLeaders));
            }

            // Game-tying goals are listed only when games may end tied. When every game must be
            // decided, the table is left out.
            if (!gamesmustbedecided)
            {
                this.Statistics.Add(new(PlayerStatType.GameTyingGoalLeaders));
            }

            // Game-winning goals are listed in every accepted case.
            this.Statistics.Add(new(PlayerStatType.GameWinningGoalLeaders));

            // The junior and overaged skater tables come last. Their flags come from the age
            // limit, and at most one of them is true for a given age.
            if (createjuniors)
            {
                this.Statistics.Add(new(PlayerStatType.JuniorScoringLeaders));
                this.Statistics.Add(new(PlayerStatType.JuniorGoalLeaders));
                this.Statistics.Add(new(PlayerStatType.JuniorAssistLeaders));
            }

            if (createoveraged)
            {
                this.Statistics.Add(new(PlayerStatType.OveragedScoringLeaders));
                this.Statistics.Add(new(PlayerStatType.OveragedGoalLeaders));
                this.Statistics.Add(new(PlayerStatType.OveragedAssistLeaders));
            }
        }
    }

    /// <summary>
    /// Represents the player statistics.
    /// </summary>
    public class PlayerStatistics
    {
        // Output type
        public bool CreatePlayerStatistics { get; internal set; }

        // Junior & Overaged
        private bool CreateOveraged { get; set; }

        /// <summary>
        /// Sets the age output based on the specified tournament maximum player age.
        /// </summary>
        /// <param name="tournamentmaxplayerage">The maximum player age for the tournament.</param>
        private void setAgeOutput(int tournamentmaxplayerage)
        {
            // Example: an age limit of 25 gives junior tables. An age limit of 20 gives overaged
            // tables, with OveragedAge 21. An age limit of 18 gives neither, and OveragedAge stays
            // null.
            if (tournamentmaxplayerage > MaxPlayerAgeJ20)
            {
                this.CreateJuniors = true;
            }
            else if (tournamentmaxplayerage == MaxPlayerAgeJ20)
            {
                // J20
                this.CreateOveraged = true;
                // An overaged player is one older than the J20 limit, that is MaxPlayerAgeJ20 + 1.
                this.OveragedAge = 21;
            }
        }

        /// <summary>
        /// This is null unless the age limit equals MaxPlayerAgeJ20.
        /// </summary>
        public int? OveragedAge { get; internal set; }

        private bool CreateJuniors { get; set; }

        public PlayerOutputs PlayerOutputs { get; internal set; }

        /// <summary>
        /// setAgeOutput must run before PlayerOutputs is built, because the junior and overaged
        /// flags are read in the constructor call.
        /// </summary>
        public PlayerStatistics(ReportingType reportingtype, int tournamentmaxplayerage, bool gamesmustbedecided)
        {
            // Age
            this.setAgeOutput(tournamentmaxplayerage);

            // Output type
            switch (reportingtype)
            {
                case ReportingType.SELDEREX:
                    this.CreatePlayerStatistics = true;
                    break;
                case ReportingType.A4Protocol:
                    this.CreatePlayerStatistics = true;
                    break;
                default:
                    throw new NotImplementedException("Not implemented");
            }

            // Players
            this.PlayerOutputs = new(this.CreateJuniors, this.CreateOveraged, reportingtype, gamesmustbedecided);
        }
    }

    /// <summary>
    /// Represents an enumeration of team statistics types.
    /// </summary>
    public enum TeamStatType
    {
        ScoringEfficiency = 1,
    }

    /// <summary>
    /// Represents the team output settings for a statistics XML file.
    /// </summary>
    public class TeamOutputs
    {
        public bool createPlayersByTeam { get; internal set; }      // SELDEREX

        public bool createPlayersByTeamA4 { get; internal set; }    // A4

        public bool createTeamRosters { get; internal set; }        // SELDEREX && A4

        public bool createScoringEfficiency { get; internal set; }  // SELDEREX && A4

        public bool createPowerplayEfficiency { get; internal set; }// SELDEREX

        public bool createGoalkeepingEfficiency { get; internal set; }// SELDEREX && A4

        public bool createFairplay { get; internal set; }           // SELDEREX && A4

        public bool createShorthandedGoals { get; internal set; }   // SELDEREX && A4

        public bool createAttendance { get; internal set; }         // SELDEREX && A4

        public bool createPenaltyKilling { get; internal set; }     // SELDEREX

        /// <summary>
        /// Each flag's trailing comment names the reporting levels that turn it on. SELDEREX alone adds
        /// players by team, powerplay and penalty killing, and A4 alone adds its own
        /// players-by-team output.
        /// </summary>
        public TeamOutputs(ReportingType reportingtype)
        {
            switch (reportingtype)
            {
                case ReportingType.SELDEREX:
                    this.createPlayersByTeam = true;
                    this.createPowerplayEfficiency = true;
                    this.createPenaltyKilling = true;
                    break;
                case ReportingType.A4Protocol:
                    this.createPlayersByTeamA4 = true;
                    break;
                default:
                    throw new NotImplementedException("Not implemented");
            }

            // These outputs are set for both accepted levels. Only SELDEREX and A4Protocol reach this
            // point.
            this.createShorthandedGoals = true;
            this.createAttendance = true;
            this.createTeamRosters = true;
            this.createFairplay = true;
            this.createScoringEfficiency = true;
            this.createGoalkeepingEfficiency = true;
        }
    }

    /// <summary>
    /// Represents the team statistics.
    /// </summary>
    public class TeamStatistics
    {
        public bool CreateTeamStatistics { get; set; }

        public TeamOutputs TeamOutputs { get; internal set; }

        public TeamList Teams { get; set; }

        public TeamStatistics(ReportingType reportingtype, TeamList teams)
        {
            // Teams is stored before the switch, so it is set even when an unsupported reporting
            // level throws.
            this.Teams = teams;

            switch (reportingtype)
            {
                case ReportingType.SELDEREX:
                    this.CreateTeamStatistics = true;
                    break;
                case ReportingType.A4Protocol:
                    this.CreateTeamStatistics = true;
                    break;
                default:
                    throw new NotImplementedException("Not implemented");
            }

            this.TeamOutputs = new(reportingtype);
        }
    }

    // Schedule and results

    /// <summary>
    /// Represents the outputs that can be generated for a schedule and results report.
    /// </summary>
    public class ScheduleAndResultsOutputs
    {
        public bool createScheduleNoResults { get; set; }

        public bool createOverviewNoResults { get; set; }

        public bool createOverview { get; set; }

        public bool createStandings { get; set; }

        public bool createStandingsByRound { get; set; }

        /// <summary>
        /// With results, the overview and standings are created. Without results, only the schedule
        /// and overview variants marked NoResults are created. The two sets never overlap.
        /// </summary>
        private void setCreateWithResults(bool withresults, StatisticType statistictype)
        {
            switch (statistictype)
            {
                case StatisticType.ByGroup:
                    this.createOverview = withresults;
                    this.createStandings = withresults;
                    this.createScheduleNoResults = !withresults;
                    this.createOverviewNoResults = !withresults;
                    // Standings by round exist only for ByGroup. ByTournament leaves this flag
                    // false.
                    this.createStandingsByRound = withresults;
                    break;
                case StatisticType.ByTournament:
                    this.createScheduleNoResults = !withresults;
                    this.createOverviewNoResults = !withresults;
                    this.createStandings = withresults;
                    this.createOverview = withresults;
                    break;
                // The conference and phase scopes throw, so only ByGroup and ByTournament can be
                // used for schedule and results.
                case StatisticType.ByTournamentConference:
                    throw new NotImplementedException("Not implemented yet!");
                case StatisticType.ByTournamentPhase:
                    throw new NotImplementedException("Not implemented yet!");
                default:
                    throw new NotImplementedException("Not implemented yet!");
            }
        }

        public ScheduleAndResultsOutputs(ReportingType reportingtype, StatisticType statistictype)
        {
            // Every reporting level except NoResults counts as having results.
            this.setCreateWithResults(reportingtype != ReportingType.NoResults ? true : false, statistictype);
        }
    }

    public class ScheduleAndResults
    {
        public bool CreateScheduleAndResults { get; internal set; }

        public ScheduleAndResultsOutputs ScheduleAndResultsOutputs { get; internal set; }
       
        public ScheduleAndResults(ReportingType reportingtype, StatisticType statistictype)
        {
            this.ScheduleAndResultsOutputs = new(reportingtype, statistictype);
            this.CreateScheduleAndResults = true;
        }
    }

    public enum ScheduleAndResultType
    {
        Schedule = 1,
        Overview = 2,
        Standings = 3,
    }

    // Display types
    public class DisplayType
    {
        public PlayerStatistics PlayerStatistics { get; internal set; }

        public TeamStatistics TeamStatistics { get; internal set; }

        public ScheduleAndResults ScheduleAndResults { get; internal set; }
       
        public DisplayType(ReportingType reportingtype, int tournamentmaxplayerage, TeamList teams, StatisticType statistictype, bool gamesmustbedecided)
        {
            // The order matters: player, team, then schedule statistics. The first constructor
            // that rejects the reporting level throws before the later ones run.
            this.PlayerStatistics = new(reportingtype, tournamentmaxplayerage, gamesmustbedecided);
            this.TeamStatistics = new(reportingtype, teams);
            this.ScheduleAndResults = new(reportingtype, statistictype);
        }
    }

    public enum GroupType
    {
        League = 1,
        TournamentGroup = 2,
        TournamentPlayoff = 3,
    }

    public enum PhaseType
    {
        DivisionRound = 1,
        PlayOffRound = 2,
        PreliminaryRound = 3,
        FinalRound = 4,
        RelegationRound = 5,
    }

    public class Group
    {
        public int Id { get; set; }

        public string DisplayName { get; set; }

        public string OverviewDisplayName { get; set; }

        public GroupType GroupType { get; set; }

        public PhaseType PhaseType { get; set; }
    }

    public class GroupList : List<Group>
    {
    }

    public enum StatisticType
    {
        /// <summary>
        /// Statistics for the tournament group (tournament series).
        /// </summary>
        ByGroup = 1,

        /// <summary>
        /// Statistics for tournament in season (tournament season overview).
        /// </summary>
        ByTournament = 2,

        /// <summary>
        /// Statistics for tournament phase and season (tournament series including moved teams in qualification / playoff)
        /// </summary>
        ByTournamentPhase = 3,

        /// <summary>
        /// Statistics for tournament conference in season
        /// </summary>
        ByTournamentConference = 4,
    }

    public class Tournament
    {
        /// <summary>
        /// Tournament container
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Tournament id
        /// </summary>
        public int TournamentId { get; set; }

        public int StatEntityId { get; set; }

        /// <summary>
        /// Reporting level
        /// </summary>
        public ReportingType ReportingType { get; set; }

        /// <summary>
        /// Level of filtering
        /// </summary>
        public StatisticType StatisticType { get; set; }

        public DisplayType DisplayType { get; internal set; }

        public GroupList Groups { get; set; }

        /// <summary>
        /// All report-selection logic runs here through DisplayType. Changing ReportingType or
        /// StatisticType later does not rebuild DisplayType.
        /// </summary>
        public Tournament(string displayname, int tournamentid, int statentityid, StatisticType statistictype, ReportingType reportingtype, int tournamentmaxplayerage, TeamList teams, GroupList groups, bool gamesmustbedecided)
        {
            this.DisplayName = displayname;
            this.TournamentId = tournamentid;
            this.StatEntityId = statentityid;
            this.ReportingType = reportingtype;
            this.StatisticType = statistictype;
            // DisplayType is built before Groups is assigned. If DisplayType throws for an
            // unsupported level or scope, no Tournament is returned.
            this.DisplayType = new(reportingtype, tournamentmaxplayerage, teams, statistictype, gamesmustbedecided);
            this.Groups = groups;
        }
    }

    public class Team
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string ShortName { get; set; }
    }

    public class TeamList : List<Team>
    {
    }
}
