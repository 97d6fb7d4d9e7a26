/*
 * Gathers the game information shown to the user. Tournament, group and venue are copied once from
 * the local game file when the service starts. Goals and statistics are fetched from the game
 * client and from the two shots clients, with a fallback when a call fails. Three
 * connection-status fields track those clients: client-list and file-change events update them and
 * raise GameInformationChangedEvent, and clock updates refresh the cached time and raise
 * GameTimeChangedEvent. Period parameters come from the server on first use and are then cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Prism.Events;

using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Statistics.SingleGame.Game;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.ToI.Impl.GameInfo
{
    class GameInformationService : ClientBase, RENTELIO.Selderex.Client.Common.Contracts.IGameInformationService
    {
        /// <summary>
        /// These three statuses change only through setConnectionStatus and CallClient, which take
        /// them by ref, and TeamStatistics reads them to report each client's state.
        /// </summary>
        private ConnectionEnums.ConnectionStatus _GameConnection;
        private ConnectionEnums.ConnectionStatus _ShotsHomeConnection;
        private ConnectionEnums.ConnectionStatus _ShotsGuestConnection;
        /// <summary>
        /// Null until GamePeriodParameters is first read; after that it holds the server list for
        /// the rest of the service's life.
        /// </summary>
        private List<GamePeriodParameter> _GamePeriodParameters;

        public GameInformationService()
        {
        }

        protected override void PerformInit()
        {
            // These three objects are built only here, and their setters are private, so later
            // changes to the file's information are not seen through these properties.
            Tournament = new Tournament
            {
                Name = LocalGameFile.Game.Information.Tournament.Name,
                Id = LocalGameFile.Game.Information.Tournament.Id,
            };
            Group = new Group
            {
                Name = LocalGameFile.Game.Information.Group.Name,
                Number = LocalGameFile.Game.Information.Group.Number,
                Id = LocalGameFile.Game.Information.Group.Id,
            };
            Venue = new Venue
            {
                Name = LocalGameFile.Game.Information.Venue.Name,
                Number = LocalGameFile.Game.Information.Venue.Number,
            };


            EventSubscriptionsService.Subscribe<InfoClientEventConnectedClients>(x => handleInfoClientsConnected(x));
            EventSubscriptionsService.Subscribe<InfoClientEventFilesChanged>(x => handleInfoClientGameFiles(x));

            // The clock handler stores the time instead of reading it on every display, so
            // CurrentTimeDisplay shows the time from the last clock update.
            EventSubscriptionsService.Subscribe<ClockUpdateEvent>(HandleEvent);
        }

        private void HandleEvent(ClockUpdateEvent ev)
        {
            CurrentTimeInPeriod = GameTimeService.TimeInPeriod;
            FireEvent<GameTimeChangedEvent>(null);
        }


        /// <summary>
        /// Returns true only when the status changes. A listed client that is not Remote becomes
        /// Remote, and an unlisted client that is Remote becomes NotConnected. Any other status of
        /// an unlisted client is left as it is, so for example a NotConnected game client that
        /// stays unlisted returns false.
        /// </summary>
        private static bool setConnectionStatus(
            IEnumerable<ClientEnums.Type> clientEnums, 
            ClientEnums.Type ctype, 
            ref ConnectionEnums.ConnectionStatus connectionstatus)
        {
            bool includes = clientEnums.Contains(ctype);
            if (includes && connectionstatus != ConnectionEnums.ConnectionStatus.Remote)
            {
                connectionstatus = ConnectionEnums.ConnectionStatus.Remote;
                return true;
            }
            else if (!includes && connectionstatus == ConnectionEnums.ConnectionStatus.Remote)
            {
                connectionstatus = ConnectionEnums.ConnectionStatus.NotConnected;
                return true;
            }
            return false;
        }
        private bool updateClientConnections(bool fireevent = true)
        {
            bool change = false;
            var clientEnums = _InfoClient?.ConnectedClients;
            // The single | does not short-circuit, so all three statuses are updated even after
            // the first change is found. With no client list nothing is touched. With fireevent
            // false the fields still change, but no event is raised and the method returns false.
            if (clientEnums != null &&
                (change 
                    | setConnectionStatus(clientEnums, ClientEnums.Type.Game, ref _GameConnection) 
                    | setConnectionStatus(clientEnums, ClientEnums.Type.ShotsHome, ref _ShotsHomeConnection)
                    | setConnectionStatus(clientEnums, ClientEnums.Type.ShotsGuest, ref _ShotsGuestConnection))
                    && fireevent)
            {
                FireEvent<GameInformationChangedEvent>(new GameInformationChangedEvent());
                return true;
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
        /// On failure a Remote status drops to NotConnected, any other status is kept, and
        /// default(T) is returned, which TeamStatistics treats as no data. Any success marks the
        /// client Remote.
        /// </summary>
        public T CallClient<T>(Func<ExecutionResult<T>> getfunc, ref ConnectionEnums.ConnectionStatus connectionstatus)
        {
            var clres = getfunc();
            if (clres.HasError)
                connectionstatus = 
                    connectionstatus == ConnectionEnums.ConnectionStatus.Remote
                        ? ConnectionEnums.ConnectionStatus.NotConnected 
                        : connectionstatus;
            else
            {
                connectionstatus = ConnectionEnums.ConnectionStatus.Remote;
                return clres.Value;
            }
            return default(T);
        }


        public int GameId => LocalGameFile.Game.Id;
        public int GameNumber => LocalGameFile.Game.Information.GameNumber;
        public DateTime GameDateTime => LocalGameFile.Game.Information.GameDateTime;

        public Tournament Tournament { get; private set; }
        public Group Group { get; private set; }
        public Venue Venue { get; private set; }

        public GameEnums.GameStatus? CurrentGameStatus
        {
            get
            {
                // Null stands for a failed call to the game client, so the caller cannot tell it
                // apart from having no status.
                var gl = CallGame(g => g.Status);
                if (gl.HasError)
                    return null;
                else
                    return gl.Value;
            }
        }
        public string CurrentGameStatusDisplay
        {
            get
            {
                // Read from the info client's game file rather than the local one, and an empty
                // string when that file is absent.
                GameFile gf = _InfoClient.GameFile;
                if (gf != null)
                {
                    return gf.Game.StatusDisplay;
                }
                return string.Empty;
            }
        }



        private string HomeGoals
        {
            get
            {
                // The home shots client is asked first, then the game client, and "??" is used
                // only when both fail. If both calls for the guest also fail, Standing reads like
                // "3 - ??".
                var ledger = CallShotsHome(g => g.Statistics.HomeStat.GoalFor);
                if (ledger.HasError)
                {
                    var gl = CallGame(g => g.Statistics.HomeStat.GoalFor);
                    if (gl.HasError)
                        return "??";
                    else
                        return gl.Value.ToString();
                }
                else
                    return ledger.Value.ToString();
            }
        }
        private string GuestGoals
        {
            get
            {
                // Mirrors HomeGoals: the guest shots client first, then the game client, then
                // "??".
                var ledger = CallShotsGuest(g => g.Statistics.GuestStat.GoalFor);
                if (ledger.HasError)
                {
                    var gl = CallGame(g => g.Statistics.GuestStat.GoalFor);
                    if (gl.HasError)
                        return "??";
                    else
                        return gl.Value.ToString();
                }
                else
                    return ledger.Value.ToString();
            }
        }
        public string Standing => $"{HomeGoals} - {GuestGoals}";

        public string PeriodStandingDisplay
        {
            get
            {
                var gpsd = CallGame(g => g.Statistics.PeriodResultDisplay);
                if (gpsd.HasError)
                    return "??";
                else
                    return gpsd.Value;
            }
        }



        public TeamShotsStatisticsDTO TeamStatistics
        {
            get
            {
                // Each call updates its own connection field before the DTO is built, so the
                // statuses copied into it come from these same calls.
                var clientres = CallClient(() => CallGame(x => x.Statistics), ref _GameConnection);
                var ledgerhres = CallClient(() => CallShotsHome(x => x.Statistics), ref _ShotsHomeConnection);

                var ledgergres = CallClient(() => CallShotsGuest(x => x.Statistics), ref _ShotsGuestConnection);

                // Shots and saves prefer the team's own shots client and fall back to the game
                // client, while PIM comes only from the game client. A home saves line is read
                // from the source's GuestStat, and a guest saves line from its HomeStat.
                var dto = new TeamShotsStatisticsDTO(_GameConnection)
                {
                    HomeStats =
                    {
                        TeamName = LocalGameFile.Game.HomeTeam.Name,
                        ConnectionStatusShots = _ShotsHomeConnection,

                        SOGDisplay = $"Shots: {(ledgerhres != null ? ledgerhres.HomeStat.SOGFullDisplay : (clientres != null ? clientres.HomeStat.SOGFullDisplay : string.Empty))}",
                        SavesDisplay = $"Saves: {(ledgerhres != null ? ledgerhres.GuestStat.SavesFullDisplay : (clientres != null ? clientres.GuestStat.SavesFullDisplay : string.Empty))}",
                        PIMDisplay = $"PIM: {(clientres != null ? clientres.HomeStat.PIMFullDisplay : string.Empty)}"
                    },
                    GuestStats =
                    {
                        TeamName = LocalGameFile.Game.GuestTeam.Name,
                        ConnectionStatusShots = _ShotsGuestConnection,

                        SOGDisplay = $"Shots: {(ledgergres != null ? ledgergres.GuestStat.SOGFullDisplay : (clientres != null ? clientres.GuestStat.SOGFullDisplay : string.Empty))}",
                        SavesDisplay = $"Saves: {(ledgergres != null ? ledgergres.HomeStat.SavesFullDisplay : (clientres != null ? clientres.HomeStat.SavesFullDisplay : string.Empty))}",
                        PIMDisplay = $"PIM: {(clientres != null ? clientres.GuestStat.PIMFullDisplay : string.Empty)}"
                    }
                };
                return dto;
            }
        }


        public int CurrentTimeInPeriod { get; private set; }
        public string CurrentTimeDisplay
        {
            get
            {
                // Elapsed time is shown when counting up or when stopped; remaining time is shown
                // only while a downward clock runs. Example: PeriodLength 1200 and
                // CurrentTimeInPeriod 450 give 750 seconds, shown as "12:30". Only the minutes
                // part of the TimeSpan is used, so 3700 seconds shows as "01:40".
                if (GameTimeService.CountingUpwards || !GameTimeService.IsRunning)
                {
                    var up = new TimeSpan(0, 0, CurrentTimeInPeriod);
                    return string.Format("{0:00}:{1:00}", up.Minutes, up.Seconds);
                }
                else
                {
                    var down = new TimeSpan(0, 0, GameTimeService.PeriodLength - CurrentTimeInPeriod);
                    return string.Format("{0:00}:{1:00}", down.Minutes, down.Seconds);
                }
            }
        }
        public bool GameClockExists => GameTimeService.GameClockExists;

        public IList<GameLogUserDisplay> LoggedUsers
        {
            get
            {
                var edited = LocalGameFile.GetEditedUsers();
                return edited.Select(x => x.Translate()).ToList();
            }
        }


        public List<GamePeriodParameter> GamePeriodParameters
        {
            get
            {
                // The server is asked only on the first read, and the list is reused afterwards
                // even if the server's data changes.
                if (_GamePeriodParameters == null)
                    _GamePeriodParameters = ServerFunctions.GetGamePeriodParamaters().Select(x => x.Translate()).ToList();
                return _GamePeriodParameters;
            }
        }
        /// <summary>
        /// Null when no id is selected or none matches, and SingleOrDefault throws if two
        /// parameters share the id.
        /// </summary>
        public GamePeriodParameter GamePeriodParameter => GamePeriodParameters.SingleOrDefault(x => x.Id == SelectedGamePeriodParameterId);
        public int? SelectedGamePeriodParameterId
        {
            get
            {
                // An Id stored in the setup wins. Without one, the first server parameter whose
                // regular length and count, overtime count and length, and GWS count all equal the
                // setup is taken, or null if none does. Reading this can therefore trigger the
                // server load.
                var setup = LocalGameFile.Game.Setup.Periods;
                if (setup.Id == null)
                {
                    var exists = GamePeriodParameters.FirstOrDefault(x =>
                                                                x.RegularPeriodLength == setup.Regular.Length &&
                                                                x.RegularPeriods == setup.Regular.Count &&
                                                                x.OvertimeCount == setup.OT.Count &&
                                                                x.OvertimeLength == setup.OT.Length &&
                                                                x.GWSCount == setup.GWS.Count);
                    return exists?.Id;
                }
                else
                    return setup.Id;
            }
        }

        /// <summary>
        /// The period setup is owned by the game client; the ToI file follows it and does not change it here.
        /// </summary>
        public void UpdatePeriodSettings(GamePeriodParameter selectedPeriod)
        {
        }

        /// <summary>
        /// Both flags are read straight from the local game file's setup on each access, with no
        /// caching.
        /// </summary>
        public bool TimeOnIceAllowed => LocalGameFile.Game.Setup.TimeOnIce.Allow;
        public bool HasAutomaticToI => LocalGameFile.Game.Setup.TimeOnIce.Auto;
    }
}
