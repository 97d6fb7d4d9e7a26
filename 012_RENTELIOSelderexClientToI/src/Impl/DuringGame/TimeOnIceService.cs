using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Events;
using RENTELIO.Statistics.SingleGame.Common.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Domain;
using RENTELIO.Statistics.SingleGame.ToI.Domain.Events;
using RENTELIO.Statistics.SingleGame.ToI.Helpers.Team;
using RENTELIO.Types.Constants;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;
using Period = RENTELIO.Statistics.SingleGame.ToI.Domain.Period;
using Team = RENTELIO.Selderex.Client.Common.CommonTypes.Team;
using static RENTELIO.Selderex.Client.ToI.Types.Events.ClockEventExtensions;
using static RENTELIO.Selderex.Client.ToI.Types.Events.ShiftExtensions;
using static RENTELIO.Selderex.Client.ToI.Types.Events.PositionSwitchExtensions;

namespace RENTELIO.Selderex.Client.ToI.Impl.DuringGame
{
	/// <summary>
	/// The service that is responsible providing all relevant data to the consumers of this component
	/// </summary>
	internal class TimeOnIceService : ClientBase, ITimeOnIceService
	{
		#region Fields

		/// <summary>
		/// Local cache of the unity container
		/// </summary>
		private IUnityContainer _Container;

		#endregion

		#region Construction

