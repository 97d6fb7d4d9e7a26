/*
 * Builds the display data for a shots-station client: tournament, group and venue copied from the
 * local game file at init, the score, each team's shots, saves and penalty minutes, the game
 * status and the period clock. Info-client events for connected clients and changed files
 * recompute three cached connection statuses (game client, home shots, guest shots) and fire
 * GameInformationChangedEvent when any of them changes. Clock updates refresh CurrentTimeInPeriod
 * and fire the same event. Statistics for this station's own team come from the local file, and
 * the other team's come from remote calls, with fallback to the game client or placeholder text
 * when a call fails.
 */
using Impleo;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Server;
using RENTELIO.Types.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Extensions;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Selderex.Client.Common.Events;

namespace RENTELIO.Selderex.Client.Shots.Impl.GameInformation
{
	public class GameInformationService : ShotImplementationBase, IGameInformationService
	{
		#region Fields
		/// <summary>
		/// Null means not yet observed, Remote means the client is listed or assumed reachable, and
		/// NotConnected means it dropped out of the list or a call to it failed.
		/// </summary>
		private ConnectionEnums.ConnectionStatus? _ShotsHomeConnection = null;
		private ConnectionEnums.ConnectionStatus? _ShotsGuestConnection = null;
		private ConnectionEnums.ConnectionStatus? _GameConnection = null;
		/// <summary>
		/// Filled on the first read of GamePeriodParameters and then reused; nothing shown resets
		/// it.
		/// </summary>
		private List<GamePeriodParameter> _GamePeriodParameters = null;
		#endregion
		public GameInformationService()
		{
		}

		/// <summary>
		/// Tournament, group and venue are copied into new objects once here, so these properties
		/// keep the values the file held at init.
		/// </summary>
		protected override void performInit()
		{

			this.Tournament = new Tournament()
			{
				Name = this.LocalGameFile.Game.Information.Tournament.Name,
				Id = this.LocalGameFile.Game.Information.Tournament.Id
			};
			this.Group = new Group()
			{
				Name = this.LocalGameFile.Game.Information.Group.Name,
				Number = this.LocalGameFile.Game.Information.Group.Number,
				Id = this.LocalGameFile.Game.Information.Group.Id
			};
			
			this.Venue = new Venue()
			{
				Name = this.LocalGameFile.Game.Information.Venue.Name,
				Number = this.LocalGameFile.Game.Information.Venue.Number,
			};

			

			// Both the connected-clients and the files-changed events lead to the same status
			// recompute.
			_EventSubscriptionsService.Subscribe<InfoClientEventConnectedClients>(
				(x) =>
				{
					this.handleInfoClientsConnected(x);
				});

			_EventSubscriptionsService.Subscribe<InfoClientEventFilesChanged>(
				(x) =>
				{
					this.handleInfoClientGameFiles(x);
				});

			// Every clock tick refreshes the time and fires GameInformationChangedEvent, even when
			// the time has not changed.
			this._EventSubscriptionsService.Subscribe<ClockUpdateEvent>(
				(x) =>
				{
					this.UpdateGameTime();
				});

		}

		/// <summary>
		/// Returns true only when the status flips. A null status becomes Remote when the client
		/// is listed, but stays null when it is absent.
		/// </summary>
		private static bool setConnectionStatus(IEnumerable<ClientEnums.Type> clientEnums, ClientEnums.Type ctype, ref ConnectionEnums.ConnectionStatus? connectionstatus)
		{
			bool clientExists = clientEnums.Contains(ctype);
			if(clientExists == true && 
				connectionstatus != ConnectionEnums.ConnectionStatus.Remote)
			{
				connectionstatus = ConnectionEnums.ConnectionStatus.Remote;
				return true;
			}
			// Example: null and listed gives Remote and true; NotConnected and absent stays
			// NotConnected and returns false, so no event fires.
			if(clientExists == false && connectionstatus == ConnectionEnums.ConnectionStatus.Remote)
			{
				connectionstatus = ConnectionEnums.ConnectionStatus.NotConnected;
				return true;
			}
			return false;
		}

		private bool updateClientConnections(bool fireevent = true)
		{
			bool changed = false;
			// When there is no info client or no client list, all statuses stay as they were and
			// the method returns false.
			var clients = _InfoClient?.ConnectedClients;
			if(clients != null)
			{
				// The non-short-circuit | evaluates all three calls, so every status is updated;
				// with || the calls after the first change would be skipped.
				changed = changed | setConnectionStatus(clients, ClientEnums.Type.Game, ref _GameConnection) 
				| setConnectionStatus(clients, ClientEnums.Type.ShotsHome, ref _ShotsHomeConnection) 
				| setConnectionStatus(clients, ClientEnums.Type.ShotsGuest, ref _ShotsGuestConnection);
				// The method returns true only when an event was fired, so with fireevent false it
				// returns false even if statuses changed.
				if(changed && fireevent)
				{
					this.FireEvent(new GameInformationChangedEvent());
					return true;
				}
				
			}
			return false;
		}

