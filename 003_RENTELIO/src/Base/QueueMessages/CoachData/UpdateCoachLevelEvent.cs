/*
 * Queue message deriving from QueueMessageBase that carries only a CoachId.
 */
using Obvolin.Base;

namespace RENTELIO.Base.QueueMessages.CoachData
{
    public class UpdateCoachLevelEvent : QueueMessageBase
    {
        public int CoachId { get; set; }
    }
}
