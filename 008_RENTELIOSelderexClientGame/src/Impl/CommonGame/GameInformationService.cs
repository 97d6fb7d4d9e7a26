/*
 * Exposes game information from the local game file and tracks the connection status of four shots
 * clients: home, guest, home light and guest light. Initialisation copies tournament, group,
 * season and venue into client types, subscribes to four aggregator events and publishes the
 * starting game time. Connected-client and file-change events re-evaluate the client statuses, and
 * game-event and clock events recompute the period time. TeamStatistics prefers figures fetched
 * from a shots client whose status is Remote and otherwise uses the local file.
 * UpdatePeriodSettings checks a new period configuration against played periods and events before
 * writing it, and Dispose removes the subscriptions.
 */
using RENTELIO.Selderex.Client.Common.CommonTypes;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Game.Events;
using RENTELIO.Selderex.Client.Game.Utility;
using RENTELIO.Selderex.Types.Base;
using RENTELIO.Statistics.SingleGame.Common.Domain.Setup.Periods;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using RENTELIO.Statistics.SingleGame.ShotsLight.Domain;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;

namespace RENTELIO.Selderex.Client.Game.Impl.CommonGame
{
    public class GameInformationService : GameImplementationBase, IDisposable, IGameInformationService
    {
        /// <summary>
        /// Null until a client of this type is first seen connected, Remote while it is connected,
        /// and NotConnected after it drops out or a remote call fails.
        /// </summary>
        private ConnectionEnums.ConnectionStatus? _ShotsHomeStatus;
        private ConnectionEnums.ConnectionStatus? _ShotsGuestStatus;
        private ConnectionEnums.ConnectionStatus? _ShotsHomeLightStatus;
        private ConnectionEnums.ConnectionStatus? _ShotsGuestLightStatus;

        /// <summary>
        /// Each token is set in subscribe and released by the matching Unsubscribe in Dispose.
        /// </summary>
        private SubscriptionToken _connectedToken;
        private SubscriptionToken _gameEventToken;
        private SubscriptionToken _clockUpdateEvent;
        private SubscriptionToken _filesChangedToken;

        /// <summary>
        /// Filled on first read of GamePeriodParameters and never refreshed afterwards in this
        /// class.
        /// </summary>
        private List<GamePeriodParameter> _GamePeriodParameters;

        public GameInformationService()
        {

        }

        protected override void performInit()
        {

            // The four header objects are copied only here, so later changes to these parts of the
            // game file do not reach the Tournament, Group, Season and Venue properties.
            var tournament = LocalGameFile.Game.Information.Tournament;
            var group = LocalGameFile.Game.Information.Group;
            var season = LocalGameFile.Game.Information.Season;
            var venue = LocalGameFile.Game.Information.Venue;

            Tournament = new global::RENTELIO.Selderex.Client.Common.CommonTypes.Tournament()
            {
                Id = tournament.Id,
                Name = tournament.Name,
                Organizer = tournament.DistrictName
            };

            Group = new global::RENTELIO.Selderex.Client.Common.CommonTypes.Group()
            {
                Id = @group.Id,
                Name = @group.Name,
                Number = @group.Number
            };

            Season = new IdName
            {
                Id = season.Id,
                Name = season.Name
            };

            Venue = new global::RENTELIO.Selderex.Client.Common.CommonTypes.Venue()
            {
                Id = venue.Id,
                Name = venue.Name,
                Number = venue.Number
            };

            // Subscribing before the first time update means later clock or game events are
            // handled, and updateGameTime publishes the initial time straight away.
            subscribe();

            updateGameTime();
        }

        #region Subscription

        private void subscribe()
        {
            _connectedToken = _EventAggregator.GetEvent<InfoClientEventConnectedClients>().Subscribe(x =>
            {
                handleInfoClientsConnected(x);
            });
            _filesChangedToken = _EventAggregator.GetEvent<InfoClientEventFilesChanged>().Subscribe(x =>
            {
                handleInfoClientGameFiles(x);
            });
            _gameEventToken = _EventAggregator.GetEvent<GameEventsChangedEvent>().Subscribe(x =>
            {
                updateGameTime();
            });
            _clockUpdateEvent = _EventAggregator.GetEvent<ClockUpdateEvent>().Subscribe(x =>
            {
                updateGameTime();
            });
        }

