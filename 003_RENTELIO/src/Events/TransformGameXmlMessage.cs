/*
 * Carries game, group and XML document type ids with a DateTime timestamp, all get-only.
 */
using System;

namespace RENTELIO.Events
{
    public interface TransformGameXmlMessage
    {
        int GameId { get; }
        int GroupId { get; }
        int XmlDocumentTypeId { get; }
        DateTime Timestamp { get; }
    }
}
