/*
 * Event-channel message that adds no properties to EventChannelMessageBase.
 */
using Obvolin.Base;

namespace RENTELIO.Base.QueueMessages
{
    public class InvalidateBaseDataMessage : EventChannelMessageBase
    {
    }
}