        /// <summary>
        /// Returns true only when the status actually changes. A client in the list moves from null
        /// or NotConnected to Remote. A Remote client missing from the list becomes NotConnected,
        /// unless the game has ended, in which case its last Remote status is kept. A null status
        /// stays null while the client is absent.
        /// </summary>
        private static bool setConnectionStatus(IEnumerable<ClientEnums.Type> clientEnums, ClientEnums.Type ctype, ref ConnectionEnums.ConnectionStatus? connectionstatus, bool isGameEnded)
        {
            var contains = clientEnums.Contains(ctype);
            if (connectionstatus != ConnectionEnums.ConnectionStatus.Remote && contains)
            {
                connectionstatus = ConnectionEnums.ConnectionStatus.Remote;
                return true;
            }
            if (connectionstatus == ConnectionEnums.ConnectionStatus.Remote && !contains && !isGameEnded)
            {
                connectionstatus = ConnectionEnums.ConnectionStatus.NotConnected;
                return true;
            }
            return false;
        }

        private bool updateClientConnections(bool fireevent = true)
        {
            var updated = false;
            // Relies on the GameStatus enum order, so Ended and every later status count as ended.
            var gameIsEnded = (int)LocalGameFile.Game.Status >= (int)GameEnums.GameStatus.Ended;

            // With no info client or no client list, nothing is updated and false is returned.
            var connectedClients = _InfoClient?.ConnectedClients;
            // The non-short-circuit | makes all four setConnectionStatus calls run, so every
            // status is refreshed even after an earlier one reports a change. When fireevent is
            // false the statuses are still updated, but no event is raised and the method returns
            // false.
            if (connectedClients != null && (updated 
                | setConnectionStatus(connectedClients, ClientEnums.Type.ShotsHome, ref _ShotsHomeStatus, gameIsEnded) 
                | setConnectionStatus(connectedClients, ClientEnums.Type.ShotsGuest, ref _ShotsGuestStatus, gameIsEnded) 
                | setConnectionStatus(connectedClients, ClientEnums.Type.ShotsHomeLight, ref _ShotsHomeLightStatus, gameIsEnded) 
                | setConnectionStatus(connectedClients, ClientEnums.Type.ShotsGuestLight, ref _ShotsGuestLightStatus, gameIsEnded)) && fireevent)
            {
                FireEvent(new GameInformationChangedEvent());
                return true;
            }
            return false;
        }

        #endregion

        #region Events

        private void handleInfoClientsConnected(InfoClientEventConnectedClients ev)
        {
            updateClientConnections();
        }

        private void handleInfoClientGameFiles(InfoClientEventFilesChanged ev)
        {
            updateClientConnections();
        }

        #endregion

        #region Private Methods   

        /// <summary>
        /// Without a game clock, the time comes from the stored game file: the highest-numbered
        /// period and the total game time converted into time within that period. With no stored
        /// time or periods it falls back to period 1 at time 0. With a clock, the values come
        /// straight from GameTimeService.
        /// </summary>
        private void updateGameTime()
        {

            int period;
            int timeInPeriod;
            if (!GameClockExists)
            {
                if (LocalGameFile.Game.CurrentGameTime != null && LocalGameFile.Game.Periods != null && LocalGameFile.Game.Periods.Count > 0)
                {
                    period = LocalGameFile.Game.Periods.OrderByDescending(x => x.Number).First().Number;
                    var totalTimeInPeriod = LocalGameFile.Game.CurrentGameTime.TotalTime;
                    timeInPeriod = _Container.Resolve<Converters>().TotalTimeToTimeInPeriod(totalTimeInPeriod, period);
                }
                else
                {
                    period = 1;
                    timeInPeriod = 0;
                }
            }
            else
            {
                timeInPeriod = GameTimeService.TimeInPeriod;
                period = GameTimeService.CurrentPeriod;
            }

            // Stored so CurrentTimeDisplay can format the last published value without recomputing
            // it.
            CurrentTimeInPeriod = timeInPeriod;

            FireEvent(new GameTimeChangedEvent()
            {
                PeriodNumber = period,
                TimeInPeriod = timeInPeriod
            });
        }


