using System.Xml.Linq;
using RENTELIO.Base.Extensions;


namespace RENTELIO.Statistics.SingleGame.Shots.Domain.Setup
{
	/// <summary>
	/// Setup for pass options
	/// </summary>
	public class Passes
	{
		public bool Use { get; internal set; }
	} // class Passes


	/// <summary>
	/// XARowMessage extension to Passes
	/// </summary>
	public static class PassesExtension
	{
		/// <summary>
		/// Extension to XARowMessage
		/// </summary>
		/// <param name="x"></param>
		/// <param name="node"></param>
		/// <returns></returns>
		public static Passes Parse(this Passes x, XElement node)
		{
			// A missing Use attribute means passes are not used.
			x.Use = node.ReadABoolNull("Use") ?? false;
			return x;
		}
	}
}
