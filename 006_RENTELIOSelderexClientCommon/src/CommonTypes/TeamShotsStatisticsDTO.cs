/*
 * Pairs home and guest statistics displays built with the same game connection status.
 * GameConnected is true only when that status is Remote.
 */
namespace RENTELIO.Selderex.Client.Common.CommonTypes
{
	public class TeamShotsStatisticsDTO
	{
		public TeamShotsStatisticsDTO(RENTELIO.Types.Enums.ConnectionEnums.ConnectionStatus? gameconn)
		{
			this.HomeStats = new TeamStatisticsDisplay(gameconn);
			this.GuestStats = new TeamStatisticsDisplay(gameconn);
		}

		// Properties
		public RENTELIO.Types.Enums.ConnectionEnums.ConnectionStatus? ConnectionStatusGame
		{
			get
			{
				// Reads only HomeStats; GuestStats starts with the same status from the
				// constructor.
				return this.HomeStats.ConnectionStatusGame;
			}
		}

		public bool GameConnected
		{
			get
			{
				RENTELIO.Types.Enums.ConnectionEnums.ConnectionStatus? connectionStatusGame = this.ConnectionStatusGame;
				RENTELIO.Types.Enums.ConnectionEnums.ConnectionStatus? connectionStatus;
				connectionStatus = (RENTELIO.Types.Enums.ConnectionEnums.ConnectionStatus?)RENTELIO.Types.Enums.ConnectionEnums.ConnectionStatus.Remote;
				// HasValue makes a null status count as not connected, even if the enum default
				// equals Remote.
				return ((connectionStatusGame.GetValueOrDefault() == connectionStatus.GetValueOrDefault()) && connectionStatusGame.HasValue);
			}
		}

		public CommonTypes.TeamStatisticsDisplay HomeStats { get; internal set; }
		public CommonTypes.TeamStatisticsDisplay GuestStats { get; internal set; }
	}
}