        #endregion

        #region Common Properties

        public IList<GameLogUserDisplay> LoggedUsers
        {
            // Builds a fresh list on every read.
            get { return LocalGameFile.GetEditedUsers().Select(x => x.Translate()).ToList(); }
        }

        public Int32 GameId
        {
            get { return LocalGameFile.Game.Id; }
        }

        public Int32 GameNumber
        {
            get { return LocalGameFile.Game.Information.GameNumber; }
        }

        public DateTime GameDateTime
        {
            get { return LocalGameFile.Game.Information.GameDateTime; }
        }

        public global::RENTELIO.Selderex.Client.Common.CommonTypes.Tournament Tournament { get; private set; }

        public global::RENTELIO.Selderex.Client.Common.CommonTypes.Group Group { get; private set; }

        public IdName Season { get; private set; }

        public global::RENTELIO.Selderex.Client.Common.CommonTypes.Venue Venue { get; private set; }

        public string Standing
        {
            get { return LocalGameFile.Game.Statistics.ResultDisplay; }
        }

        public TeamShotsStatisticsDTO TeamStatistics
        {
            get
            {

                // Refreshes statuses without firing an event. A client that failed a previous call
                // but is still listed as connected returns to Remote here, so it is tried again on
                // this read.
                updateClientConnections(false);
                // Each tuple holds one team's shots-on-goal display and the opponent's saves
                // display, and the pair is shown on that team's row. These local-file values are
                // used whenever no remote call succeeds.
                var localStats = new Tuple<string, string>(LocalGameFile.Game.Statistics.HomeStat.SOGFullDisplay, LocalGameFile.Game.Statistics.GuestStat.SavesFullDisplay);
                var away = new Tuple<string, string>(LocalGameFile.Game.Statistics.GuestStat.SOGFullDisplay, LocalGameFile.Game.Statistics.HomeStat.SavesFullDisplay);

                if (_ShotsHomeStatus == ConnectionEnums.ConnectionStatus.Remote)
                {
                    var callHomeShot = CallShotsHome(g => new Tuple<string, string>(g.Statistics.HomeStat.SOGFullDisplay, g.Statistics.GuestStat.SavesFullDisplay));
                    if (callHomeShot.HasError)
                    {
                        // A failed remote call marks the client NotConnected and keeps the
                        // local-file figures for this read.
                        _ShotsHomeStatus = ConnectionEnums.ConnectionStatus.NotConnected;
                    }
                    else
                    {
                        localStats = callHomeShot.Value;
                    }
                }

                if (_ShotsGuestStatus == ConnectionEnums.ConnectionStatus.Remote)
                {
                    var callGuestShot = CallShotsGuest(g => new Tuple<string, string>(g.Statistics.GuestStat.SOGFullDisplay, g.Statistics.HomeStat.SavesFullDisplay));
                    if (callGuestShot.HasError)
                    {
                        _ShotsGuestStatus = ConnectionEnums.ConnectionStatus.NotConnected;
                    }
                    else
                    {
                        away = callGuestShot.Value;
                    }
                }

                // The light clients are checked after the full clients, so when both are Remote
                // and both calls succeed, the light figures overwrite the full ones.
                if (_ShotsHomeLightStatus == ConnectionEnums.ConnectionStatus.Remote)
                {
                    var callHome = CallShotsLightHome(g => new Tuple<string, string>(g.Statistics.HomeStat.SOGFullDisplay, g.Statistics.GuestStat.SavesFullDisplay));
                    if (callHome.HasError)
                    {
                        _ShotsHomeLightStatus = ConnectionEnums.ConnectionStatus.NotConnected;
                    }
                    else
                    {
                        localStats = callHome.Value;
                    }
                }

                if (_ShotsGuestLightStatus == ConnectionEnums.ConnectionStatus.Remote)
                {
                    var callGuest = CallShotsLightGuest(g => new Tuple<string, string>(g.Statistics.GuestStat.SOGFullDisplay, g.Statistics.HomeStat.SavesFullDisplay));
                    if (callGuest.HasError)
                    {
                        _ShotsGuestLightStatus = ConnectionEnums.ConnectionStatus.NotConnected;
                    }
                    else
                    {
                        away = callGuest.Value;
                    }
                }


                var teamStatistics = new TeamShotsStatisticsDTO(ConnectionEnums.ConnectionStatus.Remote);

                teamStatistics.HomeStats.TeamName = LocalGameFile.Game.HomeTeam.Name;
                // Shows the full client's status when it is Remote, and otherwise the light
                // client's status, which may be null.
                teamStatistics.HomeStats.ConnectionStatusShots = _ShotsHomeStatus == ConnectionEnums.ConnectionStatus.Remote ? _ShotsHomeStatus : _ShotsHomeLightStatus;
                teamStatistics.HomeStats.SOGDisplay = String.Format("Shots: {0}", localStats.Item1);
                teamStatistics.HomeStats.SavesDisplay = String.Format("Saves: {0}", localStats.Item2);
                teamStatistics.HomeStats.PIMDisplay = String.Format("PIM: {0}", LocalGameFile.Game.Statistics.HomeStat.PIMFullDisplay);

                teamStatistics.GuestStats.TeamName = LocalGameFile.Game.GuestTeam.Name;
                teamStatistics.GuestStats.ConnectionStatusShots = _ShotsGuestStatus == ConnectionEnums.ConnectionStatus.Remote ? _ShotsGuestStatus : _ShotsGuestLightStatus;
                teamStatistics.GuestStats.SOGDisplay = String.Format("Shots: {0}", away.Item1);
                teamStatistics.GuestStats.SavesDisplay = String.Format("Saves: {0}", away.Item2);
                teamStatistics.GuestStats.PIMDisplay = String.Format("PIM: {0}", LocalGameFile.Game.Statistics.GuestStat.PIMFullDisplay);

                return teamStatistics;
            }
        }