		private void handleInfoClientsConnected(InfoClientEventConnectedClients ev)
		{
			
			this.updateClientConnections();			
		}
		private void handleInfoClientGameFiles(InfoClientEventFilesChanged ev)
		{			
			this.updateClientConnections();			
		}
		private string HomeGoals
		{
			get
			{
				// The last period is the one with the highest Number; with no periods this is null
				// and the shootout branch is skipped.
				var previousperiod = this.LocalGameFile.Game.Periods.OrderByDescending(x => x.Number).FirstOrDefault();
				
				// A last period of type GWS means a shootout; the score then comes from the game
				// client, and if that call fails it falls back to the per-team source below.
				if(previousperiod != null && previousperiod.Type == RENTELIO.Base.Enums.GameEnums.PeriodType.GWS)
				{
					// Read from game to determine who scored.
					var gres = this.CallGame((x) => x.Statistics.HomeStat.GoalFor);
					if(gres.HasError == false)
					{
						return gres.Value.ToString();
					}
				}
				// No shootout in progress
				if(this.LocalGameFile.Game.IsHomeClient)
				{					
					// The home station reads its own team's goals from the local file; otherwise
					// it asks the home shots station and shows "??" if that call fails.
					return this.LocalGameFile.Game.Statistics.HomeStat.GoalFor.ToString();
				}
				var res = this.CallShotsHome<int>((g) => g.Statistics.HomeStat.GoalFor);
				if(res.HasError)
				{
					return "??";
				}
				return res.Value.ToString();
			}
		}
		private string GuestGoals
		{
			get
			{
				var previousperiod = this.LocalGameFile.Game.Periods.OrderByDescending(x => x.Number).FirstOrDefault();
				
				if(previousperiod != null && previousperiod.Type == RENTELIO.Base.Enums.GameEnums.PeriodType.GWS)
				{
					// Read from game to determine who scored.
					var gres = this.CallGame((x) => x.Statistics.GuestStat.GoalFor);
					if(gres.HasError == false)
					{
						return gres.Value.ToString();
					}
				}
				// No shootout in progress
				if(this.LocalGameFile.Game.IsHomeClient)
				{					
					// Mirrors HomeGoals: the home station must ask the guest shots station for
					// guest goals, while the guest station reads them locally.
					var res = this.CallShotsGuest<int>((g) => g.Statistics.GuestStat.GoalFor);
					if(res.HasError)
					{
						return "??";
					}
					return res.Value.ToString();
				}
				return this.LocalGameFile.Game.Statistics.GuestStat.GoalFor.ToString();
				
			}
		}
		
		

		private void UpdateGameTime()
		{
			// With a local game clock the time comes from GameTimeService; otherwise it is read
			// from the game client and becomes 0 when there is no current game time or the call
			// fails.
			if(this.GameClockExists == true)
			{
				this.CurrentTimeInPeriod = this.GameTimeService.TimeInPeriod;
			}
			else
			{
				var gametime = this.CallGame((g)	=> g.CurrentGameTime?.TimeInPeriod ?? 0);
				this.CurrentTimeInPeriod = gametime.HasError == true ? 0 : gametime.Value;
			}
			this.FireEvent<GameInformationChangedEvent>();
		}
		
		#region Common

		// Here this class returns Information from local game file and game information client
		public int GameId => this.LocalGameFile.Game.Id;
		public int GameNumber => this.LocalGameFile.Game.Information.GameNumber;
		public DateTime GameDateTime => this.LocalGameFile.Game.Information.GameDateTime;
		public Tournament Tournament { get; private set; }
		public Group Group { get; private set; }
		public Venue Venue { get; private set; }

