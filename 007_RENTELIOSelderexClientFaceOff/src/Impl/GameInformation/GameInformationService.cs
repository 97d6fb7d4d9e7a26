/*
 * Supplies game information to the face-off client. Tournament, group and venue are copied once
 * from the local game file; scores, statistics, status and clock text are read from the game and
 * shot clients on each property read. performInit must run before Tournament, Group and Venue hold
 * values, and it wires the event handlers. Connection and file-change events recompute the three
 * connection-status fields and raise GameInformationChangedEvent only when one of them changed,
 * while every clock update raises it. Those status fields are shared by updateClientConnections
 * and by CallClient in TeamStatistics, and both move them between Remote and Error.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Server.Types.ClientService.Game;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Statistics;
using static RENTELIO.Types.Enums.ConnectionEnums;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.FaceOff.Impl.GameInformation
{
    public class GameInformationService : FaceOffImplementationBase, IGameInformationService
    {
        #region Fields

        /// <summary>
        /// Passed by ref to setConnectionStatus and CallClient, so either path can change it;
        /// TeamStatistics copies the current values into its DTO.
        /// </summary>
        private ConnectionStatus _GameConnection;
        private ConnectionStatus _ShotsHomeConnection;
        private ConnectionStatus _ShotsGuestConnection;
        private List<GamePeriodParameter> _GamePeriodParameters;

        #endregion

        #region Construction

        public GameInformationService() { }

        /// <summary>
        /// Snapshots the tournament, group and venue into new objects, so later edits to the local
        /// file's information do not show through these properties.
        /// </summary>
        public override void performInit()
        {
            Tournament = new Tournament
            {
                Name = LocalGameFile.Game.Information.Tournament.Name,
                Id = LocalGameFile.Game.Information.Tournament.Id
            };

            Group = new Group
            {
                Name = LocalGameFile.Game.Information.Group.Name,
                Number = LocalGameFile.Game.Information.Group.Number,
                Id = LocalGameFile.Game.Information.Group.Id
            };

            Venue = new Venue
            {
                Name = LocalGameFile.Game.Information.Venue.Name,
                Number = LocalGameFile.Game.Information.Venue.Number
            };

            // if something is connected or disconnect we have to update all connectionstatus, in order to inform our UIs about changes
            _EventSubscriptionsService.Subscribe<InfoClientEventConnectedClients>(x =>
            {
                handleInfoClientsConnected(x);
            });
            _EventSubscriptionsService.Subscribe<InfoClientEventFilesChanged>(x => { handleInfoClientGameFiles(x); });

            _EventSubscriptionsService.Subscribe<ClockUpdateEvent>(handleClockUpdate);
        }

        /// <summary>
        /// Raised with a null payload, unlike updateClientConnections, which passes a new instance;
        /// handlers must not rely on the event object here.
        /// </summary>
        private void handleClockUpdate(ClockUpdateEvent ev)
        {

            FireEvent<GameInformationChangedEvent>(null);

        }

        #endregion

        #region Functions

        /// <summary>
        /// Returns true only when the status changed. For example, a connected client at Error
        /// becomes Remote, and a missing client at Remote becomes Error. A missing client that is
        /// not at Remote keeps its status and returns false, so a client never seen connected keeps
        /// whatever status it had.
        /// </summary>
        private static bool setConnectionStatus(IEnumerable<Base.Enums.ClientEnums.Type> clientEnums, Base.Enums.ClientEnums.Type ctype,
            ref ConnectionStatus connectionstatus)
        {
            bool isconnected = clientEnums.Contains(ctype);

            if (isconnected && connectionstatus != ConnectionStatus.Remote)
            {
                connectionstatus = ConnectionStatus.Remote;
                return true;
            }
            if (!isconnected && connectionstatus == ConnectionStatus.Remote)
            {
                connectionstatus = ConnectionStatus.Error;
                return true;
            }

            return false;
        }

        private bool updateClientConnections(bool fireevent = true)
        {
            bool hasupdate = false;
            // When there is no info client or it reports no list, no status changes and the method
            // returns false.
            IList<Base.Enums.ClientEnums.Type> currentclientenums = _InfoClient?.ConnectedClients;
            if (currentclientenums != null)
            {
                // The non-short-circuit | makes all three setConnectionStatus calls run; with ||
                // the later statuses would stop updating once an earlier one had changed.
                hasupdate |= //
                    setConnectionStatus(currentclientenums, Base.Enums.ClientEnums.Type.Game, ref _GameConnection) |
                    setConnectionStatus(currentclientenums, Base.Enums.ClientEnums.Type.ShotsHome, ref _ShotsHomeConnection) |
                    setConnectionStatus(currentclientenums, Base.Enums.ClientEnums.Type.ShotsGuest, ref _ShotsGuestConnection);

                if (hasupdate && fireevent)
                {
                    FireEvent<GameInformationChangedEvent>(new GameInformationChangedEvent());
                    // True only when an event was raised; both handlers in this class ignore the
                    // result.
                    return true;
                }
            }
            return false;
        }

        private void handleInfoClientsConnected(InfoClientEventConnectedClients ev)
        {
            updateClientConnections();
        }

        private void handleInfoClientGameFiles(InfoClientEventFilesChanged ev)
        {
            updateClientConnections();
        }

        /// <summary>
        /// On failure a Remote status drops to Error and any other status is kept. On success the
        /// status becomes Remote and the value is returned. After a failure the result is
        /// default(TResult), null for reference types, which TeamStatistics relies on through its
        /// ?. chains.
        /// </summary>
        public TResult CallClient<TResult>(Func<ExecutionResult<TResult>> getfunc, ref ConnectionStatus connectionstatus)
        {
            var data = getfunc();
            if (data.HasError)
            {
                connectionstatus = connectionstatus == ConnectionStatus.Remote ? ConnectionStatus.Error : connectionstatus;
            }
            else
            {
                connectionstatus = ConnectionStatus.Remote;
                return data.Value;
            }
            return default(TResult);
        }

        #endregion

        #region Methods

        private string HomeGoals
        {
            get
            {
                // Tries the home shots client first and falls back to the game client's
                // statistics, giving "??" only when both calls report an error.
                var goals = CallShotsHome(g => g.Statistics.HomeStat.GoalFor);
                if (goals.HasError)
                {
                    var goalfor = CallGame(g => g.Statistics.HomeStat.GoalFor);
                    return goalfor.HasError ? "??" : goalfor.Value.ToString();
                }
                return goals.Value.ToString();


            }
        }

        /// <summary>
        /// Same order as HomeGoals: the guest shots client, then the game client, then "??".
        /// </summary>
        private string GuestGoals { get { var goals = CallShotsGuest(g => g.Statistics.GuestStat.GoalFor);
                if (goals.HasError)
                {
                    var goalfor = CallGame(g => g.Statistics.GuestStat.GoalFor);
                    return goalfor.HasError ? "??" : goalfor.Value.ToString();
                }
                return goals.Value.ToString(); } }

        public int GameId
        {
            get
            {
               return LocalGameFile.Game.Id;
            }
        }
        public int GameNumber { get { return LocalGameFile.Game.Information.GameNumber; } }
        public DateTime GameDateTime { get { return LocalGameFile.Game.Information.GameDateTime; } }
        public Tournament Tournament { get; private set; }
        public Group Group { get; private set; }
        public Venue Venue { get; private set; }

        /// <summary>
        /// Null, not an exception, when the game client call reports an error.
        /// </summary>
        public Base.Enums.GameEnums.GameStatus? CurrentGameStatus { get { var status = CallGame(g => g.Status); return status.HasError ? (Base.Enums.GameEnums.GameStatus?)null : status.Value; } }
        public List<GamePeriodParameter> GamePeriodParameters { get
            {
                // Fetched from the server on the first read only, then cached for the lifetime of
                // this service, so later server changes are not seen.
                if (_GamePeriodParameters == null)
                {
                    _GamePeriodParameters = ServerFunctions.GetGamePeriodParamaters().Select(x=>x.Translate()).ToList();
                }
                return _GamePeriodParameters;

            }
        }
        public GamePeriodParameter GamePeriodParameter { get
            {
                // Null when no parameter's Id matches; SingleOrDefault throws if more than one
                // does.
                return GamePeriodParameters.SingleOrDefault(x=>x.Id == SelectedGamePeriodParameterId);
            }
        }
        public int? SelectedGamePeriodParameterId { get {
                var periodsetup = LocalGameFile.Game.Setup.Periods;
                // An explicit Id in the game's period setup wins; without one, the first parameter
                // that matches all five values is used: regular length and count, overtime count
                // and length, and GWS count.
                if (periodsetup.Id.HasValue)
                {
                    return periodsetup.Id;
                }

                // Null when no parameter matches every value.
                return GamePeriodParameters.FirstOrDefault(x =>
                    x.RegularPeriodLength == periodsetup.Regular.Length && x.RegularPeriods == periodsetup.Regular.Count &&
                    x.OvertimeCount == periodsetup.OT.Count && x.OvertimeLength == periodsetup.OT.Length &&
                    x.GWSCount == periodsetup.GWS.Count)?.Id;
            }

        }
        public string CurrentGameStatusDisplay
        {
            get
            {
                // Empty string when the info client or its game file is absent.
                var info = _InfoClient?.GameFile;
                return info != null ? info.Game.StatusDisplay : string.Empty;
            }
        }
        /// <summary>
        /// Each side resolves on its own, so the result can be, for example, "3 - ??" when only the
        /// guest goals are unavailable.
        /// </summary>
        public string Standing { get { return $"{HomeGoals} - {GuestGoals}"; } }
        public string PeriodStandingDisplay
        {
            get
            {
                var res = CallGame(g => g.Statistics.PeriodResultDisplay);
                return res.HasError ? "??" : res.Value;
            }
        }
        public TeamShotsStatisticsDTO TeamStatistics
        {
            get
            {
                // Each call updates its own status field before the DTO is built, so the statuses
                // placed in it reflect this read.
                var gameStats = CallClient(() => CallGame(x => x.Statistics), ref _GameConnection);
                var shotsHome = CallClient(() => CallShotsHome(x => x.Statistics), ref _ShotsHomeConnection);
                var shotsGuest = CallClient(() => CallShotsGuest(x => x.Statistics), ref _ShotsGuestConnection);
                return new TeamShotsStatisticsDTO(_GameConnection)
                {
                    HomeStats =
                    {
                        TeamName = LocalGameFile.Game.HomeTeam.Name,
                        ConnectionStatusShots = _ShotsHomeConnection,
                        SOGDisplay = $"Shots: {shotsHome?.HomeStat.SOGFullDisplay ?? gameStats?.HomeStat.SOGFullDisplay ?? string.Empty}",
                        SavesDisplay = $"Saves: {shotsHome?.GuestStat.SavesFullDisplay ?? gameStats?.GuestStat.SavesFullDisplay ?? string.Empty}",
                        PIMDisplay = $"PIM: {gameStats?.HomeStat.PIMFullDisplay ?? string.Empty}"
                    },
                    GuestStats =
                    {
                        TeamName = LocalGameFile.Game.GuestTeam.Name,
                        ConnectionStatusShots = _ShotsGuestConnection,
                        SOGDisplay = $"Shots: {shotsGuest?.GuestStat.SOGFullDisplay ?? gameStats?.GuestStat.SOGFullDisplay ?? string.Empty}",
                        SavesDisplay = $"Saves: {shotsGuest?.HomeStat.SavesFullDisplay ?? gameStats?.HomeStat.SavesFullDisplay ?? string.Empty}",
                        PIMDisplay = $"PIM: {gameStats?.GuestStat.PIMFullDisplay ?? string.Empty}"
                    }
                };
            }
        }

        public int CurrentTimeInPeriod
        {
            get
            {
                return _GameTimeService.TimeInPeriod;
            }
        }

        public string CurrentTimeDisplay
        {
            get
            {
                TimeSpan timeinperiod;
                // When the clock counts up or is stopped, the elapsed seconds are shown. When it
                // runs downward, the remaining time is shown: with PeriodLength 1200 and
                // TimeInPeriod 300, 900 seconds gives "15:00".
                if (_GameTimeService.CountingUpwards || !_GameTimeService.IsRunning)
                {
                    timeinperiod = new TimeSpan(0, 0, CurrentTimeInPeriod);
                    return $"{timeinperiod.Minutes:00}:{timeinperiod.Seconds:00}";
                }
                timeinperiod = new TimeSpan(0, 0, _GameTimeService.PeriodLength - CurrentTimeInPeriod);
                return $"{timeinperiod.Minutes:00}:{timeinperiod.Seconds:00}";
            }
        }

        public bool GameClockExists { get { return true; } }

        public IList<GameLogUserDisplay> LoggedUsers
        {
            get
            {
                // Builds a new translated list on every read, so callers get a fresh copy rather
                // than a shared one.
                return LocalGameFile.GetEditedUsers().Select(x => x.Translate()).ToList();
            }
        }

        /// <summary>
        /// The period setup is owned by the game client; the face-off file follows it and does not
        /// change it here.
        /// </summary>
        public void UpdatePeriodSettings(GamePeriodParameter selectedPeriod)
        {
        }

        /// <summary>
        /// Read straight from the local file's setup each time, so changes in that file show up at
        /// once.
        /// </summary>
        public bool TimeOnIceAllowed { get { return LocalGameFile.Game.Setup.TimeOnIce.Allow; } }
        public bool HasAutomaticToI { get { return LocalGameFile.Game.Setup.TimeOnIce.Auto; } }

        #endregion
    }
}