        public string PeriodStandingDisplay
        {
            get { return LocalGameFile.Game.Statistics.PeriodResultDisplay; }
        }

        public int CurrentTimeInPeriod { get; private set; }

        public string CurrentTimeDisplay
        {
            get
            {
                // Shows elapsed time when counting up, when the clock is stopped or when there is
                // no clock, and remaining time otherwise. For example, with a period length of
                // 1200 and CurrentTimeInPeriod of 300, elapsed time shows "05:00" and remaining
                // time shows "15:00".
                if (GameTimeService.CountingUpwards || !GameTimeService.IsRunning || !GameTimeService.GameClockExists)
                {
                    var time = new TimeSpan(0, 0, CurrentTimeInPeriod);
                    return String.Format("{0:00}:{1:00}", time.Minutes, time.Seconds);
                }
                else
                {
                    var time = new TimeSpan(0, 0, GameTimeService.PeriodLength - CurrentTimeInPeriod);
                    return String.Format("{0:00}:{1:00}", time.Minutes, time.Seconds);
                }
            }
        }

        public Boolean GameClockExists
        {
            get { return GameTimeService.GameClockExists; }
        }

        public Boolean TimeOnIceAllowed
        {
            get { return LocalGameFile.Game.Setup.TimeOnIce.Allow; }
        }

        public Boolean HasAutomaticToI
        {
            get { return LocalGameFile.Game.Setup.TimeOnIce.Auto; }
        }

        public GameEnums.GameStatus? CurrentGameStatus
        {
            get { return LocalGameFile.Game.Status; }
        }

