/*
 * Groups three helpers for one domain team, all built once in the internal constructor from that
 * same team and exposed read-only.
 */
namespace RENTELIO.Statistics.SingleGame.ToI.Helpers.Team
{
    public class Helper : Base
    {
        public Event Event { get; private set; }
        public PoIHelper PoI { get; private set; }
        public PlayerHelper Player { get; private set; }
        internal Helper(RENTELIO.Statistics.SingleGame.ToI.Domain.Team team) : base(team)
        {
            this.Event = new RENTELIO.Statistics.SingleGame.ToI.Helpers.Team.Event(team);
            this.PoI = new PoIHelper(team);
            this.Player = new PlayerHelper(team);
        }
    }
}
