/*
 * Periodically reports the current game clock to the server while this client is responsible for
 * game time. Three event subscriptions drive it. GameSelectedEvent sets the client type and
 * creates the send timer. InfoClientEventConnectedClients stores the connected client types that
 * decide responsibility. InfoClientEventFilesChanged starts or stops the timer. Each 15-second
 * tick builds a GameClockMessage from the game time service and sends it through the login
 * context's server connection unless shouldSendToServer rejects it. The game time service and
 * login context are resolved lazily through their factories on first use.
 */
using System;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Common.Events;
using Prism.Events;
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Types;
using System.Timers;

namespace RENTELIO.Selderex.Client.Common.Impl.GameInformation
{
    class SendGameTimeService : ISendGameTimeService, IDisposable
    {
        /// <summary>
        /// Send period in milliseconds.
        /// </summary>
        private const int SendInterval = 15000;
        private SubscriptionToken _gameSelectedToken;
        private SubscriptionToken _infoClientEventToken;
        private SubscriptionToken _infoClientGameFilesEventToken;

        private ClientEnums.Type? _ClientType;
        private Dictionary<ClientEnums.Type, int> _ClientPrioList;
        private IList<ClientEnums.Type> _ConnectedClients;
        private Timer _SendTimer;
        /// <summary>
        /// Last message sent. A message equal to it is not sent again.
        /// </summary>
        private GameClockMessage _LastMessage;
        private IClientConfiguration _ClientConfig;
        private Func<IGameTimeService> _GameTimeServiceFactory;
        private IGameTimeService _GameTimeService;
        private IEventAggregator _eventAggregator;
        private IInfoClient _InfoClient;
        private Func<ILoginContext> _LoginContextFunc;
        private ILoginContext _LoginContext;

        /// <summary>
        /// Resolved from the factory on first use and cached. GetClockMessage relies on this access
        /// having set the backing field.
        /// </summary>
        private IGameTimeService GameTimeService
        {
            get
            {
                if (_GameTimeService == null)
                {
                    _GameTimeService = _GameTimeServiceFactory.Invoke();
                }
                return _GameTimeService;
            }
        }
        private ILoginContext LoginContext
        {
            get
            {
                if (_LoginContext == null)
                {
                    _LoginContext = _LoginContextFunc.Invoke();
                }
                return _LoginContext;
            }
        }

        public SendGameTimeService(IEventAggregator ea, IClientConfiguration cc, IInfoClient ic, Func<IGameTimeService> gtsf, Func<ILoginContext> lcf)
        {
            _ClientConfig = cc;
            _GameTimeServiceFactory = gtsf;
            _InfoClient = ic;
            _LoginContextFunc = lcf;
            _eventAggregator = ea;

            _infoClientEventToken = ea.GetEvent<InfoClientEventConnectedClients>().Subscribe(ev =>
            {
                _ConnectedClients = ev.ClientEnums;
            }
              );

            // Files-changed events are the only events that turn the send timer on or off.
            _infoClientGameFilesEventToken = ea.GetEvent<InfoClientEventFilesChanged>().Subscribe(x => handleOnFilesChanged());

            _gameSelectedToken = ea.GetEvent<GameSelectedEvent>().Subscribe(handleGameSelected);
            _ClientPrioList = getPriorityList();
        }

        /// <summary>
        /// Lower numbers mean higher priority: FaceOff is 1, ExtControl is 9. Preview and None are
        /// set to 998 and 999 so they rank after every live client.
        /// </summary>
        private Dictionary<ClientEnums.Type, int> getPriorityList()
        {
            var ans = new Dictionary<ClientEnums.Type, int>();
            int x = 1;
            ans.Add(ClientEnums.Type.FaceOff, x++);
            ans.Add(ClientEnums.Type.Game, x++);
            ans.Add(ClientEnums.Type.GuestLive, x++);
            ans.Add(ClientEnums.Type.SpareLive, x++);
            ans.Add(ClientEnums.Type.MonitorLive, x++);
            ans.Add(ClientEnums.Type.CameraLive, x++);
            ans.Add(ClientEnums.Type.AnnouncerLive, x++);
            ans.Add(ClientEnums.Type.Industrial, x++);
            ans.Add(ClientEnums.Type.ExtControl, x++);
            ans.Add(ClientEnums.Type.Preview, 998);
            ans.Add(ClientEnums.Type.None, 999);
            return ans;
        }

        private void handleGameSelected(GameSelectedEvent ev)
        {
            // The client type depends on the home or guest side of the selected game, and
            // responsibility is judged from it.
            _ClientType = _ClientConfig.GetClientType(ev.HomeGuest);
            // Leaves the timer stopped; it runs only once a files-changed event finds this client
            // responsible.
            createTimer();
        }

