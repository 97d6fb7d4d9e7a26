/*
 * Stores the team that derived team helpers read through a protected property.
 */
namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Helpers.Team
{
	public class Base
	{
		protected Shots.Domain.Team Team { get; private set; }


		protected Base(Shots.Domain.Team team)
		{
			Team = team;
		}
	}
}
