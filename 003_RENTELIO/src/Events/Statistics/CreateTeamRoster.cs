/*
 * Event with a group id and a force-update flag.
 */
namespace RENTELIO.Events.Statistics
{
    public class CreateTeamRoster
    {
        public int GroupId { get; set; }
        public bool ForceUpdate { get; set; }
    }
}