        private void handleOnFilesChanged()
        {
            try
            {
                // Responsibility is re-evaluated on each files-changed event. So a FaceOff client
                // that connects later stops a Game client's timer only at the next such event.
                if (IsGameTimeResponsible)
                {
                    if (_SendTimer != null && !_SendTimer.Enabled)
                        _SendTimer.Start();
                }
                else
                {
                    if (_SendTimer != null && _SendTimer.Enabled)
                        _SendTimer.Stop();
                }
            }
            catch (ObjectDisposedException)
            {
                createTimer();
            }

        }

        private void createTimer()
        {
            // Creates the timer once; later game selections reuse it with its current enabled
            // state.
            if (_SendTimer == null)
            {
                _SendTimer = new Timer();
                _SendTimer.Interval = SendInterval;
                _SendTimer.AutoReset = true;
                _SendTimer.Elapsed += _SendTimer_Elapsed;
            }
        }

        private void _SendTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Raised on a thread-pool thread every 15 seconds while the timer is enabled.
            GameClockMessage clockMessage = GetClockMessage();
            if (shouldSendToServer(clockMessage))
            {
                sendToServer(clockMessage);
            }
        }

        private void sendToServer(GameClockMessage msg)
        {
            // _LastMessage is updated only after UpdateGame returns. A send that throws is not
            // recorded, so the same clock state can be sent on a later tick.
            LoginContext.ServerConnection.UpdateGame(null, msg);
            _LastMessage = msg;
        }

        private bool shouldSendToServer(GameClockMessage msg)
        {
            // GetClockMessage returns null only when no clock exists. Checking this first keeps a
            // null message from reaching msg.Equals below, unless the clock state changes in
            // between.
            if (!GameTimeService.GameClockExists)
                return false;

            if (LoginContext.ServerConnection == null)
                return false;

            // Compared by GameClockMessage.Equals against the last message sent. Before the first
            // send, that comparison is against null.
            if (msg.Equals(_LastMessage))
                return false;

            if (_InfoClient.GameFile != null)
            {
                // When a Game client is connected, only a started game is reported. Otherwise
                // any status up to and including InProgress is reported.
                if (_InfoClient.ConnectedClients.Contains(ClientEnums.Type.Game))
                    return (_InfoClient.GameFile.Game.Status == GameEnums.GameStatus.InProgress);
                else
                    return (_InfoClient.GameFile.Game.Status <= GameEnums.GameStatus.InProgress);
            }

            // With no game file loaded, any existing clock state is reported.
            return true;
        }

        /// <summary>
        /// The FaceOff client always owns the game time. The Game client owns it only when no FaceOff client is
        /// known to be connected, and a null list counts as none connected.
        /// </summary>
        public bool IsGameTimeResponsible
        {
            get
            {
                // No game has been selected yet, so this client is not responsible.
                if (!_ClientType.HasValue)
                    return false;
                if (_ClientType.Value == ClientEnums.Type.FaceOff)
                    return true;
                if (_ClientType.Value == ClientEnums.Type.Game)
                {
                    if (_ConnectedClients == null || !_ConnectedClients.Contains(ClientEnums.Type.FaceOff))
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Returns null when no clock update has been received; otherwise a snapshot of period,
        /// time, direction and running state.
        /// </summary>
        public GameClockMessage GetClockMessage()
        {
            if (GameTimeService.GameClockExists)
            {
                return new GameClockMessage()
                {
                    PeriodNo = _GameTimeService.CurrentPeriod,
                    TimeInPeriod = _GameTimeService.TimeInPeriod,
                    CountingUpwards = _GameTimeService.CountingUpwards,
                    IsRunning = _GameTimeService.IsRunning
                };
 

            }

            return null;
        }

        /// <summary>
        /// Pushes the next send a full 15 seconds out. A stopped or missing timer is left as is.
        /// </summary>
        public void RestartTimer()
        {
            if (_SendTimer != null && _SendTimer.Enabled)
            {
                _SendTimer.Stop();
                _SendTimer.Start();
            }
        }

        #region IDisposable
        public void Dispose()
        {
            if (_SendTimer != null)
            {
                _SendTimer.Dispose();
            }
            // Unsubscribes with the tokens taken in the constructor, so the handlers no longer run
            // after disposal.
            _eventAggregator.GetEvent<GameSelectedEvent>().Unsubscribe(_gameSelectedToken);
            _eventAggregator.GetEvent<InfoClientEventConnectedClients>().Unsubscribe(_infoClientEventToken);
            _eventAggregator.GetEvent<InfoClientEventFilesChanged>().Unsubscribe(_infoClientGameFilesEventToken);
        }
        #endregion
    }


}
