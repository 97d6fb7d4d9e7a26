/*
 * Relays each game-clock tick to outside listeners, enriched with the current score, the penalties
 * running at that moment and the latest goal. performInit subscribes to settings changes, to clock
 * updates unless external broadcast is disabled, and to subscriber changes when the TCP game clock
 * is enabled. OnClockUpdate drops ticks until InitiateSender sets Sending, which happens when a
 * settings change leaves broadcasting enabled. Each tick goes out as serialized XML through the
 * external broadcast service and, when TCP is enabled, also through the server broadcast service.
 * onSubscribersChanged keeps the TCP senders in step with ConnectedIps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Prism.Events;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Broadcast;
using RENTELIO.Selderex.Proxy.Services.GameClock;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Logging;
using RENTELIO.Statistics.SingleGame.Game.Display;
using RENTELIO.Statistics.SingleGame.Game.Domain.Helpers.Team;
using RENTELIO.Types.Common;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.FaceOff.Impl.GameInformation
{
    internal class SendExternalClockUpdateService : FaceOffImplementationBase, IDisposable, ISendExternalClockUpdateService
    {
        private IExternalBroadcastService _externalBroadcastService;
        private ITCPBroadcastService _TcpBroadcastService;
        private IServerBroadcastService _ServerBroadcastService;
        private ISettingsService _settingsService;
        private ILogService _LogService;

        /// <summary>
        /// Holds the enriched info of the most recent tick that passed the Sending check.
        /// </summary>
        private ClockUpdateInfoExtended _lastUpdateInfo;
        private SubscriptionToken _ClockUpdateToken;
        private SubscriptionToken _SettingsToken;
        private SubscriptionToken _IpChangedToken;

        /// <summary>
        /// Each entry is keyed by the pair of IP address and client type, so one IP can appear once
        /// per client type.
        /// </summary>
        public List<ConnectedComputer> ConnectedIps { get; private set; }

        public SendExternalClockUpdateService(IExternalBroadcastService ebs, ISettingsService ss, IServerBroadcastService serverBroadcastService, ITCPBroadcastService tcpBroadcastService, ILogService logService)
        {
            _externalBroadcastService = ebs;
            _settingsService = ss;
            _ServerBroadcastService = serverBroadcastService;
            _TcpBroadcastService = tcpBroadcastService;
            _LogService = logService;
	        ConnectedIps = new List<ConnectedComputer>();
        }

        public override void performInit()
        {
	        _SettingsToken = _EventAggregator.GetEvent<SettingsChangedEvent>().Subscribe(OnSettingsChanged);

            // This is read once here, so enabling the server broadcast later does not add the
            // subscriber-change subscription.
            if (EnableTCPGameClock)
            {
	            _EventSubscriptionsService.Subscribe<GameClockSubscribersChanged>(x => onSubscribersChanged(x.Clients));
            }

	        if (!_settingsService.GetSettings().DisableExternalClockBroadcast)
	        {
                _ClockUpdateToken = _EventAggregator.GetEvent<ClockUpdateEvent>().Subscribe(OnClockUpdate, ThreadOption.BackgroundThread);
	        }
        }

        /// <summary>
        /// Both conditions must hold; an initialized server that may not send counts as disabled.
        /// </summary>
        public bool EnableTCPGameClock => _ServerBroadcastService.IsInitialized && _ServerBroadcastService.AllowSend;

        private void onSubscribersChanged(List<Selderex.Proxy.Services.GameClock.ConnectedComputer> data)
        {
	        // Diffs on the pair of IP and client type. With ConnectedIps holding A/x and data
	        // holding A/x and B/y, B/y is new and nothing is removed.
	        var tmpNewIps = data.Where(x => !ConnectedIps.Any(k => k.IPAddress == x.IPAddress && k.ClientType == x.ClientType)).ToList();
	        var removed = ConnectedIps.Where(x => !data.Any(k => k.IPAddress == x.IPAddress && k.ClientType == x.ClientType)).ToList();
	        

	        // External clients get no TCP sender, and an IP shared by two new client types is
	        // opened once.
	        var newIps = tmpNewIps.Where(x => !x.IsExternal).Select(x => x.IPAddress).Distinct().ToList();
	        if (newIps.Any())
	        {
				_TcpBroadcastService.InitSender(newIps);
	        }

	        if (removed.Any())
	        {
		        // Senders are closed by IP address, so an IP keeps its sender while another client
		        // type on it still subscribes.
		        _TcpBroadcastService.CloseSenders(removed.Select(x =>x.IPAddress).Except(data.Where(x => !x.IsExternal).Select(x => x.IPAddress)).ToList(), false);
	        }
	        // The removed entries are instances taken from ConnectedIps itself, so Remove drops
	        // those exact entries.
	        removed.ForEach(x =>
	        {
		        ConnectedIps.Remove(x);
	        });
	        // External clients are still recorded, so they count as known in the next diff.
	        ConnectedIps.AddRange(tmpNewIps);


		}
       
        private void OnSettingsChanged(SettingsChangedEvent obj)
		{
			// Enabling subscribes to clock updates and restarts the external sender. Disabling
			// unsubscribes and closes only when a subscription token exists.
			if (!_settingsService.GetSettings().DisableExternalClockBroadcast)
			{
				_ClockUpdateToken = _EventAggregator.GetEvent<ClockUpdateEvent>().Subscribe(OnClockUpdate, ThreadOption.BackgroundThread);
				InitiateSender();
			}
			else
			{
				if (_ClockUpdateToken != null)
				{
					_EventAggregator.GetEvent<ClockUpdateEvent>().Unsubscribe(_ClockUpdateToken);
					Close();
				}
			}
		}

		void OnClockUpdate(ClockUpdateEvent obj)
        {
            // Ticks received before InitiateSender or after Close are dropped here.
            if (!Sending) return;
            var data = obj.ClockUpdate.ToExternalUpdateInfo();


            //Data to send;


            data.GameId = LocalGameFile.Game.Id;
            // Local time of sending, not the time carried in the clock update.
            data.CreatedAt = DateTime.Now;
            // Enrichment must happen before the XML send so that the serialized message includes
            // the score, penalties and latest goal.
            SetData(data);



            Send(data);

            if (EnableTCPGameClock)
            {
                try
                {
                    // SendExternal chooses between the enriched data and the raw clock update for
                    // the server broadcast.
                    if(_ServerBroadcastService.SendExternal)
                        _ServerBroadcastService.UpdateClock(LocalGameFile.Game.Id, data);
                    else
                        _ServerBroadcastService.UpdateClock(LocalGameFile.Game.Id, obj.ClockUpdate);

                }
                catch (Exception e)
                {
                    // A failed server update is logged so the tick still gets recorded in
                    // _lastUpdateInfo.
                    _LogService.LogException(e);
                }
              
            }

            _lastUpdateInfo = data;
        }
        private void SetData(ClockUpdateInfoExtended info)
        {
            // A null or empty list leaves info.Penalties untouched.
            var penalties = GetPenlties(info);
            if (penalties != null && penalties.Any())
            {
                info.Penalties = penalties;
            }

            // Each of these steps leaves its fields unset when its game call reports an error.
            SetCurrentResult(info);
            SetLatestGoal(info);
        }
        private void Send(ClockUpdateInfoExtended info)
        {
            var data = info.ToSerializedXml();
            // The length passed is the character count of the XML string.
            var bytes = (int)data.Length;
            _externalBroadcastService.Send(data,bytes);
        }

        List<PenaltyClock> GetPenlties(ClockUpdateInfoExtended info)
        {
            var result = new List<PenaltyClock>();

            // Returns null when the total time cannot be worked out for the period, and an empty
            // list when computing it fails. Either way SetData keeps info.Penalties as it was.
            var canGetTime = CallGame(x => x.Helper.Time.CanGetTotalTime(info.CurrentPeriod));

            if (canGetTime == null || canGetTime.HasError || !canGetTime.Value)
            {
                return null;
            }

            // Penalties are looked up at the overall game time built from the period and the time
            // in that period.
            var totalTime = CallGame(x => x.Helper.Time.GetTotalTime(info.CurrentPeriod, info.TimeInPeriod));

            if (totalTime.HasError)
            {
                return result;
            }
            var homePenalties = CallGame(g => g.HomeTeam.Helper.Penalty.CurrentPenaltiesAtTime(totalTime.Value));
            var guestPenalties = CallGame(g => g.GuestTeam.Helper.Penalty.CurrentPenaltiesAtTime(totalTime.Value));

            // Home and guest penalties are added independently, so an error on one side still
            // keeps the other side's clocks.
            if (!homePenalties.HasError && homePenalties.Value != null)
                homePenalties.Value.ForEach(x => { result.Add(CreatePenaltyClock(x, info, true)); });
            if (!guestPenalties.HasError && guestPenalties.Value != null)
                guestPenalties.Value.ForEach(x => { result.Add(CreatePenaltyClock(x, info, false)); });

            return result;
        }

        void SetCurrentResult(ClockUpdateInfoExtended info)
        {
            var currentHomeResult = CallGame(g => g.Statistics.HomeStat.GoalFor);

            var currentGuestResult = CallGame(g => g.Statistics.GuestStat.GoalFor);

            if (currentHomeResult.HasError || currentGuestResult.HasError)
            {
                return;
            }

            info.HomeGoals = currentHomeResult.Value;
            info.GuestGoals = currentGuestResult.Value;
        }

        void SetLatestGoal(ClockUpdateInfoExtended info)
        {
            // Searches the display list, newest first, for the first goal event.
            var latestGoal = CallGame(g => g.DisplayListDescending.FirstOrDefault(x => x.Type == DisplayEventType.Goal));
            if (latestGoal.HasError)
            {
                return;
            }
            // The as cast yields null for any other type, and CreateGoal then returns null.
            var goal = CreateGoal(latestGoal.Value as DisplayEventGoal);
            info.LastGoal = goal;
        }

        PenaltyClock CreatePenaltyClock(PenaltyHelper.PenaltyDisplay p, ClockUpdateInfoExtended info, bool home)
        {
            // The player is matched by jersey number within the penalized side's roster. When no
            // player matches, the team short name and the name fall back to empty strings.
            var player = home ? CallGame(x => x.HomeTeam.Players.FirstOrDefault(pl => pl.Jerseynumber == p.Jersey)) : CallGame(x => x.GuestTeam.Players.FirstOrDefault(pl => pl.Jerseynumber == p.Jersey));
            

            var val = new PenaltyClock
            {
                TeamShortname = player.HasError==false && player.Value != null ? player.Value.Team.Shortname : string.Empty,
                IsHome = home,
                Jersey = p.Jersey,
                TimeLeft = p.ExpectedEnd - info.TimeInPeriod,
                Name = player.HasError == false && player.Value != null ? $"{player.Value.Lastname}, {player.Value.Firstname}" : string.Empty,
            };

            return val;
        }

        Goal CreateGoal(DisplayEventGoal goal)
        {
            if (goal == null)
                return null;

            var result = new Goal
            {
                PeriodNumber = goal.PeriodNumber,
                TimeInPeriod = goal.TimeInPeriod,
                IsHome = goal.TeamIsHome ?? false,
                GoalNumber = goal.GoalNumber,
                Scorer = CreatePlayer(goal.Scorer.Id, goal.TeamIsHome ?? false),
                AssistOne = goal.Assist1 == null ? null :CreatePlayer(goal.Assist1.Id, goal.TeamIsHome ?? false),
                AssistTwo = goal.Assist2 == null ? null :CreatePlayer(goal.Assist2.Id, goal.TeamIsHome ?? false),
                TeamShortname = goal.TeamNameShort
            };

            return result;
        }
        Player CreatePlayer(int playerId, bool ishome)
        {
            // The summary holds the tournament totals before this game, and gamestat holds this
            // game's numbers.
            var summary = ishome ? CallGame(x => x.HomeTeam.PlayerSummaries.SingleOrDefault(p => p.Player.Id == playerId)) : CallGame(x => x.GuestTeam.PlayerSummaries.SingleOrDefault(p => p.Player.Id == playerId));
            var gamestat = ishome ? CallGame(x => x.Statistics.HomeStat.PlayerStat.SingleOrDefault(p => p.Player.Id == playerId)) : CallGame(x => x.Statistics.GuestStat.PlayerStat.SingleOrDefault(p => p.Player.Id == playerId));
            var player = gamestat.Value;
            // Without a game statistic for this player the result is null, even when a summary
            // exists.
            if (gamestat.HasError || player == null)
                return null;
            var result = new Player
            {
                Id = player.Player.Id,
                JerseyNumber = player.Player.Jerseynumber,
                Firstname = player.Player.Firstname,
                Lastname = player.Player.Lastname,
                GoalsInGame = gamestat.Value.Goals,
                AssistsInGame = gamestat.Value.Assists,
                GoalsInTournament = summary.HasError ==false && summary.Value != null ? summary.Value.Goals + gamestat.Value.Goals : gamestat.Value.Goals,
                AssistsInTournament = summary.HasError ==false && summary.Value != null ? summary.Value.Assists + gamestat.Value.Assists : gamestat.Value.Assists,
            };
            result.TotalPointsInGame = result.GoalsInGame + result.AssistsInGame;
            result.TotalPointsInTournament = result.GoalsInTournament + result.AssistsInTournament;

            return result;
        }

        public bool Sending { get; private set; }

        /// <summary>
        /// Sets Sending before re-initializing the external sender.
        /// </summary>
        public void InitiateSender()
        {
            Sending = true;
            _externalBroadcastService.reInitSender();
        }

        /// <summary>
        /// Stops all sending and shuts the external sender, the TCP receiver and every TCP sender.
        /// </summary>
        public void Close()
        {
	        Sending = false;
            _externalBroadcastService.CloseSender();
            _TcpBroadcastService.CloseReceiver();
            _TcpBroadcastService.CloseSenders(null,true);
            // The computers are forgotten with their senders, so the next subscriber change opens
            // them again.
            ConnectedIps.Clear();
        }

        public void Dispose()
		{
			// Closing first stops sending before the event subscriptions are removed.
			Close();
			_EventAggregator.GetEvent<ClockUpdateEvent>().Unsubscribe(_ClockUpdateToken);
            _EventAggregator.GetEvent<SettingsChangedEvent>().Unsubscribe(_SettingsToken);

        }
    }
}
