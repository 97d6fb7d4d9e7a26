/*
 * Event that carries only the id of a group.
 */
namespace RENTELIO.Events.GroupData
{
    public class RecalculateGroupEvent
    {
        public int GroupId { get; set; }
    }
}
