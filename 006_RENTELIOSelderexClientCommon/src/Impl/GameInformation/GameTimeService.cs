/*
 * Tracks the current game clock from incoming updates and republishes each update, the connection
 * state and step-backs as events. performInit picks the source from configuration. A FaceOff
 * client using the internal clock subscribes to InternalClockUpdateEvent; every other client
 * starts a listener thread on the internal broadcast service. A watchdog timer is created for
 * FaceOff clients without the internal clock and for clients that are neither Game nor FaceOff.
 * Every source ends in OnClockBroadcast, which restarts the watchdog, stores the update that the
 * read-only properties expose, and fires ClockUpdateEvent. Listener threads stop when the run flag
 * is cleared or when the thread field they check is replaced.
 */
using System;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Broadcast;
using System.Timers;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Common.Contracts;

using static RENTELIO.Base.Extensions.Serialization;
using RENTELIO.Base.Types;
using RENTELIO.Types.Common;
using System.Threading;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Common.CommonTypes.SettingsManager;

using RENTELIO.Selderex.Client.Infrastructure.Events;
using Prism.Events;
using RENTELIO.Selderex.Client.Common.Contracts.GameClock;
using RENTELIO.Selderex.Proxy.Services.GameClock;

namespace RENTELIO.Selderex.Client.Common.Impl.GameInformation
{
    public class GameTimeService : ClientCommonImplBase, IDisposable, IGameTimeService
    {
        private System.Timers.Timer _ClockUpdateTimer = null;
        private const int ClockUpdateTimeout = 5000; //[msec]
        /// <summary>
        /// Number of silent watchdog ticks tolerated before reconnecting. With 5000 ms ticks, the
        /// fourth silent tick, about 20 seconds after the last update, triggers ReconnectBroadcast.
        /// </summary>
        private const int AllowedTimeoutCount = 3;
        private int _TimeoutCount;
        private bool _clockConnected;
        private ClockUpdateInfo _ClockUpdate;
        /// <summary>
        /// Clock time held just before the first step back of a stopped clock. It is cleared once
        /// the running clock shows a different time.
        /// </summary>
        public Int32? TimeBeforeStep {get; internal set;}
        private IGameInformationService _GameInformationService;

        /// <summary>
        /// Resolved from the factory on first use, which can happen on a listener thread when the
        /// first update arrives.
        /// </summary>
        private IGameInformationService GameInformationService
        {
            get
            {
                if (_GameInformationService == null)
                {
                    _GameInformationService = _GameInfoFactory.Invoke();
                }
                return _GameInformationService;
            }
        }


        private readonly IInternalBroadcastService _BroadcastService;
        private readonly IClientConfiguration _ClientConfiguration;
        private readonly ISettingsService _SettingsService;
        private readonly Func<IGameInformationService> _GameInfoFactory;
        private IServerBroadcastService _ServerBroadcastService;
        private Thread _ClockThread;
        private Thread _ServerClockThread;
        private ITCPBroadcastService _TcpBroadcastService;
        /// <summary>
        /// Cleared only by Dispose. Both listener loops test it before each Receive.
        /// </summary>
        private bool run = true;
        private SubscriptionToken _clockToken;

       

        public GameTimeService(IInternalBroadcastService brs, Func<IGameInformationService> gif, IClientConfiguration cc, ISettingsService settings, Func<IGameClockClient> fGameClockClient, ITCPBroadcastService tcpBroadcastService, IServerBroadcastService serverBroadcastService)
        {
            _BroadcastService = brs;
            _GameInfoFactory = gif;
            _ClientConfiguration = cc;
            _SettingsService = settings;
            _TcpBroadcastService = tcpBroadcastService;
            _ServerBroadcastService = serverBroadcastService;
            
        }

        protected override void performInit()
        {
            // With the internal clock, updates arrive through the event aggregator, so neither a
            // broadcast listener nor a watchdog timer is set up.
            if (_ClientConfiguration.IsFaceOffClient && Settings.UseInternalClock)
            {
                subscribeInternalClockUpdate();
                return; // no further init needed
            }

            ReconnectBroadcast();

            // Game clients get no watchdog, so silence never makes this class restart their
            // listener.
            if ((_ClientConfiguration.IsFaceOffClient && !Settings.UseInternalClock) || (!_ClientConfiguration.IsGameClient && !_ClientConfiguration.IsFaceOffClient))
            {
                CreateTimer();
            }
        }



        /// <summary>
        /// Read from the settings service on each access.
        /// </summary>
        SELDEREXSettings Settings => _SettingsService.GetSettings();