        public string CurrentGameStatusDisplay
        {
            get
            {
                var status = LocalGameFile.Game.Status;
                // Official is shown by its description alone, and every other status is prefixed
                // with "Game ".
                return status == GameEnums.GameStatus.Official ? status.ToEnumDescription() : String.Format("Game {0}", status.ToEnumDescription());
            }
        }

        public List<GamePeriodParameter> GamePeriodParameters
        {
            get
            {
                if (_GamePeriodParameters == null)
                {
                    // The first read calls the server, and every later read returns the cached
                    // list.
                    _GamePeriodParameters = ServerFunctions.GetGamePeriodParamaters().Select(x => x.Translate()).ToList();
                }
                return _GamePeriodParameters;
            }
        }

        public GamePeriodParameter GamePeriodParameter
        {
            // Returns null when no parameter matches the selected id, including when that id is
            // null. SingleOrDefault throws if two parameters share the id.
            get { return GamePeriodParameters.SingleOrDefault(x => x.Id == SelectedGamePeriodParameterId); }
        }

        public int? SelectedGamePeriodParameterId
        {
            get
            {
                var periods = LocalGameFile.Game.Setup.Periods;
                var selectedId = periods.Id;
                // With no stored id, the first parameter is chosen whose regular count and length,
                // overtime count and length, and shootout count all equal the current setup. The
                // overtime type is not compared. The result is null if none match.
                if (selectedId == null)
                {
                    selectedId = GamePeriodParameters
                        .FirstOrDefault(x => x.RegularPeriodLength == periods.Regular.Length &&
                                             x.RegularPeriods == periods.Regular.Count &&
                                             x.OvertimeCount == periods.OT.Count &&
                                             x.OvertimeLength == periods.OT.Length &&
                                             x.GWSCount == periods.GWS.Count)
                        ?.Id;
                }
                return selectedId;
            }
        }

