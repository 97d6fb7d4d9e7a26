/*
 * Carries an XML document id and a string timestamp as get-only members, plus a settable stat
 * entity id.
 */
namespace RENTELIO.Events
{
    public interface EntityXmlDocumentEvent
    {
        int XmlDocumentId { get; }
        int StatEntityId { get; set; }
        string Timestamp { get; }
    }
}