        private void CreateTimer()
        {
            // The timer is created stopped. It ticks only after StartReinitTimer, and until then
            // RestartTimer ignores it.
            _ClockUpdateTimer = new System.Timers.Timer(ClockUpdateTimeout);
            _ClockUpdateTimer.Elapsed += _ClockUpdateTimer_Elapsed;
            _ClockUpdateTimer.AutoReset = true;
        }


        private void RestartTimer()
        {
            if (_ClockUpdateTimer == null || !_ClockUpdateTimer.Enabled)
                return;
            _ClockUpdateTimer.Stop();
            _ClockUpdateTimer.Start();
        }

        private void _ClockUpdateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Silent ticks with counts 0 to 2 only increment the count. Once the count reaches 3
            // it stays there, so every later tick reconnects again until OnClockBroadcast resets
            // it to zero.
            if (_TimeoutCount < AllowedTimeoutCount)
            {
                Console.WriteLine("Elapsed: " + _TimeoutCount);
                _TimeoutCount++;
                return;
            }
            Console.WriteLine("Elapsed Reconnecting ");
            ReconnectBroadcast();

            // Marks the clock as disconnected but the timer as running, so ClockIsConnected reads
            // false until the next update.
            PublishClockUpdateConnectionInfo(false, true);
        }



        private void PublishClockUpdateConnectionInfo(bool connected, bool running)
        {
            _clockConnected = connected;
            FireEvent(new ClockConenctionEvent() { ClockConnectionExists = connected, TimerIsRunning = running });
        }

        private void subscribeInternalClockUpdate()
        {
            InternalClockUpdateEvent clientEvent = _EventAggregator.GetEvent<InternalClockUpdateEvent>();
            // Handled on a background thread, so OnClockBroadcast runs off the publisher's thread
            // here too, as it does on the listener threads.
            _clockToken = clientEvent.Subscribe(x => OnClockBroadcast(x.ClockUpdate), ThreadOption.BackgroundThread);
        }


        /// <summary>
        /// Blocking receive loop on its own thread. Broadcasts that fail to deserialize or belong
        /// to another game number are dropped, and so is what a listener receives once it is no
        /// longer the current one; it then ends.
        /// </summary>
        private void ListenToClockUpdates()
        {
            while (run && _ClockThread == Thread.CurrentThread)
            {
                var resp = _BroadcastService.Receive();
                var cl = resp.DeSerializeXml<ClockUpdateInfo>();

                if (cl != null && _ClockThread == Thread.CurrentThread && GameInformationService.GameNumber == cl.GameNumber)
                {
                    OnClockBroadcast(cl);
                }
            }
        }

        /// <summary>
        /// Runs only on threads started by ReconnectTCPBroadcast; performInit never starts this
        /// listener.
        /// </summary>
        private void ListenToServerUpdates()
        {
            while (run && _ServerClockThread == Thread.CurrentThread)
            {
                string gameSeconds = _TcpBroadcastService.Receive();
                // A null receive becomes an empty string before UTF-8 encoding and deserializing.
                // Updates for another game number are dropped, as in the broadcast listener.
                var cl = System.Text.Encoding.UTF8.GetBytes(gameSeconds ?? string.Empty).DeSerializeXml<ClockUpdateInfo>();


                if (cl != null && _ServerClockThread == Thread.CurrentThread && GameInformationService.GameNumber == cl.GameNumber)
                {
                    OnClockBroadcast(cl);
                }
            }
        }

