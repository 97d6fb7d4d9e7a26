/*
 * Event that carries only a group id.
 */
namespace RENTELIO.Events.Statistics
{
    public class CreateOverview
    {
        public int GroupId { get; set; }
    }
}
