using System.ComponentModel;

namespace RENTELIO.Types.Enums
{
    /// <summary>
    /// Reports of a single game and the logos printed on them.
    /// </summary>
    public static class ReportEnums
    {
        /// <summary>
        /// Reports of a single game. The number is the FormatId of the game file's
        /// Setup/ReportSetup/Report and the type id of a PublishReport event.
        /// Several names stand for one report (one number): the name of the report list
        /// (Report_*), the name of its layout and the name of its publish status.
        /// </summary>
        public enum Game
        {
            [Description("Prel. Team Roster")]
            PreliminaryTeamRoster = 1,
            Report_preliminaryTeamRoster = PreliminaryTeamRoster,

            [Description("Official Team Roster")]
            OfficialTeamRoster = 2,
            Report_officialTeamRoster = OfficialTeamRoster,
            OfficialUniform = OfficialTeamRoster,

            [Description("Official Line Up")]
            OfficialLineup = 3,
            Report_startingLineUps = OfficialLineup,
            OfficialRoster = OfficialLineup,

            [Description("Media Line Up")]
            MediaLineUp = 4,
            Report_TVLineUp = MediaLineUp,
            MediaRoster = MediaLineUp,

            [Description("Empty Game Sheet")]
            GameSheetBlank = 5,
            Report_preliminaryGameSheet = GameSheetBlank,

            [Description("Shot Sheet")]
            DefaultShotSheet = 6,
            Report_shotStatistics = DefaultShotSheet,

            [Description("Faceoff Sheet")]
            DefaultFaceoffSheet = 7,
            Report_faceoffStatistics = DefaultFaceoffSheet,

            [Description("Player Summary")]
            DefaultPlayerSummary = 8,
            Report_playerStatistics = DefaultPlayerSummary,
            PlayerSummary = DefaultPlayerSummary,
            Summary = DefaultPlayerSummary,

            [Description("Official Game Report")]
            DefaultOfficialGameReport = 9,
            Report_officialGameReport = DefaultOfficialGameReport,
            OfficialGameReport = DefaultOfficialGameReport,
            GameReport = DefaultOfficialGameReport,

            [Description("Media Game Summary")]
            MediaGameSummary = 10,
            Report_TVGameSummary = MediaGameSummary,

            [Description("Official Game Sheet")]
            OfficialGameSheetNHL = 11,
            Report_officialGameSheet = OfficialGameSheetNHL,
            GameSheet = OfficialGameSheetNHL,

            [Description("Official Game Sheet (OHL)")]
            OfficialGameSheetOHL = 12,

            [Description("Game Sheet with Statistics")]
            GameSheetWithStats = 13,

            [Description("Shot Chart")]
            ShotChart = 14,
            Report_playerShotStatistics = ShotChart,
            GameShotList = ShotChart,
            ShotIntervalReport = ShotChart,

            [Description("Possession Report")]
            PossessionReport = 15,
            Report_Possession = PossessionReport,
            PossessionSummary = PossessionReport,
            FaceOffPossReport = PossessionReport,

            [Description("FaceOff Chart")]
            FaceOffChart = 16,
            Report_faceoffChart = FaceOffChart,
            FaceOffReport = FaceOffChart,

            [Description("Time On Ice Summary")]
            TimeOnIce = 17,
            Report_TimeOnIce = TimeOnIce,
            ToI = TimeOnIce,
            ToiReport = TimeOnIce,

            [Description("Protocol (WHL)")]
            ProtocolWHL = 18,

            [Description("Protocol (OHL)")]
            ProtocolOHL = 19,

            [Description("A4 Protocol")]
            A4 = 20,

            [Description("A4 Protocol with Statistics")]
            A4WithStats = 21,

            [Description("Available Players")]
            AvailablePlayers = 22,

            [Description("Shootout Form")]
            ShootoutFormEqal = 23,

            [Description("iHockey IPTV")]
            iHockeyIPTV = 24,

            [Description("Norway Cup")]
            NorwayCup = 25,

            [Description("State Cup")]
            StateCup = 26,

            [Description("Game Event Report (Email)")]
            GameEventReportEmail = 27,

            [Description("Game Report (English)")]
            GameReportEng = 28,

            [Description("Game Report (French)")]
            GameReportFre = 29,

            [Description("Goal Report (English)")]
            GoalReportEng = 30,

            [Description("Goal Report (French)")]
            GoalReportFre = 31,

            [Description("IRE Report")]
            IREReport = 32,

            [Description("Before Game Statistics")]
            BeforeGameStats = 33,

            [Description("Before Game Time On Ice")]
            BeforeGameTOI = 34,

            [Description("Summary Time On Ice")]
            SummaryTOI = 36,

            [Description("Summary Shots")]
            SummaryShots = 37,

            [Description("Shots")]
            Shots = 38
        }

        /// <summary>
        /// Logos that a report prints. Home/Guest and HomeTeam/GuestTeam are one logo each.
        /// </summary>
        public enum ReportLogoType
        {
            TournamentGroup = 1,
            HomeTeam = 2,
            Home = HomeTeam,
            GuestTeam = 3,
            Guest = GuestTeam,
            ReportLogo = 4,
            GoalieHomeTeam = 5,
            Gamefile = 6,
            LiveBox = 7,
            Competition = 8,
            GameReport = 9,
            LiveMonitor = 10,
            ClubHome = 11,
            ClubGuest = 12,
            TournamentBig = 13,
            TournamentMedium = 14,
            TournamentSmall = 15,
            Tournament = 16,
            TournamentIcon = 17,
            TournamentIconSmall = 18,
            Team1 = 19,
            Team2 = 20
        }

        /// <summary>
        /// Reports made from the face-off file.
        /// </summary>
        public static bool IsFOReport(Game type)
        {
            return type == Game.FaceOffChart || type == Game.PossessionReport;
        }

        /// <summary>
        /// Reports made from the two shot files.
        /// </summary>
        public static bool IsShotsReport(Game type)
        {
            return type == Game.ShotChart || type == Game.Shots;
        }

        /// <summary>
        /// Reports made from the two time-on-ice files.
        /// </summary>
        public static bool IsTOIReport(Game type)
        {
            return type == Game.TimeOnIce;
        }

        /// <summary>
        /// Media reports: made from the game file, shown only when the game allows media reports.
        /// </summary>
        public static bool IsMediaReport(Game type)
        {
            return type == Game.MediaLineUp || type == Game.MediaGameSummary;
        }

        /// <summary>
        /// Reports made from the game file alone: every report that is not of another kind.
        /// </summary>
        public static bool IsGameReport(Game type)
        {
            return !IsFOReport(type) && !IsShotsReport(type) && !IsTOIReport(type) && !IsMediaReport(type);
        }

        /// <summary>
        /// Reports that sum up the play so far, so they are published again after each period;
        /// rosters, line-ups and blank sheets are made once before the game.
        /// </summary>
        public static bool ShouldPublishAfterPeriod(this Game type)
        {
            switch (type)
            {
                case Game.PreliminaryTeamRoster:
                case Game.OfficialTeamRoster:
                case Game.OfficialLineup:
                case Game.MediaLineUp:
                case Game.GameSheetBlank:
                case Game.DefaultShotSheet:
                case Game.DefaultFaceoffSheet:
                case Game.AvailablePlayers:
                case Game.ShootoutFormEqal:
                case Game.IREReport:
                case Game.BeforeGameStats:
                case Game.BeforeGameTOI:
                    return false;
                default:
                    return true;
            }
        }
    }
}