		public string Standing
		{
			get
			{
				// Each side is resolved on its own, so one failed remote call gives a result such
				// as "?? - 1".
				return $"{this.HomeGoals} - {this.GuestGoals}";
			}
		}
		public string PeriodStandingDisplay
		{
			get
			{
				return string.Empty;
			}
		}
		private Tuple<string, string> getOtherTeamShotsFromGame()
		{
			// Item1 is the other team's shots display and Item2 is this station's team's saves
			// against them, matching the (shots, saves against) pairing TeamStatistics uses for
			// each team.
			var sogres = this.LocalGameFile.Game.IsHomeClient
				? this.CallGame(g => new Tuple<string, string>(g.Statistics.GuestStat.SOGFullDisplay, g.Statistics.HomeStat.SavesFullDisplay))
				: this.CallGame(g => new Tuple<string, string>(g.Statistics.HomeStat.SOGFullDisplay, g.Statistics.GuestStat.SavesFullDisplay));
			if(sogres.HasError)
			{
				// Empty strings on failure make the displays read "Shots: " and "Saves: " with no
				// value.
				return new Tuple<string, string>(string.Empty, string.Empty);
			}						
			return sogres.Value;
		}
		/// <summary>
		/// Reads the other team's shots and saves from the other shots station while it is marked
		/// connected. A failed call marks it NotConnected through the ref and falls back to the
		/// game client.
		/// </summary>
		private Tuple<string, string> getOtherTeamShots(ref ConnectionEnums.ConnectionStatus? connectionstatus)
		{
			if(connectionstatus == ConnectionEnums.ConnectionStatus.Remote)
			{
				var isHome = this.LocalGameFile.Game.IsHomeClient;			
				// isHome is read once before the call, so the lambda picks the other team's shots
				// and this team's saves.
				var t = this.CallOtherShotsClient(g => 
				{
					string sogdisplay = isHome ? g.Statistics.GuestStat.SOGFullDisplay : g.Statistics.HomeStat.SOGFullDisplay;
					string savesdisplay = isHome ? g.Statistics.HomeStat.SavesFullDisplay : g.Statistics.GuestStat.SavesFullDisplay;
					return new Tuple<string, string>(sogdisplay, savesdisplay);
				});
				if(t.HasError)
				{
					// Only the status passed by ref is changed; the game-client fallback is still
					// tried.
					connectionstatus = ConnectionEnums.ConnectionStatus.NotConnected;
					return this.getOtherTeamShotsFromGame();
									
				}
				return t.Value;
			}
			else
			{
				return this.getOtherTeamShotsFromGame();
			}
		}
		
		public void UpdatePeriodSettings(GamePeriodParameter selectedPeriod)
		{
		}
		public TeamShotsStatisticsDTO TeamStatistics
		{
			get
			{
				// Statuses are refreshed without firing an event. A status set to NotConnected
				// after a failed call becomes Remote again here if the client is still listed, so
				// each read retries it.
				this.updateClientConnections(false);
				var home = new Tuple<string, string>(string.Empty, string.Empty);
				var guest = new Tuple<string, string>(string.Empty, string.Empty);
				if(this.LocalGameFile.Game.IsHomeClient)
				{					
					// The station's own side is always marked Remote, overriding the refresh,
					// because its numbers come from the local file.
					this._ShotsHomeConnection = ConnectionEnums.ConnectionStatus.Remote;
					home = new Tuple<string, string>(this.LocalGameFile.Game.Statistics.HomeStat.SOGFullDisplay, this.LocalGameFile.Game.Statistics.GuestStat.SavesFullDisplay);
					guest = this.getOtherTeamShots(ref this._ShotsGuestConnection);
				}
				else
				{
					this._ShotsGuestConnection = ConnectionEnums.ConnectionStatus.Remote;
					home = this.getOtherTeamShots(ref this._ShotsHomeConnection);
					guest = new Tuple<string, string>(this.LocalGameFile.Game.Statistics.GuestStat.SOGFullDisplay, this.LocalGameFile.Game.Statistics.HomeStat.SavesFullDisplay);
				}

				var pim = new Tuple<string, string>(string.Empty, string.Empty);
				// Penalty minutes come only from the game client. A failed call marks it
				// NotConnected, so later reads skip it until a connection event sets it back.
				if(this._GameConnection == ConnectionEnums.ConnectionStatus.Remote)
				{
					var gamepims = this.CallGame(g =>
					new Tuple<string, string>(g.Statistics.HomeStat.PIMFullDisplay, g.Statistics.GuestStat.PIMFullDisplay));
					if(gamepims.HasError)
					{
						this._GameConnection = ConnectionEnums.ConnectionStatus.NotConnected;
					}
					else
					{
						pim = gamepims.Value;
					}
				}

				// The game connection status is passed in after any change by the penalty-minutes
				// call above, and each value gets its label prefix here.
				var tss = new TeamShotsStatisticsDTO(this._GameConnection)
				{
					HomeStats =
					{
						TeamName = this.LocalGameFile.Game.HomeTeam.Name,
						ConnectionStatusShots = this._ShotsHomeConnection,
						SOGDisplay = $"Shots: {home.Item1}",
						SavesDisplay = $"Saves: {home.Item2}",
						PIMDisplay = $"PIM: {pim.Item1}"
					},
					GuestStats =
					{
						TeamName = this.LocalGameFile.Game.GuestTeam.Name,
						ConnectionStatusShots = this._ShotsGuestConnection,
						SOGDisplay = $"Shots: {guest.Item1}",
						SavesDisplay = $"Saves: {guest.Item2}",
						PIMDisplay = $"PIM: {pim.Item2}"
					},
					
				};
				return tss;
			}
		}

