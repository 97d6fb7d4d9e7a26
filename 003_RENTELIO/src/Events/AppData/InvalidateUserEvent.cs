/*
 * Carries settable user identifiers: a nullable numeric id, a token and an identity string.
 */
namespace RENTELIO.Events.AppData
{
    public interface InvalidateUserEvent
    {
        int? UserId { get; set; }
        string Token { get; set; }
        string UserIdentity { get; set; }
    }
}
