/*
 * Draw restriction kinds and the validation level a draw check reports.
 */
using System.ComponentModel;
namespace RENTELIO.Types.Enums
{
    public static class DrawEnums
    {
        /// <summary>
        /// Restriction ids run from 1 to 20 without gaps; new kinds take the next free value so
        /// existing stored ids keep their meaning.
        /// </summary>
        public enum DrawRestriction
        {
            DecidedGameDays = 1,
            MaxDistanceWeekday = 2,
            NumberOfHomeGames = 3,
            GroupsWithPriority = 4,
            TeamDateRequest = 5,
            GameFreeDates = 6,
            TeamPriorityDaysHome = 7,
            BackToBackGames = 8,
            BackToBackGameDays = 9,
            MaxDistanceFirstRound = 10,
            VenueReservation = 11,
            MaxConsecutiveAsHome = 12,
            MaxConsecutiveAsGuest = 13,
            TeamsCannotPlayAtSameTime = 14,
            MaxDerbyPerRound = 15,
            DecidedGameDaysPairing = 16,
            NumberOfPairingRounds = 17,
            GameDateMissing = 18,
            MaxBackToBackDistance = 19,
            MinNumberOfGameDays = 20
        }

        /// <summary>
        /// Ordered by value from Lock through Warning to OK, each with a Description label.
        /// </summary>
        public enum DrawValidationLevel
        {
            [Description("Spärr")]
            Lock = 1,
            [Description("Warning")]
            Warning = 2,
            [Description("OK")]
            OK = 3
        }
    }
}
