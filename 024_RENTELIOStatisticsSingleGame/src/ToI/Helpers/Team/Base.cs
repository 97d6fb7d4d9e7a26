/*
 * Holds the domain team that the team helper classes work on, set once by the constructor.
 */
namespace RENTELIO.Statistics.SingleGame.ToI.Helpers.Team
{
    public class Base
    {
        protected RENTELIO.Statistics.SingleGame.ToI.Domain.Team Team { get; private set; }
        protected Base(RENTELIO.Statistics.SingleGame.ToI.Domain.Team team)
        {
            this.Team = team;
        }
    }
}
