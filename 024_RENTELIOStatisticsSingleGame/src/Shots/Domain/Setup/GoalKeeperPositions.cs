using System.Xml.Linq;
using RENTELIO.Base.Extensions;


namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Setup
{
	/// <summary>
	/// Setup for goalkeeper positions options
	/// </summary>
	public class GoalKeeperPositions
	{
		public bool Use { get; internal set; }
	} // class GoalKeeperPositions


	/// <summary>
	/// XARowMessages extension to GoalKeeperPositions 
	/// </summary>
	public static class GoalKeeperPositionsExtension
	{
		/// <summary>
		/// Extension to XARoMessage
		/// </summary>
		/// <param name="x"></param>
		/// <param name="node"></param>
		/// <returns></returns>
		public static GoalKeeperPositions Parse(this GoalKeeperPositions x, XElement node)
		{
			// A missing Use attribute means goalkeeper positions are not used.
			x.Use = node.ReadABoolNull("Use") ?? false;
			return x;
		}
	}
}
