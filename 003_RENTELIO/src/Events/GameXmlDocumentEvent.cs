/*
 * Carries a game id, a string timestamp and an XML document type id, all get-only.
 */
namespace RENTELIO.Events
{
    public interface GameXmlDocumentEvent
    {
        int GameId { get; }
        string Timestamp { get; }
        int XmlDocumentTypeId { get; }
    }
}
