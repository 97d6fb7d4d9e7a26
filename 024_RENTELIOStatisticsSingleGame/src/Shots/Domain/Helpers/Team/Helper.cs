/*
 * Groups team helpers, passing the same team to the base and the Event helper.
 */
namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Helpers.Team
{
	public class Helper : Base
	{
		/// <summary>
		/// Player event helpers
		/// </summary>
		public Event Event { get; private set; }


		internal Helper(Shots.Domain.Team team) : base(team)
		{
			Event = new Event(team);
		}
	}
}
