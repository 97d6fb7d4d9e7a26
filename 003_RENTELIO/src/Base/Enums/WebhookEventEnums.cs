/*
 * Numbers the two webhook types, GameDeleted at 20 and GameChanged at 21.
 */
namespace RENTELIO.Base.Enums
{
    public static class WebhookEventEnums
    {
        public enum WebhookType
        {
            GameDeleted = 20,
            GameChanged = 21
        }
    };
}