		/// <summary>
		/// Constructor including dependency injection
		/// </summary>
		/// <param name="c">Container</param>
		public TimeOnIceService(IUnityContainer c)
		{
			// Kept so PerformInit can register the services that depend on whether this client is
			// home or guest.
			_Container = c;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Return true if it is a tool for home client type
		/// </summary>
		public bool IsHomeClient
		{
			get
			{
				return LocalGameFile.Game.IsHomeClient;
			}
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// Called before this component is initialized
		/// </summary>
		protected override void PerformInit()
		{
			//Register additional services dependent on the client type
			if (IsHomeClient)
			{
				// ControlledLifetimeManager makes each registration a single shared instance. Only
				// the side this client runs for is registered, so resolving the other side's
				// interfaces is not covered here.
				_Container.RegisterType<IPlayerSelectorServiceHome, PlayerSelectorServiceHome>(new ControlledLifetimeManager());
				_Container.RegisterType<IPlayerInfoServiceHome, PlayerInfoServiceHome>(new ControlledLifetimeManager());
			}
			else
			{
				_Container.RegisterType<IPlayerSelectorServiceGuest, PlayerSelectorServiceGuest>(new ControlledLifetimeManager());
				_Container.RegisterType<IPlayerInfoServiceGuest, PlayerInfoServiceGuest>(new ControlledLifetimeManager());
			}

			// Every clock update runs the step check; handleClockStep itself decides whether
			// anything needs to change.
			EventSubscriptionsService.Subscribe<ClockUpdateEvent>(e => handleClockStep());
		}

		/// <summary>
		/// Handles the step of the clock, if needed we update time related events after clock is stepped.
		/// </summary>
		private void handleClockStep()
		{
			// Act only when the clock was stepped, is running and is not at time zero. Otherwise
			// the method returns without publishing anything.
			if (!GameTimeService.TimeBeforeStep.HasValue ||
				!GameTimeService.IsRunning ||
				(GameTimeService.TimeInPeriod == 0))
			{
				return;
			}

			// Picks the current period's events recorded after the time the clock was stepped back
			// to, up to the time before the step. Example: before the step 600, now 540 gives
			// events at 541 through 600, taken oldest first.
			List<int> ids =
				LocalGameFile.Game.EventListDescending.Where(x => 
					x.TimeInPeriod <= GameTimeService.TimeBeforeStep.GetValueOrDefault() && GameTimeService.TimeBeforeStep.HasValue &&
					x.TimeInPeriod > GameTimeService.TimeInPeriod &&
					x.PeriodNumber == GameTimeService.CurrentPeriod
				).OrderBy(x => x.TimeInPeriod).ThenBy(x => x.CreatedAt).ThenBy(x => x.EventId).ThenBy(x => x.EventId).Select(x => x.EventId).ToList();

			foreach (int id in ids)
			{
				// Only clock, shift and position switch events translate. Other types come back
				// null and are left alone.
				Types.Events.EventBase ev = this.GetById(id);
				if (ev == null)
					continue;

				//If the event time is not before the current time change it to the current time
				if (!(ev.TimeInPeriod < GameTimeService.TimeInPeriod))
				{
					ev.TimeInPeriod = GameTimeService.TimeInPeriod;
					// Notification is suppressed per event so that a single list-changed event is
					// published after the loop.
					this.Save(ev, notify: false);
				}
			}

			// Published once even when every lookup was skipped.
			this._EventAggregator.GetEvent<EventsListChangedEvent>().Publish(new EventsListChangedEvent());
		}

		/// <summary>
		/// Makes a copy of the given shift event
		/// </summary>
		/// <param name="s">Shift to be copied</param>
		/// <returns>Copied shift</returns>
		private Types.Events.Shift Copy(Types.Events.Shift s)
		{
			// No event id is set, so the result is a new event rather than the same one.
			return new Types.Events.Shift
			{
				Period = s.Period,
				PlayersIn = s.PlayersIn,
				PlayersOut = s.PlayersOut,
				Team = s.Team,
				TimeInPeriod = s.TimeInPeriod,
				ClockRunning = s.ClockRunning
			};
		}

		/// <summary>
		/// Makes a copy of the given position switch event
		/// </summary>
		/// <param name="ps">Switch to be copied</param>
		/// <returns>Copied switch</returns>
		private Types.Events.PositionSwitch Copy(Types.Events.PositionSwitch ps)
		{
			return new Types.Events.PositionSwitch
			{
				Team = ps.Team,
				TimeInPeriod = ps.TimeInPeriod,
				Period = ps.Period,
				Position1 = ps.Position1,
				Position2 = ps.Position2
			};
		}

		/// <summary>
		/// Makes a copy of the given clock event
		/// </summary>
		/// <param name="c">Clock to be copied</param>
		/// <returns>Copied clock</returns>
		private Types.Events.ClockEvent Copy(Types.Events.ClockEvent c)
		{
			return new Types.Events.ClockEvent
			{
				Period = c.Period,
				TimeInPeriod = c.TimeInPeriod,
				IsRunning = c.IsRunning
			};
		}

		/// <summary>
		/// Gets an event by its id
		/// </summary>
		/// <param name="id">Id of the event</param>
		/// <returns>Event</returns>
		private Types.Events.EventBase GetById(int id)
		{
			var gameEvent = this.LocalGameFile.Game.GetEventById(id);

			// Dispatches on the domain type. Anything other than a clock, shift or position switch
			// yields null.
			if (gameEvent is GameClock)
				return this.GetById(gameEvent as GameClock);

			if (gameEvent is Shift)
				return this.GetById(gameEvent as Shift);

			if (gameEvent is PositionSwitch)
				return this.GetById(gameEvent as PositionSwitch);
			
			return null;
		}

		/// <summary>
		/// Gets a clock event for the given clock
		/// </summary>
		/// <param name="ce">Clock</param>
		/// <returns>Clock event</returns>
		private Types.Events.ClockEvent GetById(GameClock ce)
		{
			if (ce == null)
				return null;

			return ce.Translate();
		}

		/// <summary>
		/// Gets a shift for the given shift
		/// </summary>
		/// <param name="shift">Shift of the event</param>
		/// <returns>Shift</returns>
		private Types.Events.Shift GetById(Shift shift)
		{
			if (shift == null)
				return null;

			return shift.Translate();
		}

		/// <summary>
		/// Gets a position switch for the given switch
		/// </summary>
		/// <param name="ps">Switch</param>
		/// <returns>Position switch</returns>
		private Types.Events.PositionSwitch GetById(PositionSwitch ps)
		{
			if (ps == null)
				return null;

			return ps.Translate();
		}

		/// <summary>
		/// Saves the given event and notifies if asked
		/// </summary>
		/// <param name="ev">Event to save</param>
		/// <param name="notify">Whether to notify or not</param>
		private void Save(Types.Events.EventBase ev, bool notify = true)
		{
			// Only shifts, clock events and position switches are written. Any other type is not
			// written, yet it still triggers the notification.
			if (ev is Types.Events.Shift)
				this.LocalGameFileWriter.WriteEvent(ev as Types.Events.Shift);
			else if (ev is Types.Events.ClockEvent)
				this.LocalGameFileWriter.WriteEvent(ev as Types.Events.ClockEvent);
			else if (ev is Types.Events.PositionSwitch)
				this.LocalGameFileWriter.WriteEvent(ev as Types.Events.PositionSwitch);

			if (notify)
				this._EventAggregator.GetEvent<EventsListChangedEvent>().Publish(new EventsListChangedEvent());
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Gets relevant team
		/// </summary>
		public Team Team
		{
			get
			{
				return IsHomeClient ? LocalGameFile.Game.HomeTeam.Translate() : LocalGameFile.Game.GuestTeam.Translate();
			}
		}

		/// <summary>
		/// Gets the latest clock event
		/// </summary>
		/// <returns>Latest event</returns>
		public Types.Events.ClockEvent GetLatestClockEvent(int period)
		{
			// Latest means the highest time in the period, not the most recently created. Returns
			// null when the period has no clock entries.
			GameClock latest = LocalGameFile.Game.GameClocks.ToList().Where(x => x.PeriodNumber == period).
				OrderByDescending(x => x.TimeInPeriod).FirstOrDefault();
			if (latest == null)
				return null;

			return latest.Translate();
		}

		/// <summary>
		/// Checks if team has 5v4 or 5v3
		/// </summary>
		/// <param name="period">Period number</param>
		/// <param name="timeinperiod">Time in period</param>
		/// <returns>True if the team has more players allowed than the opposite team</returns>
		public bool HasPowerplay(int period, int timeinperiod)
		{
			// Single throws if the period number is missing or appears more than once.
			Period domainPeriod = LocalGameFile.Game.Periods.Single(x => x.Number == period);
			// Our own unended out-of-games that are GS affecting with TypeId 1. The other client
			// uses this count to work out its allowed players.
			int thisPenaltyCount =
				LocalGameFile.Game.TeamForClient.Helper.Player.GetUnEndedGSAffectingOutOfGames(period, timeinperiod)
					.Count(y => y.GSAffecting && y.TypeId == 1);

			// The opposite client computes how many players it may have against our penalties. If
			// that call fails, no power play is reported.
			ExecutionResult<int> result = LocalGameFile.Game.IsHomeClient ?
				CallToIGuest(x => x.TeamForClient.Helper.Event.AllowedPlayerCount(true, domainPeriod, timeinperiod, thisPenaltyCount)) :
				CallToIHome(x => x.TeamForClient.Helper.Event.AllowedPlayerCount(true, domainPeriod, timeinperiod, thisPenaltyCount));

			if (result.HasError)
				return false;

			int onice = result.Value;

			//Get opposite team penalty count
			int? oppopsitePenaltyCount = GetOppositePenaltyCount(domainPeriod, timeinperiod);
			//OPMC
			int ourMaximum = LocalGameFile.Game.TeamForClient.Helper.Event.AllowedPlayerCount(true, domainPeriod, timeinperiod, oppopsitePenaltyCount);

			// A power play exists only when we may have strictly more players than the opponent.
			return ourMaximum > onice;
		}

		/// <summary>
		/// Gets the other team penalty count
		/// </summary>
		/// <param name="period">Period</param>
		/// <param name="timeInPeriod">Time in period</param>
		/// <returns>Penalty count, or null if it could not be determined</returns>
		private int? GetOppositePenaltyCount(Period period, int timeInPeriod)
		{
			ExecutionResult<int> result = LocalGameFile.Game.IsHomeClient
				? CallToIGuest(x => x.GuestTeam.Helper.Player.GetUnEndedGSAffectingOutOfGames(period.Number, timeInPeriod).Count(y => y.GSAffecting && y.TypeId == 1))
				: CallToIHome(x => x.HomeTeam.Helper.Player.GetUnEndedGSAffectingOutOfGames(period.Number,timeInPeriod).Count(y => y.GSAffecting && y.TypeId == 1));

			// Null means the opposite client could not be asked; it is passed on as is to
			// AllowedPlayerCount.
			return result.HasError ? (int?)null : result.Value;
		}

		/// <summary>
		/// Checks if only skater player types are currently on the ice
		/// </summary>
		/// <param name="period">Period to be checked</param>
		/// <param name="timeinperiod">Time in period to be checked</param>
		/// <returns>True if only skaters on ice, otherwise some goalie on ice</returns>
		public bool HasOnlySkatersOnIce(int period, int timeinperiod)
		{
		    List<PoIInfo> plrs = LocalGameFile.Game.TeamForClient.Helper.PoI.GetPlayersOnIce(period, timeinperiod);
		    if (plrs == null)
		        return false;
		    // SingleOrDefault throws if more than one player on ice holds a goalkeeper or extra
		    // goalkeeper position.
		    PoIInfo goalie =
				plrs.SingleOrDefault(x => x.PoI.CurrentPosition.HasValue &&(
		            x.PoI.CurrentPosition.Value == PlayerEnums.Position.GK ||
				    x.PoI.CurrentPosition.Value == PlayerEnums.Position.EG));
				// True when the goalie slot is held by a player whose registered position is not a
				// goalkeeper. An empty slot or an unknown player gives false.
				return goalie != null &&
				    goalie.PoI.PlayerOrNull != null &&
				    goalie.PoI.PlayerOrNull.Position != PlayerEnums.Position.GK &&
				    goalie.PoI.PlayerOrNull.Position != PlayerEnums.Position.EG;
		}

		/// <summary>
		/// Calculates the maximum count of players allowed on the ice
		/// </summary>
		/// <param name="period">Period</param>
		/// <param name="timeInPeriod">Time in period</param>
		/// <returns>Allowed player count</returns>
		public int AllowedPlayerCountOnIce(int period, int? timeInPeriod)
		{
			// Without a time, the general maximum is returned and penalties are not considered.
			if (!timeInPeriod.HasValue)
				return GameConstants.OnIceMaxPlayerCount;

			Period domainPeriod = LocalGameFile.Game.Periods.Single(x => x.Number == period);

			//Get opposite team penalty count
			int? oppopsitePenaltyCount = GetOppositePenaltyCount(domainPeriod, timeInPeriod.Value);
			//OPMC
			return LocalGameFile.Game.TeamForClient.Helper.Event.AllowedPlayerCount(true, domainPeriod, timeInPeriod.Value, oppopsitePenaltyCount);
		}
		#endregion
	}
}