        private void OnClockBroadcast(ClockUpdateInfo cl)
        {
            // Restarting the watchdog on each update means a tick only fires after 5 seconds with
            // no update.
            if (_ClockUpdateTimer != null)
            {
                RestartTimer();
            }

            _clockConnected = true;
            _TimeoutCount = 0;

            PublishClockUpdateConnectionInfo(true, true);

            try
            {
                // Compares against the previous update, since _ClockUpdate is replaced only below;
                // before any update, period and time read 0. Example: the stored update is period
                // 2 at 600, and a stopped update arrives in period 2 at 590. That counts as a
                // step, so TimeBeforeStep becomes 600. A second step to 580 keeps 600, because
                // only the first step sets it.
                bool stepped = !cl.IsRunning && cl.CurrentPeriod == CurrentPeriod && cl.TimeInPeriod < TimeInPeriod;
                if (stepped)
                {

                    if (TimeBeforeStep == null)
                    {
                        TimeBeforeStep = TimeInPeriod;
                    }
                }

                // A running clock whose time has moved ends the step sequence, so the next step
                // back records a fresh starting time.
                if (cl.IsRunning && cl.TimeInPeriod != TimeInPeriod)
                {
                    TimeBeforeStep = null;
                }

                _ClockUpdate = cl;
                FireEvent(new ClockUpdateEvent() { ClockUpdate = cl, TimeBeforeStep = TimeBeforeStep });
                // The views that show who was on ice at the clock's time reload on a step back.
                if (stepped) FireEvent(new ClockStepEvent());
            }
            catch
            {
                // If firing an event throws, the update is still stored so the properties stay
                // current, but the step event may not be fired.
                _ClockUpdate = cl;
            }
        }
        /// <summary>
        /// Before the first update, these report period 0, time 0, stopped, counting upwards and
        /// period not ended.
        /// </summary>
        public int CurrentPeriod { get { return (_ClockUpdate == null ? 0 : _ClockUpdate.CurrentPeriod); } }
        public int PeriodLength { get { return (_ClockUpdate == null ? 0 : _ClockUpdate.PeriodLength); } }
        public int TimeInPeriod { get { return (_ClockUpdate == null ? 0 : _ClockUpdate.TimeInPeriod); } }
        public bool IsRunning { get { return (_ClockUpdate != null ? _ClockUpdate.IsRunning : false); } }
        public bool CountingUpwards { get { return (_ClockUpdate == null ? true : _ClockUpdate.CountUpwards); } }
        public bool IsPeriodEnded { get { return (_ClockUpdate != null ? _ClockUpdate.IsPeriodEnded : false); } }
        public bool GameClockExists { get { return _ClockUpdate != null; } }
        /// <summary>
        /// True only once an update has been received and no disconnect has been published since
        /// the last one.
        /// </summary>
        public bool ClockIsConnected { get { return _ClockUpdate != null && _clockConnected; } }

        /// <summary>
        /// Publishes disconnected and not running, then stops the watchdog. Does nothing when no
        /// timer was created.
        /// </summary>
        public void StopReinitTimer()
        {
            if (_ClockUpdateTimer == null)
                return;
            PublishClockUpdateConnectionInfo(false, false);

            _ClockUpdateTimer.Stop();
        }

        /// <summary>
        /// Restarts the watchdog from a full interval and zeroes the silent-tick count, so a
        /// reconnect follows only after four silent ticks.
        /// </summary>
        public void StartReinitTimer()
        {
            if (_ClockUpdateTimer == null)
                return;
            PublishClockUpdateConnectionInfo(false, true);

            _ClockUpdateTimer.Stop(); ;
            _ClockUpdateTimer.Start();
            _TimeoutCount = 0;
        }

        /// <summary>
        /// Any previous listener stops once it is no longer the current one; re-initialising the
        /// receiver closes the one it waits on, so its Receive returns and only one thread reads.
        /// </summary>
        public void ReconnectBroadcast()
        {
            if (_ClockThread != null)
            {
                _ClockThread = null;
            }
            _BroadcastService.reInitReceiver();
            
            // Background threads do not keep the process alive, so a listener blocked in Receive
            // does not hold up process exit.
            _ClockThread = new Thread(ListenToClockUpdates);
            _ClockThread.IsBackground = true;
            _ClockThread.Start();
        }

        public void ReconnectTCPBroadcast()
        {
            if (_ServerClockThread != null)
            {
                _ServerClockThread = null;
            }
            _TcpBroadcastService.InitReceiver();
            _ServerClockThread = new Thread(ListenToServerUpdates);
            _ServerClockThread.IsBackground = true;
            _ServerClockThread.Start();
        }

        #region IDisposable
        /// <summary>
        /// Clearing _ClockThread makes the broadcast listener leave its loop after its current
        /// Receive returns.
        /// </summary>
        public void Dispose()
        {

            if (_ClockThread != null)
            {
                _ClockThread = null;
            }
            // Clears the loop flag for the TCP listener too. Closing its receiver further down
            // makes a Receive it waits in return.
            run = false;


            InternalClockUpdateEvent clockEvent = _EventAggregator.GetEvent<InternalClockUpdateEvent>();
            // _clockToken is set only on the internal-clock path of performInit.
            clockEvent.Unsubscribe(_clockToken);

            if (_ClockUpdateTimer != null)
            {
                _ClockUpdateTimer.Stop();

                _ClockUpdateTimer.Dispose();
                _ClockUpdateTimer = null;
            }

            StopReinitTimer();

            if (_ServerClockThread != null)
            {
                _ServerClockThread = null;
            }

            _TcpBroadcastService.CloseSenders(null, true);
            _TcpBroadcastService.CloseReceiver();
        }
        #endregion
    }
}
