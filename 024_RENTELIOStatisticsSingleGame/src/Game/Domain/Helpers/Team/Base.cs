namespace RENTELIO.Statistics.SingleGame.Game.Domain.Helpers.Team
{
    /// <summary>
    /// Base class for the Team related helpers
    /// </summary>
    public class Base
    {
        /// <summary>
        /// Team this helper belongs to
        /// </summary>
        protected Domain.Team Team { get; private set; }

        protected Base(Domain.Team team)
        {
            Team = team;
        }
    }
}
