/*
 * Keeps the domain team that each statistics class works on, set once by the constructor.
 */
using RENTELIO.Statistics.SingleGame.ToI.Domain;

namespace RENTELIO.Statistics.SingleGame.ToI.Statistics
{
    public class TeamBase
    {
        public RENTELIO.Statistics.SingleGame.ToI.Domain.Team Team { get; private set; }
        public TeamBase(RENTELIO.Statistics.SingleGame.ToI.Domain.Team team)
        {
            this.Team = team;
        }
    }
}
