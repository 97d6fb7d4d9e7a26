/*
 * Holds the numeric codes for permission functions, page categories, function areas, external API
 * definitions and their endpoints, and club group types. Every member has an explicit number, so a
 * member keeps its value when others are added or reordered. The numbers are plain codes, not bit
 * flags, so combining members with | gives values that match no member.
 */
using RENTELIO.Base.Enums;

namespace RENTELIO.Base.Enums
{
    public static class SecurityEnums
    {
        /// <summary>
        /// Numbers run from 1 to 47 and then from 50 to 52. No member is 48 or 49, so casting
        /// either number to Functions gives a value for which Enum.IsDefined returns false.
        /// </summary>
        public enum Functions
        {
            SysAdmin = 1,
            TournamentStructureAdmin = 2,
            PlayerContact = 3,
            PlayerClubRegistration = 4,
            PlayerContracts = 5,
            PlayerTransfers = 6,
            PlayerTeamRegistration = 7,
            ForeignPlayers = 8,
            PlayerAddContract = 9,
            ShowRecordInfo = 10,
            EditDeceased = 11,
            ScheduleSetupAdmin = 12,
            TournamentAddTeam = 13,
            Confidential = 14,
            ForeignReferee = 15,
            ClubInformation = 16,
            PlayerCancelRegistration = 17,
            VenueInspection = 18,
            RefereeAdmin = 19,
            EducationGrants = 20,
            CoachAdmin = 21,
            ForeignCoach = 22,
            CoachUser = 23,
            OfficialEvaluation = 24,
            TeamRegistrationClubTransfer = 25,
            AdminSupportUsers = 26,
            AdminDistribution = 27,
            AllowSELDEREXOpen = 28,
            ForeignUsers = 29,
            AssignmentHomeAway = 30,
            ExternalLink = 31,
            ETransferAdmin = 32,
            ETransfer = 33,
            ResultAdmin = 34,
            PlayerBirthdateAdmin = 35,
            ShowRecordId = 36,
            CopyTeam = 37,
            DisciplinaryIssue = 38,
            Exemption = 39,
            PersonRFId = 40,
            InternationalTransferAdmin = 41,
            SecurityAdmin = 42,
            OrderAdmin = 43,
            Order = 44,
            MoveStructure = 45,
            PermissionAdmin = 46,
            GameChangeAdmin = 47,
            ExemptionDeleteElite = 50,
            TeamLeader = 51,
            ProductAdmin = 52
        };

        /// <summary>
        /// Values jump from SEC_CLUBUSER at 4 to TS at 12, so 5 through 11 name no category. From
        /// 12 on they run without gaps up to CLUB_OFFICIAL at 51.
        /// </summary>
        public enum GuiPageCategory
        {
            PA = 1,
            PA_TRANSFER = 2,
            SEC_ADMIN = 3,
            SEC_CLUBUSER = 4,
            TS = 12,
            TS_ADMIN = 13,
            SYSTEM = 14,
            PERSON = 15,
            REFADMIN = 16,
            RESULTS = 17,
            CLUB = 18,
            RESULTS_OLD = 19,
            RESULTS_SINGLE = 20,
            REFEREE = 21,
            REFASSIGNMENT = 22,
            COACH = 23,
            COACH_ADMIN = 24,
            OFFICIAL_EVALUATION = 25,
            EVALUATION_ADMIN = 26,
            AD_MANAGEMENT = 27,
            CLUB_GAMES = 28,
            PA_E_TRANSFERS = 29,
            PERSON_EXPORT = 30,
            PERSON_IMPORT = 31,
            PERSON_DUPLICATES = 32,
            PLAYER_CONTRACT_HISTORY = 33,
            DISCIPLINARY_ISSUES = 34,
            DISCIPLINARY_ADMIN = 35,
            DISTRIBUTIONS = 36,
            EXEMPTION = 37,
            DISTRICT_ADMIN = 38,
            ORDER_ADMIN = 39,
            COPY_TEAM = 40,
            PA_INTERNATIONAL_TRANSFERS = 41,
            TS_MOVE = 42,
            INTERNATIONAL_PERMISSIONS = 43,
            COACH_EDUCATION = 44,
            SIF_ADMIN = 45,
            GAME_CHANGE_ADMIN = 46,
            GAME_CHANGE_CLUB = 47,
            INTERNATIONAL_PERMISSIONS_CLUB = 48,
            PA_E_TRANSFERS_ADMIN = 49,
            CLUB_TKH = 50,
            CLUB_OFFICIAL = 51
        }

        /// <summary>
        /// The areas are numbered 1 to 3 and no member is 0, so default(FunctionArea) is an unnamed
        /// value.
        /// </summary>
        public enum FunctionArea
        {
            ADM = 1,
            ExternalAPI = 2,
            Widgets = 3
        }

        /// <summary>
        /// Definitions are numbered 1 to 7, then 15 and 25, and the numbers between them name no
        /// member.
        /// </summary>
        public enum EAPIDefinitionEnum
        {
            BaseData = 1,
            Person = 2,
            StatisticsGame = 3,
            StatisticsStatEntity = 4,
            StatisticsDistrict = 5,
            StatisticsClub = 6,
            Game = 7,
            XMLApi = 15,
            WidgetsApi = 25
        }

        /// <summary>
        /// Endpoints sit in separate bands, split by blank lines: 1 to 18, 30 to 32, 101, 104 and
        /// 106, then 250 to 252 and 260. Numbers inside a band's gaps, such as 102 or 105, name no
        /// endpoint.
        /// </summary>
        public enum EAPIDefinitionEndpointEnum
        {
            Clubs = 1,
            ClubLogos = 2,
            DistrictClubs = 3,
            Districts = 4,
            DistrictTypes = 5,
            TournamentTypes = 6,
            PersonExport = 7,
            StatisticsGameTicker = 8,
            StatisticsGamePreview = 9,
            StatisticsClubOverview = 10,
            StatisticsClubTeamRoster = 11,
            StatisticsClubPlayersByTeam = 12,
            StatisticsDistrictOverview = 13,
            StatisticsStatEntityOfficialStatistics = 14,
            StatisticsStatEntityOverview = 15,
            StatisticsStatEntityLiveStandings = 16,
            StatisticsStatEntityTodaysGames = 17,
            StatisticsStatEntityTeamRosters = 18,

            GamesSearch = 30,
            GamesSearchByVenue = 31,
            GamesSearchByClubs = 32,

            XMLGamesClub = 101,
            XMLGamesVenue = 104,
            XMLRefereeSearch = 106,

            WidgetsGameTicker = 250,
            WidgetsGamePreview = 251,
            WidgetsGameStatistics = 252,
            WidgetsDistrictTodaysGames = 260,

        }
        /// <summary>
        /// Normal is 0, so a field of this type that is never assigned reads as Normal, as does
        /// default(SysClubGroupTypes).
        /// </summary>
        public enum SysClubGroupTypes
        {
            Normal = 0,

            All = 1,

            One2One = 2
        }
    }
}
