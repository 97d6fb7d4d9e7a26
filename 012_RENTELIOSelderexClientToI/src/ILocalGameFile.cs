using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;
using RENTELIO.Statistics.SingleGame.ToI.Domain;

namespace RENTELIO.Selderex.Client.ToI
{
	/// <summary>
	/// The interface that defined the functions and properties that is related to current game file for the client
	/// </summary>
	public interface ILocalGameFile : ILocalGameFileBase
	{
		/// <summary>
		/// Gets the current game
		/// </summary>
		RENTELIO.Statistics.SingleGame.ToI.Domain.Game Game { get; }

		/// <summary>
		/// Period and time of the latest event, or null when none can be given.
		/// </summary>
		int? LastEventPeriod { get; }
		int? LastEventTimeInPeriod { get; }
	}
}
