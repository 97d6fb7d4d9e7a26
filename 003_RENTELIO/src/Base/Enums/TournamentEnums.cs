
/*
 * Numbers tournament settings: entity templates, broadcast and presentation options, reporting
 * levels, phases, categories, roster and contract rules, group and pool setup states, statistics
 * layouts and schedule link sets. Every member is numbered explicitly.
 */
namespace RENTELIO.Base.Enums
{
    public static class TournamentEnums
    {
        /// <summary>
        /// Values are 0 and below. Long is 0, so it is the default of an unassigned
        /// StatEntityTemplate, while Short is -1 and Cup is -2.
        /// </summary>
        public enum StatEntityTemplate
        {
            Cup = -2,
            Short = -1,
            Long = 0
        };

        public enum GameReportBroadcastType
        {
            GameClock = 1
        }

        public enum PresentationType
        {
            Group = 1,
            Tournament = 2,
            TournamentAndGroup = 3,
            Statentity = 4
        }

        public enum GameReportingParameter
        {
            StandardSELDEREX = 1,
            SELDEREXPlus = 2,
            SELDEREXLight = 3,
            SELDEREXShotsFO = 4
        };

        public enum TournamentPhaseType
        {
            DivisionRound = 1,
            PlayoffRound = 2,
            QualifyingRound = 3
        }

        /// <summary>
        /// Only 1 and 10 are named, so casting any number from 2 to 9 gives a value that
        /// Enum.IsDefined rejects.
        /// </summary>
        public enum GroupRoundType
        {
            None = 1,
            FixedTime = 10
        }

        public enum StatMenuCategory
        {
            Districts = 1,
        }

        public enum ClubEnterRosterStatus
        {
            None = 1,
            All = 2,
            Club = 3,
            ClubWithContract = 4
        }

        public enum TeamApplicationStatus
        {
            Created = 1,
            Moved =2,
            Denied =3,
            Confirmed=4,
        }

        public enum Category
        {
            League = 1,
            Tournament = 2,
            PracticeGames = 3,
            PracticeTournament = 4,
            TestGames = 5,
            TestTournament = 6,
            Inline = 7,
            ClubHostedTournament=8,
            PoolGames = 9
        }

        public enum PenaltyAccumulationType
        {
            Normal = 1,
            ByCategory = 2,
        }

        /// <summary>
        /// NotDefined is 4, not 0, so default(ContractRequiredType) is an unnamed value rather than
        /// NotDefined.
        /// </summary>
        public enum ContractRequiredType
        {
            NotAllowed = 1,
            Optional = 2,
            Required = 3,
            NotDefined = 4
        }

        public enum GroupDisplayType
        {
            NameDistrict = 1,
            NameTournament = 2,
            Name = 3
        }

        public enum GroupStatus
        {
            Preliminary = 1,
            Official = 2,
            InProgress = 3,
            Ended = 4
        }

        /// <summary>
        /// The same member names carry different numbers here and in PlayerStatisticsType. For
        /// example, SELDEREXLight is 6 here but 2 there, and A4 is 7 versus 5. Converting between
        /// the two enums by number therefore lands on a different member, while converting by name
        /// keeps the match.
        /// </summary>
        public enum TeamStatisticsType
        {
            SELDEREX = 1,
            ContactRosters = 2,
            Contact = 3,
            SELDEREXExtended = 4,
            SELDEREXShots = 5,
            SELDEREXLight = 6,
            A4 = 7
        };

        public enum PlayerStatisticsType
        {
            SELDEREX = 1,
            SELDEREXLight = 2,
            SELDEREXExtended = 3,
            SELDEREXShots = 4,
            A4 = 5
        };

        /// <summary>
        /// Values rise in the order listed, from Created at 1 to GamesCreated at 4, so comparing
        /// the numbers orders the setup states.
        /// </summary>
        public enum PoolSetupStatus
        {
            Created = 1,
            RoundsCreated = 2,
            RoundsLocked = 3,
            GamesCreated = 4
        }

        /// <summary>
        /// Values are sequence numbers, not bit flags, so each mix of Live, Overview, Grupperad,
        /// Schedule and Standings is its own member. OR-ing two members gives an unrelated value.
        /// </summary>
        public enum ScheduleAndResultsType
        {
            LiveOverviewScheduleStandings = 1,
            OverviewScheduleStandings = 2,
            LiveOverviewGrupperadScheduleStandings = 3,
            OverviewGrupperadScheduleStandings = 4,
            LiveSchedule = 5,
            LiveOverviewSchedule = 6,
            LiveOverviewGrupperadSchedule = 7,
            Schedule = 8,
            OverviewSchedule = 9,
            OverviewGrupperadSchedule = 10
        }

        public enum QuickLinksType
        {
            LiveOverviewScheduleRostersScoringGoalies = 1,
            LiveScheduleRostersScoringGoalies = 2,
            OverviewScheduleRosterContact = 3,
            OverviewScheduleContact = 4,
            LiveSchedule = 5,
            LiveOverviewScheduleContact = 6,
            LiveScheduleContact = 7,
            ScheduleContact = 8,
        }
    }
}
