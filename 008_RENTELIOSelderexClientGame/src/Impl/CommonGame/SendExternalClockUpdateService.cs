/*
 * Forwards each game clock tick to external receivers, enriched with the score, running penalties
 * and the last goal, and keeps TCP senders in step with the computers that subscribe to the clock.
 * performInit always listens for connected-client changes, for subscriber changes only while the
 * server broadcast allows sending, and for clock ticks only while this client is also responsible
 * for game time. A tick is converted to extended info, filled by SetData from the local game,
 * serialized as XML to the external broadcast and also handed to the server broadcast. The Sending
 * flag gates all of this: Close clears it and shuts the senders, and InitiateSender sets it.
 * ConnectedIps is the subscriber list that onSubscribersChanged compares new lists against.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Prism.Events;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Server.Contracts;
using RENTELIO.Selderex.Proxy.Services.GameClock;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Broadcast;
using RENTELIO.Types.Common;
using RENTELIO.Statistics.SingleGame.Game.Statistics;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Logging;
using RENTELIO.Statistics.SingleGame.Game.Domain.Helpers.Team;
using Player = RENTELIO.Types.Common.Player;

namespace RENTELIO.Selderex.Client.Game.Impl.CommonGame
{
	internal class SendExternalClockUpdateService : GameImplementationBase, ISendExternalClockUpdateService, IDisposable
	{
		private readonly ISendGameTimeService _SendGameTimeService; 
		private readonly IServerBroadcastService _ServerBroadcastService;
		private readonly ITCPBroadcastService _TCPBroadcastService;
		private readonly IExternalBroadcastService _ExternalBroadcastService;
		
		/// <summary>
		/// Set to the info of the last tick that went past the Sending check.
		/// </summary>
		private ClockUpdateInfoExtended _lastUpdateInfo;

		/// <summary>
		/// Null while not subscribed to clock ticks; ConnectedClientsChanged uses null as its
		/// signal to subscribe again.
		/// </summary>
		private SubscriptionToken _ClockUpdateToken;
		private SubscriptionToken _InfoClientEventToken;
		private readonly ILogService _LogService;
		
		public SendExternalClockUpdateService(
			ISendGameTimeService sgtm,
			IServerBroadcastService ebs,
			ITCPBroadcastService tcpb,
			ILogService ls,
			IExternalBroadcastService ebss)
		{
			this._SendGameTimeService = sgtm;
			this._ServerBroadcastService = ebs;
			this._TCPBroadcastService = tcpb;
			this._LogService = ls;
			this._ExternalBroadcastService = ebss;
			ConnectedIps = new List<ConnectedComputer>();
		}

		protected override void performInit()
		{
			// Subscribed whatever the settings are, so later changes in responsibility or
			// broadcast permission can still start or stop sending.
			_InfoClientEventToken = _EventSubscriptionsService.Subscribe<InfoClientEventConnectedClients>(ev => ConnectedClientsChanged(ev.ClientEnums));

			if (EnableTCPGameClock)
			{
				_EventSubscriptionsService.Subscribe<GameClockSubscribersChanged>(x => onSubscribersChanged(x.Clients));
			}

			if (_SendGameTimeService.IsGameTimeResponsible && EnableTCPGameClock)
			{
				// Handled on a background thread rather than on the publisher's thread.
				_ClockUpdateToken = _EventSubscriptionsService.Subscribe<ClockUpdateEvent>(OnClockUpdate, ThreadOption.BackgroundThread);
			}
		}

		/// <summary>
		/// The client types passed in are not used; both conditions are checked again each time. If
		/// either fails, the tick subscription is dropped and everything is closed; otherwise a
		/// stopped sender is restarted.
		/// </summary>
		private void ConnectedClientsChanged(IList<ClientEnums.Type> types)
		{
			if(!_SendGameTimeService.IsGameTimeResponsible || !EnableTCPGameClock)
			{
				_EventSubscriptionsService.Unsubscribe<ClockUpdateEvent>(_ClockUpdateToken);
				_ClockUpdateToken = null;
				Close();
			}
			else if(!Sending)
			{
				InitiateSender();
			}

			// Covers the case where the conditions were false during performInit but hold now, so
			// no tick subscription exists yet.
			if(_ClockUpdateToken == null && Sending)
			{
				_ClockUpdateToken = _EventSubscriptionsService.Subscribe<ClockUpdateEvent>(OnClockUpdate, ThreadOption.BackgroundThread);
			}
		}

		public List<ConnectedComputer> ConnectedIps { get; set; }

		/// <summary>
		/// Evaluated on every read, so it follows the server broadcast service's current state.
		/// </summary>
		public bool EnableTCPGameClock => _ServerBroadcastService.IsInitialized && _ServerBroadcastService.AllowSend;

		public bool Sending { get; private set; }
		
		public void Close()
		{
			// With Sending cleared, the next tick restarts the sender instead of sending, if both
			// conditions hold.
			this.Sending = false;
			this._ExternalBroadcastService.CloseSender();
			this._TCPBroadcastService.CloseReceiver();
			this._TCPBroadcastService.CloseSenders(null, true);
			// The computers are forgotten with their senders, so the next subscriber change opens
			// them again.
			ConnectedIps.Clear();
		}

		public void InitiateSender()
		{
			this.Sending = true;
			this._ExternalBroadcastService.reInitSender();
		}

		public void Dispose()
		{
			Close();
			_EventAggregator.GetEvent<ClockUpdateEvent>().Unsubscribe(_ClockUpdateToken);
		}

		#region Private

		private void onSubscribersChanged(List<RENTELIO.Selderex.Proxy.Services.GameClock.ConnectedComputer> data)
		{
			// Entries match on both address and client type, so one computer can appear once per
			// client type. Example: data {A/x, B/x} against ConnectedIps {A/x, C/y} gives newIps =
			// [B/x] and removedIps = [C/y].
			var newIps = data.Where(x => !ConnectedIps.Any(k => k.IPAddress == x.IPAddress && k.ClientType == x.ClientType)).ToList();
			var removedIps = ConnectedIps.Where(x => !data.Any(k => k.IPAddress == x.IPAddress && k.ClientType == x.ClientType)).ToList();

			// Only entries not flagged IsExternal get TCP senders; Distinct opens one sender per
			// address even when several client types on it are new.
			var newExtIps = newIps.Where(x => !x.IsExternal).Select(x => x.IPAddress).Distinct().ToList();

			if (newExtIps.Any())
			{
				this._TCPBroadcastService.InitSender(newExtIps);
			}

			if (removedIps.Any())
			{
				// An address keeps its sender while another client type on it still subscribes.
				this._TCPBroadcastService.CloseSenders(removedIps.Select(x => x.IPAddress).Except(data.Where(x => !x.IsExternal).Select(x => x.IPAddress)).ToList(), false);
			}

			// removedIps holds ConnectedIps' own objects, so Remove finds them; new entries are
			// stored as they came in data.
			removedIps.ForEach(x => ConnectedIps.Remove(x));
			ConnectedIps.AddRange(newIps);
		}

		private void Send(ClockUpdateInfoExtended info)
		{
			MemoryStream serializedMessage = info.ToSerializedXml();
			// The stream length is narrowed to int for the broadcast call.
			int length = (int)serializedMessage.Length;
			this._ExternalBroadcastService.Send(serializedMessage, length);
		}

		private void OnClockUpdate(ClockUpdateEvent obj)
		{
			if (!Sending)
			{
				if (EnableTCPGameClock && _SendGameTimeService.IsGameTimeResponsible)
				{
					this.InitiateSender();
				}
				return;
			}

			var updateInfo = obj.ClockUpdate.ToExternalUpdateInfo();

			var game = LocalGameFile.Game;
			updateInfo.GameId = game.Id;

			// Stamped with local time when the tick is handled, not when the clock changed.
			updateInfo.CreatedAt = DateTime.Now;

			SetData(updateInfo);

			// The external send depends only on Sending; the server update below also checks
			// EnableTCPGameClock at this moment.
			Send(updateInfo);

			if (EnableTCPGameClock)
			{
				try
				{
					// SendExternal chooses whether the server gets the enriched info or the raw
					// clock update.
					if (_ServerBroadcastService.SendExternal)
					{
						_ServerBroadcastService.UpdateClock(LocalGameFile.Game.Id, updateInfo);
					}
					else
					{
						_ServerBroadcastService.UpdateClock(LocalGameFile.Game.Id, obj.ClockUpdate);
					}
				}
				catch (Exception e)
				{
					// A failing server update is logged and swallowed, so the tick is still
					// recorded after the external send has already gone out.
					_LogService.LogException(e);
				}
			}
			this._lastUpdateInfo = updateInfo;
		}

		private void SetData(ClockUpdateInfoExtended info)
		{

			var penalties = GetPenlties(info);

			// Penalties are left as ToExternalUpdateInfo set them when none were found.
			if (penalties != null && penalties.Any())
			{
				info.Penalties = penalties;
			}

			SetCurrentResult(info);
			SetLatestGoal(info);
		}

		private List<PenaltyClock> GetPenlties(ClockUpdateInfoExtended info)
		{
			var toReturn = new List<PenaltyClock>();
			var ord = this.CallGame(x => x.Helper.Time.CanGetTotalTime(info.CurrentPeriod));

			// Returns null when total time cannot be computed for this period; an error in the
			// time itself yields an empty list. Either way SetData leaves Penalties untouched.
			if (ord == null || ord.HasError || !ord.Value)
			{
				return null;
			}

			var currenttime = this.CallGame(x => x.Helper.Time.GetTotalTime(info.CurrentPeriod, info.TimeInPeriod));

			if (currenttime.HasError)
			{
				return toReturn;
			}

			// Home penalties are added before guest ones, each marked with its side.
			var phlh = this.CallGame(g => g.HomeTeam.Helper.Penalty.CurrentPenaltiesAtTime(currenttime.Value));
			var phla = this.CallGame(g => g.GuestTeam.Helper.Penalty.CurrentPenaltiesAtTime(currenttime.Value));

			if (!phlh.HasError && phlh.Value != null)
				phlh.Value.ForEach(x => toReturn.Add(this.CreatePenaltyClock(x, info, true)));
			if (!phla.HasError && phla.Value != null)
				phla.Value.ForEach(x => toReturn.Add(this.CreatePenaltyClock(x, info, false)));

			return toReturn;
		}

		private void SetCurrentResult(ClockUpdateInfoExtended info)
		{
			var ghome = this.CallGame(g => g.Statistics.HomeStat.GoalFor);
			var gguest = this.CallGame(g => g.Statistics.GuestStat.GoalFor);

			// If either team's goal count fails, neither is written, so the two stay consistent.
			if (ghome.HasError || gguest.HasError)
			{
				return;
			}

			info.HomeGoals = ghome.Value;
			info.GuestGoals = gguest.Value;
		}

		private void SetLatestGoal(ClockUpdateInfoExtended info)
		{
			// The first goal in the descending display list is taken as the latest. With no goal,
			// Value is null, CreateGoal returns null and LastGoal is set to null.
			var latest = this.CallGame(g => g.DisplayListDescending.FirstOrDefault(x => x.Type == DisplayEventType.Goal));

			if (latest.HasError)
			{
				return;
			}

			// The as cast yields null for an event that is not a DisplayEventGoal.
			var goal = CreateGoal(latest.Value as DisplayEventGoal);
			info.LastGoal = goal;
		}

		private PenaltyClock CreatePenaltyClock(PenaltyHelper.PenaltyDisplay p, ClockUpdateInfoExtended info, bool home)
		{
			// The player is matched by jersey number on the penalty's side; the first match wins.
			var player = home ? this.CallGame(x => x.HomeTeam.Players.FirstOrDefault(pl => pl.Jerseynumber == p.Jersey)) : this.CallGame(x => x.GuestTeam.Players.FirstOrDefault(pl => pl.Jerseynumber == p.Jersey));
			var currenttime = this.LocalGameFile.Game.Helper.Time.GetTotalTime(info.CurrentPeriod, info.TimeInPeriod);

			// TimeLeft counts from the tick's total time, e.g. an expected end of 1500 at total
			// time 1380 gives 120. Name and team stay empty when no player matches.
			return new PenaltyClock()
			{
				TeamShortname = !player.HasError && player.Value != null ? player.Value.Team.Shortname : string.Empty,
				IsHome = home,
				Jersey = p.Jersey,
				TimeLeft = p.ExpectedEnd - currenttime,
				Name = !player.HasError && player.Value != null ? $"{player.Value.Lastname}, {player.Value.Firstname}" : string.Empty,
			};
		}

		private Goal CreateGoal(DisplayEventGoal goal)
		{
			if (goal == null)
			{
				return null;
			}

			// A null TeamIsHome is treated as the guest side. A missing assist stays null instead
			// of being looked up.
			return new Goal()
			{
				PeriodNumber = goal.PeriodNumber,
				TimeInPeriod = goal.TimeInPeriod,
				IsHome = goal.TeamIsHome ?? false,
				GoalNumber = goal.GoalNumber,
				Scorer = this.CreatePlayer(goal.Scorer.Id, goal.TeamIsHome ?? false),
				AssistOne = goal.Assist1 == null ? null : this.CreatePlayer(goal.Assist1.Id, goal.TeamIsHome ?? false),
				AssistTwo = goal.Assist2 == null ? null : this.CreatePlayer(goal.Assist2.Id, goal.TeamIsHome ?? false),
				TeamShortname = goal.TeamNameShort
			};

		}

		private Player CreatePlayer(int playerId, bool ishome)
		{
			// Tournament totals add this game's stats to the player's summary, e.g. a summary of 3
			// goals plus 1 in this game gives 4. Without a summary, the game values alone are
			// used.
			var pssofar = ishome ? this.CallGame(x => x.HomeTeam.PlayerSummaries.SingleOrDefault(p => p.Player.Id == playerId)) : this.CallGame(x => x.GuestTeam.PlayerSummaries.SingleOrDefault(p => p.Player.Id == playerId));
			var plInfo = ishome ? this.CallGame(x => x.Statistics.HomeStat.PlayerStat.SingleOrDefault(p => p.Player.Id == playerId)) : this.CallGame(x => x.Statistics.GuestStat.PlayerStat.SingleOrDefault(p => p.Player.Id == playerId));

			var pl = plInfo.Value;
			// A player with no stats in this game yields null, whatever the summary holds.
			if (plInfo.HasError || pl == null)
				return null;
			var toReturn = new Player()
			{
				Id = pl.Player.Id,
				JerseyNumber = pl.Player.Jerseynumber,
				Firstname = pl.Player.Firstname,
				Lastname = pl.Player.Lastname,
				GoalsInGame = plInfo.Value.Goals,
				AssistsInGame = plInfo.Value.Assists,
				GoalsInTournament = !pssofar.HasError && pssofar.Value != null ? pssofar.Value.Goals + plInfo.Value.Goals : plInfo.Value.Goals,
				AssistsInTournament = !pssofar.HasError && pssofar.Value != null ? pssofar.Value.Assists + plInfo.Value.Assists : plInfo.Value.Assists
			};

			// Points are goals plus assists, e.g. 1 goal and 2 assists give 3.
			toReturn.TotalPointsInGame = toReturn.GoalsInGame + toReturn.AssistsInGame;
			toReturn.TotalPointsInTournament = toReturn.GoalsInTournament + toReturn.AssistsInTournament;

			return toReturn;
		}
		#endregion
	}
}
