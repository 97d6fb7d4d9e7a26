/*
 * Event-channel message with a required document type id and an optional game id and stat entity
 * id.
 */
using Obvolin.Base;

namespace RENTELIO.Base.QueueMessages
{
    public class InvalidateXmlMessage : EventChannelMessageBase
    {
        public int? GameId { get; set; }
        public int? StatEntityId { get; set; }
        public int DocumentTypeId { get; set; }
    }
}
