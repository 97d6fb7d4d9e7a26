namespace RENTELIO.Statistics.SingleGame.FOLight.Statistics
{
    /// <summary>
    /// TeamBase holding team
    /// </summary>
    public class TeamBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TeamBase"/> class.
        /// </summary>
        /// <param name="team">The team<see cref="Domain.Team"/></param>
        public TeamBase(Domain.Team team)
        {
            this.Team = team;
        }

        /// <summary>
        /// Gets the Team
        /// </summary>
        public Domain.Team Team { get; private set; }
    }
}
