/*
 * Common base for team-level helpers; it gives each derived helper the team it serves.
 */
namespace RENTELIO.Statistics.SingleGame.ShotsLight.Domain.Helpers.Team
{
    public class Base
    {
        protected Domain.Team Team { get; private set; }

        protected Base(Domain.Team team)
        {
            Team = team;
        }
    }
}
