/*
 * Notification types, numbered in blocks: 10s for group settings, 20s for games, 30s for clubs, 50
 * for tournament fees and 100 for referee game signing.
 */
namespace RENTELIO.Types.Enums
{
    /// <summary>
    /// Typer av notifieringar
    /// </summary>
    public enum AdmNotificationType
    {
        //
        // Match
        //
        GroupNotificationReportingType = 10,
        GroupNotificationStatus = 11,
        GroupNotificationPeriodParameters = 12,

        GameNotification = 20,
        GameNotOfficialNotification = 21,
        GameMissingRefereesNotification = 22,

        //
        // Klubb
        //
        ClubGameChanges = 30,
        ClubETransfer = 31,
        ClubShoppingcart = 32,
        ClubTkhCreate = 33,
        ClubPaymentDetails = 34,
        ClubForeignPlayersInvalidPapers = 35,

        TournamentFees = 50,

        RefereesSignGame = 100
    }
}
