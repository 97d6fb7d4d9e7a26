/*
 * Carries a stat entity id and an XML document type id with a DateTime timestamp, all get-only.
 */
using System;

namespace RENTELIO.Events
{
    public interface TransformXmlMessage
    {
        int StatEntityId { get; }
        int XmlDocumentTypeId { get; }
        DateTime Timestamp { get; }
    }
}