        public void UpdatePeriodSettings(GamePeriodParameter newPeriod)
        {
            var setup = LocalGameFile.Game.Setup.Periods;
            var illegalPeriods = LocalGameFile.Game.Periods;
            // The highest-numbered period counts as the current one. It is null when no period
            // exists yet, and then every check below is skipped and the setup is written directly.
            var currentPeriod = LocalGameFile.Game.Periods.OrderByDescending(x => x.Number).FirstOrDefault();
            // Derives an overtime type code from the current setup, 3 for unlimited, 1 for no
            // overtime and 2 otherwise, so it can be compared with the new parameter's
            // OvertimeTypeId.
            var newOvertimeType = setup.OT.Unlimited ? 3 : setup.OT.Count == 0 ? 1 : 2;

            var regularDiff = setup.Regular.Count != newPeriod.RegularPeriods || setup.Regular.Length != newPeriod.RegularPeriodLength;
            var overtimeDiff = setup.OT.Count != newPeriod.OvertimeCount || setup.OT.Length != newPeriod.OvertimeLength || newOvertimeType != newPeriod.OvertimeTypeId;
            var gwsDiff = setup.GWS.Count != newPeriod.GWSCount;

            if (regularDiff && currentPeriod != null)
            {
                // Relies on the PeriodType enum order, so any type after Regular fails here. For
                // example, reducing regular periods from 3 to 2 while period 3 is current throws
                // with the list "3".
                if (currentPeriod.Type > GameEnums.PeriodType.Regular || currentPeriod.Number > newPeriod.RegularPeriods)
                {
                    var outOfRangePeriods = string.Join(",", illegalPeriods.Where(x => x.Number > newPeriod.RegularPeriods).Select(x => x.Number));
                    throw new MessageException("You need to rollback all events and the periods " + outOfRangePeriods);

                }
                else if (currentPeriod.ActualLength != newPeriod.RegularPeriodLength)
                {
                    // When only the length changes, events in the current period recorded later
                    // than the new length block the change. Otherwise, only the current period's
                    // stored length is rewritten, and its other values are kept.
                    var outOfRangeEvent = LocalGameFile.Game.DisplayList.Where(x => x.PeriodNumber == currentPeriod.Number && x.TimeInPeriod > newPeriod.RegularPeriodLength).Any();
                    if (outOfRangeEvent)
                    {
                        throw new MessageException("You need to remove all events after " + newPeriod.RegularPeriodLength.ToRENTELIOGameTimeFormat());
                    }

                    LocalGameFileWriter.WritePeriodEvent(currentPeriod.Number, currentPeriod.Type, currentPeriod.Status, newPeriod.RegularPeriodLength, currentPeriod.Starttime, currentPeriod.Endtime);
                }
            }

            if (overtimeDiff && currentPeriod != null)
            {
                // Fails when the current period is of a type after OT, or its number exceeds the
                // new regular plus overtime count. For example, with 3 regular periods and 1
                // overtime, current period 5 throws with the list "5".
                if (currentPeriod.Type > GameEnums.PeriodType.OT || currentPeriod.Number > (newPeriod.RegularPeriods + newPeriod.OvertimeCount))
                {

                    var outOfRangePeriods = string.Join(",", illegalPeriods.Where(x => x.Number > (newPeriod.RegularPeriods + newPeriod.OvertimeCount)).Select(x => x.Number));
                    throw new MessageException("You need to rollback all events and the periods " + outOfRangePeriods);

                }
                else if (currentPeriod.Type == GameEnums.PeriodType.OT && currentPeriod.ActualLength != newPeriod.OvertimeLength)
                {
                    var outOfRangeEvent = LocalGameFile.Game.DisplayList.Where(x => x.PeriodNumber == currentPeriod.Number && x.TimeInPeriod > newPeriod.OvertimeLength).Any();
                    if (outOfRangeEvent)
                    {
                        throw new MessageException("You need to remove all events after " + newPeriod.OvertimeLength.ToRENTELIOGameTimeFormat());
                    }

                    LocalGameFileWriter.WritePeriodEvent(currentPeriod.Number, currentPeriod.Type, currentPeriod.Status, newPeriod.OvertimeLength, currentPeriod.Starttime, currentPeriod.Endtime);
                }
            }

            // Removing the shootout is blocked only when the current period is a shootout that
            // already has events. Other shootout count changes pass.
            if (gwsDiff && currentPeriod?.Type == GameEnums.PeriodType.GWS && newPeriod.GWSCount == 0 && LocalGameFile.Game.Helper.Event.PeriodHasEvents(currentPeriod.Number))
            {
                throw new MessageException($"You need to remove all events and penalties in period {currentPeriod.Number}");
            }
            // Reached only when none of the checks above has thrown, and it stores the new
            // parameter as the period setup.
            LocalGameFileWriter.WritePeriodSetupChange(newPeriod);
        }

        private void validateRegularDiff(GamePeriodParameter gpp)
        {
            // Takes the highest-numbered regular period and throws when it exceeds the new regular
            // period count.
            var currentPeriodNumber = LocalGameFile.Game.Periods.Where(x => x.Type == GameEnums.PeriodType.Regular).OrderByDescending(x => x.Number).FirstOrDefault().Number;
            if (currentPeriodNumber > gpp.RegularPeriods)
            {
                throw new MessageException($"Periodnumber {gpp.RegularPeriods} needs to be current period. Remove all events and change period backwards");
            }

        }

        #endregion

        #region IDisposable

        /// <summary>
        /// Releases the four subscriptions made in subscribe, so the handlers stop running after
        /// disposal.
        /// </summary>
        public void Dispose()
        {
            _EventAggregator.GetEvent<InfoClientEventConnectedClients>().Unsubscribe(_connectedToken);
            _EventAggregator.GetEvent<InfoClientEventFilesChanged>().Unsubscribe(_filesChangedToken);
            _EventAggregator.GetEvent<GameEventsChangedEvent>().Unsubscribe(_gameEventToken);
            _EventAggregator.GetEvent<ClockUpdateEvent>().Unsubscribe(_clockUpdateEvent);
        }

        #endregion

    }
}