		public string GameStatusDisplay
		{
			get
			{
				// Uses the info client's game file rather than the local one, and returns empty
				// when that file is absent.
				var gf = this._InfoClient.GameFile;
				if(gf != null)
				{
					GameEnums.GameStatus gs = gf.Game.Status;
					return gs.ToEnumDescription();
				}
				return string.Empty;
			}
		}

		public int CurrentTimeInPeriod { get; private set; }
		public string CurrentTimeDisplay
		{
			get
			{
				// There can always only be one client instance of this service running due to the client role logic
				// As a result, this view should always receive the relevant update.
				TimeSpan ts;
				
				if(this.GameTimeService.CountingUpwards == false && this.GameTimeService.IsRunning == true && this.GameTimeService.GameClockExists == true)
				{					
					// When a running clock counts down, remaining time is PeriodLength minus
					// elapsed; e.g. 1200 - 75 = 1125 seconds, shown as "18:45".
					ts = new TimeSpan(0, 0, this.GameTimeService.PeriodLength - this.CurrentTimeInPeriod);	
				}
				else
				{
					ts = new TimeSpan(0, 0, this.CurrentTimeInPeriod);					
				}
						
				// Only the Minutes and Seconds components are shown, so whole hours drop out: 3725
				// seconds displays as "02:05".
				return $"{ts.Minutes:00}:{ts.Seconds:00}";				
			}
		}	

		public bool GameClockExists => this.GameTimeService.GameClockExists;

		public GameEnums.GameStatus? CurrentGameStatus
		{
			get
			{
				// Null means the game client call failed, not that the game has no status.
				var gametimebase = this.CallGame<GameEnums.GameStatus>((g) => g.Status);
				if(gametimebase.HasError)
				{
					return null;
				}
				return gametimebase.Value;
			}
		}
	
		public string CurrentGameStatusDisplay
		{
			get
			{
				var gs = this.CurrentGameStatus;
				if(gs != null)
				{
					// Official is shown on its own; every other status gets a "Game " prefix.
					if(gs == GameEnums.GameStatus.Official)
					{
						return gs.Value.ToEnumDescription();
					}
					// For example, a description of "Running" is shown as "Game Running".
					return $"Game {gs.Value.ToEnumDescription()}";
				}
				return string.Empty;
			}
		}
		public IList<GameLogUserDisplay> LoggedUsers
		{
			get
			{
				// Each read builds a new translated list from the local file's edited users.
				return this.LocalGameFile.GetEditedUsers().Select(x => x.Translate()).ToList();
			}
		}		
		public List<GamePeriodParameter> GamePeriodParameters
		{
			get
			{
				if(this._GamePeriodParameters == null)
				{
					// The server is queried only on the first read, and the translated list is
					// cached in the field.
					this._GamePeriodParameters = (from x in ServerFunctions.GetGamePeriodParamaters() select x.Translate()).ToList();
				}
				return this._GamePeriodParameters;
			}
		}

		public GamePeriodParameter GamePeriodParameter
		{
			get
			{
				// Null when no parameter has the selected id or the id is null; SingleOrDefault
				// throws if two parameters share the id.
				return (from x in this.GamePeriodParameters where x.Id == this.SelectedGamePeriodParameterId select x).SingleOrDefault();
			}
		}

		public int? SelectedGamePeriodParameterId
		{
			get
			{
				var setup = this.LocalGameFile.Game.Setup.Periods;
				// Without a stored Id, the parameter is found by comparing regular period length
				// and count, overtime count and length, and GWS count, and the first match is
				// used. For example, a setup with 3 regular periods of length 1200 and 1 overtime
				// of 300 matches the first parameter with those values and the same GWS count; GWS
				// length is not compared.
				if(setup.Id == null)
				{
					var param =  (from x in this.GamePeriodParameters
							where(x.RegularPeriodLength == setup.Regular.Length && 
							x.RegularPeriods == setup.Regular.Count &&
							x.OvertimeCount == setup.OT.Count && x.OvertimeLength == setup.OT.Length &&
							x.GWSCount == setup.GWS.Count) select x).FirstOrDefault();
					if(param == null)
					{
						return null;
					}
					return param.Id;
				}
				return setup.Id;
			}
		}
		public bool TimeOnIceAllowed => this.LocalGameFile.Game.Setup.TimeOnIce.Allow;
		public bool HasAutomaticToI => this.LocalGameFile.Game.Setup.TimeOnIce.Auto;
		#endregion
		
	}
}
