/*
 * Queue message deriving from QueueMessageBase that carries only a RequestId.
 */
using Obvolin.Base;

namespace RENTELIO.Base.QueueMessages.PlayerData
{
    public class PerformPlayerTransferMessage : QueueMessageBase
    {
        public int RequestId { get; set; }
    }
}
