/*
 * Keeps the running game clock for one game and publishes its state. Initialize must run first: it
 * stores the period setup, selects the starting period, resets the time and starts a half-second
 * check that rebroadcasts whenever no update has gone out for a second. While the clock runs, an
 * AccurateTimer feeds measured milliseconds into the shared GameClockInfo. Each whole-second
 * change is serialized to XML and sent through the broadcast service, and game and face-off
 * clients also receive it through the event aggregator. Start, Stop, Step, Set and a serial-port
 * button change the clock, and ReceiveOther detects a second clock broadcasting for the same game.
 */
using Prism.Events;
using System;
using System.IO.Ports;
using System.Timers;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.GameClock.Contracts;
using RENTELIO.Selderex.Client.GameClock.Types;
using RENTELIO.Selderex.Client.GameClock.Types.Setup;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Broadcast;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Infrastructure.Events;
using RENTELIO.Types.Common;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.GameClock.Impl
{
    public class GameClockService : IGameClockService
    {
        /// <summary>
        /// Created once per instance and sent with every update, so ReceiveOther can tell this
        /// clock's messages from those of another instance.
        /// </summary>
        private readonly Guid Guid;
        private const int ContinousSendCheckInterval = 500;
        /// <summary>
        /// Because its value is 1000, Step and Set also use it to convert seconds into
        /// milliseconds.
        /// </summary>
        private const int MaxBroadcastInterval = 1000;  //Max 1 sec between 2 broadcast

        private readonly IClientConfiguration _ClientConfiguration;
        private readonly IInternalBroadcastService _BroadcastService; 

        private readonly GameClockInfo _GameClock;
        private readonly AccurateTimer _GameClockTimer;
        /// <summary>
        /// Keeps the half-second check callbacks from running at the same time.
        /// </summary>
        private readonly object _ContinousTimerLock = new object();
        private readonly GameClockEvaluator _GameClockEvaluator;

        private readonly IEventAggregator _EventAggregator;

        private Periods _PeriodSetup;

        private SerialPortCtsListener _ButtonListener;
        private int _GameNumber;
        private bool InternalBroadcast;
        /// <summary>
        /// Stays null until the first broadcast. The continuous check compares against it to decide
        /// whether a resend is due.
        /// </summary>
        private DateTime? _LastBroadcastAt;

        public GameClockService(IInternalBroadcastService brs, IClientConfiguration cc, IEventAggregator eag)
        {
            this._GameClock = new GameClockInfo();
            // The timer is built before the other fields are assigned. It reads the stored
            // settings on its own through the Settings property.
            this._GameClockTimer = createGameClockTimer();

            this._BroadcastService = brs;
            this._EventAggregator = eag;
            this._ClientConfiguration = cc;
            // Only the game (scoreboard) and face-off (analysis) clients, which run this clock
            // in-process, also publish updates in-process.
            InternalBroadcast = cc.GetClientType(GameEnums.HomeGuest.Home) == ClientEnums.Type.Game || cc.GetClientType(GameEnums.HomeGuest.Home) == ClientEnums.Type.FaceOff;
            
            // Evaluation files go to the configured directory. The evaluator writes only while the
            // EvaluateClock setting is on.
            this._GameClockEvaluator = new GameClockEvaluator(this, cc.GameClockEvalDirectory);

            Guid = Guid.NewGuid();
        }

        /// <summary>
        /// Holding the CTS line on the button port toggles the clock. It stops the clock when
        /// running; otherwise it calls Start, which ignores a period that has already ended.
        /// </summary>
        private void ButtonListener_CtsHolding(object sender, EventArgs e)
        {
            if (_GameClock.IsRunning)
            {
                Stop();
            }
            else
            {
                Start();
            }
        }

        private bool isCurrentPeriodEnded()
        {
            // The comparison uses whole seconds, so a 1200 s period counts as ended once
            // TimeInPeriodMS reaches 1,200,000.
            return _GameClock.TimeInPeriod >= _GameClock.PeriodLength;
        }

        private void setPeriodIsEnded(bool isended)
        {
            // Ending a period also halts the timer and the evaluator. Passing false only clears
            // the flag and never restarts the clock.
            if(isended)
            {
                stopGameClockTimer();
            }

            _GameClock.IsPeriodEnded = isended;
        }
        
        private bool isOTPeriod(int periodno)
        {
            // Example with 3 regular periods and OT.Count 1: periods 1 to 3 are regular, period 4
            // is overtime (4 - 3 = 1, which is at most 1) and period 5 is not. With OT.Count 0
            // overtime is unlimited, so when overtime is allowed every period after the regular
            // ones counts as overtime.
            if (periodno <= _PeriodSetup.Regular.Count) //not ot
            {
                return false;
            }
            else if (_PeriodSetup.OT.Allow && _PeriodSetup.OT.Unlimited) //is ot and unlimited
            {
                return true;
            }
            else if (_PeriodSetup.OT.Allow && periodno - _PeriodSetup.Regular.Count <= _PeriodSetup.OT.Count) //is ot and limited
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Chooses the period type in the same order as GetPeriodLength and writes number, length
        /// and type into the shared clock info. It then reinitializes the broadcast sender. A
        /// shootout period is marked ended at once, since its length is 0.
        /// </summary>
        private void setCurrentPeriod(int periodno)
        {
            if (_PeriodSetup == null)
            {
                throw new NullReferenceException("PeriodSetup - GameTimer not Initalized");
            }

            // Runs before the type checks, so a period that is not allowed already throws here
            // with the same message.
            int pl = GetPeriodLength(periodno);
            bool isended = false;
            GameEnums.PeriodType pt;
            if (periodno <= _PeriodSetup.Regular.Count)
            {
                pt = GameEnums.PeriodType.Regular;
            }
            else if (isOTPeriod(periodno))
            {
                pt = GameEnums.PeriodType.OT;
            }
            else if (_PeriodSetup.GWS.Allow)
            {
                pt = GameEnums.PeriodType.GWS;
                isended = true;
            }
            else
            {
                throw new ArgumentException(string.Format("Period {0} not allowed", periodno));
            }

            //Curent
            _GameClock.SetCurrentPeriod(periodno, pl, pt, isended);

            _BroadcastService.InitSender();
        }

        private GameEnums.PeriodType GetPeriodType(int number)
        {
            GameEnums.PeriodType periodtype;
            if (number <= _PeriodSetup.Regular.Count)
            {
                periodtype = GameEnums.PeriodType.Regular;
            }
            else if (isOTPeriod(number))
            {
                periodtype = GameEnums.PeriodType.OT;
            }
            else if (_PeriodSetup.GWS.Allow)
            {
                periodtype = GameEnums.PeriodType.GWS;
            }
            else
            {
                throw new ArgumentException(string.Format("Period {0} not allowed", number));
            }

            return periodtype;
        }

        /// <summary>
        /// Creates an auto-resetting timer that checks every 500 ms whether a keep-alive broadcast
        /// is due.
        /// </summary>
        private void StartContinousSend()
        {
            Timer t = new Timer { AutoReset = true, Interval = ContinousSendCheckInterval };
            t.Elapsed += ContinousTimer_Elapsed;
            t.Start();
        }

        void ContinousTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (_ContinousTimerLock)
            {
                if (_LastBroadcastAt != null)
                {
                    // Example: if the last broadcast went out 700 ms ago, the check skips; a check
                    // 1200 ms after it sends the current state again. Receivers therefore get the
                    // state at least every one to one and a half seconds, even while the clock is
                    // stopped.
                    if((DateTime.Now - _LastBroadcastAt.Value).TotalMilliseconds < MaxBroadcastInterval)
                    {
                        return;
                    }
                }
                broadcast(_GameClock);
            }
        }

        #region GameClock Timer
        private AccurateTimer createGameClockTimer()
        {
            // The drift correction is computed from the settings once, here, so later changes to
            // DiffPercents do not reach this timer.
            AccurateTimer ret = new AccurateTimer(Settings);
            ret.Elapsed += gcTimer_Elapsed;
            return ret;
        }

        private void startGameClockTimer()
        {
            _GameClockTimer.Start();
            _GameClock.IsRunning = true;
            // The evaluator's stopwatch starts and stops together with the clock timer, so its
            // comparison covers running time only.
            _GameClockEvaluator.Start();
        }

        private void stopGameClockTimer()
        {
            _GameClockTimer.Stop();
            _GameClock.IsRunning = false;
            _GameClockEvaluator.Stop();
        }

        /// <summary>
        /// Called about every 100 ms on the timer thread with the measured elapsed time. Example:
        /// at 12.95 s, a 100 ms tick moves TimeInPeriod from 12 to 13, which triggers the end check
        /// and a broadcast. Ticks that stay inside the same second broadcast nothing.
        /// </summary>
        private void gcTimer_Elapsed(object sender, AccurateTimerElapsedEventArgs e)
        {
            int oldtimeInSec = _GameClock.TimeInPeriod;
            _GameClock.Inc((int)e.ElapsedMilliseconds);

            //Broadcast if changed at least 1 sec
            if(oldtimeInSec != _GameClock.TimeInPeriod)
            {
                if(isCurrentPeriodEnded())
                {
                    setPeriodIsEnded(true);
                }
                broadcast(_GameClock);
            }
        }

        #endregion

        /// <summary>
        /// Builds a ClockUpdateInfo snapshot and sends its XML, with the stream length, to the
        /// broadcast service. It also publishes the snapshot in-process for game and face-off
        /// clients and records the send time used by the continuous check. Only Set passes
        /// isClockInit through.
        /// </summary>
        private void broadcast(GameClockInfo gci, bool isClockInit = false)
        {
            var cui = new ClockUpdateInfo()
            {
                CountUpwards = Settings.CountUpwards,
                CurrentPeriod = gci.PeriodNo,
                TimeInPeriod = gci.TimeInPeriod,
                IsRunning = gci.IsRunning,
                PeriodLength = GetPeriodLength(gci.PeriodNo),
                IsPeriodEnded = _GameClock.IsPeriodEnded,
                GameNumber = _GameNumber,
                Guid = Guid.ToString(),
                IsClockInit = isClockInit
            };

            var stream = cui.ToSerializedXml();
            int length = (int)stream.Length;
            ((IBroadcastService)_BroadcastService).Send(stream, length);

            if (InternalBroadcast)
            {
                broadcastInternal(cui);
            }

            _LastBroadcastAt = DateTime.Now;
        }

        private void broadcastInternal(ClockUpdateInfo info)
        {
            InternalClockUpdateEvent ev = this._EventAggregator.GetEvent<InternalClockUpdateEvent>();

            var evClock = new InternalClockUpdateEvent() { ClockUpdate = info };

            ev.Publish(evClock);
        }

        #region IGameClockService
        public Settings Settings
        {
            // Each read loads a fresh copy from the stored application settings. Changing the
            // returned object therefore has no effect until it is assigned back.
            get { return new Settings().Load(); }
            set
            {
                // Assigning persists the values and pushes the counting direction into the clock
                // info. The AccurateTimer's drift correction and the button listener are not
                // reapplied here.
                value.Save();
                
                _GameClock.CountUpwards = value.CountUpwards;
            }
        }

        /// <summary>
        /// Both the period setup and the game number are required; a missing period number defaults
        /// to period 1. The period is chosen before the time is reset, then the reset state is
        /// broadcast and the continuous resend starts.
        /// </summary>
        public void Initialize(Periods psetup, int? currentPeriodNo, int? Gamenumber)
        {
            if (psetup == null)
            {
                throw new ArgumentNullException("PeriodSetup");
            }
            if (Gamenumber == null)
            {
                throw new ArgumentNullException("Gamenumber");
            }
            _PeriodSetup = psetup;

            // setCurrentPeriod reads _PeriodSetup, so it must come after the assignment above.
            setCurrentPeriod(currentPeriodNo ?? 1);

            _GameClockTimer.Stop();
            _GameNumber = Gamenumber.Value;
            _GameClock.IsRunning = false;
            _GameClock.Reset();
            _GameClock.CountUpwards = Settings.CountUpwards;
            broadcast(_GameClock);
            StartContinousSend();
        }

        public void InitializeBtnListener()
        {
            // An empty port setting means there is no button, so the listener is created only when
            // a port name is configured.
            string port = Settings.ButtonPort;
            if (string.IsNullOrEmpty(port))
            {
                return;
            }

            _ButtonListener = new SerialPortCtsListener(port);
            _ButtonListener.BeginListen();
            _ButtonListener.CtsHolding += ButtonListener_CtsHolding;
        }

        public void DisposeBtnListener()
        {
            if (_ButtonListener != null)
            {
                _ButtonListener.Dispose();
            }
        }

        /// <summary>
        /// Throws if Initialize has not run. Calls are ignored when the period has ended or the
        /// clock is already running, so a repeated start does not broadcast twice.
        /// </summary>
        public void Start()
        {
            if (_PeriodSetup == null)
            {
                throw new NullReferenceException("PeriodSetup - GameTimer not Initalized");
            }

            if (isCurrentPeriodEnded())
            {
                return;
            }

            if (_GameClock.IsRunning)
            {
                return;
            }

            startGameClockTimer();
            broadcast(_GameClock);
        }

        public void Stop()
        {
            if (!_GameClock.IsRunning)
            {
                return;
            }

            stopGameClockTimer();
            broadcast(_GameClock);
        }

        /// <summary>
        /// millisecs may be negative. Example with a 1200 s period at 5000 ms: a step of -6000
        /// resets to 0, a step of +1,300,000 clamps to 1,200,000, and a step of +1000 gives 6000.
        /// The ended flag is then recalculated, so stepping back out of an ended period clears the
        /// flag but leaves the clock stopped.
        /// </summary>
        public void Step(int millisecs)
        {
            
            //if step value + actual value < 0: reset
            if (_GameClock.TimeInPeriodMS + millisecs < 0)
            {
                _GameClock.Reset();
            }
            //if step value + actual value is more than the period length wherever we count: set value to the period length
            else if (_GameClock.TimeInPeriodMS + millisecs > _GameClock.PeriodLength * MaxBroadcastInterval)
            {
                _GameClock.Set(_GameClock.PeriodLength * MaxBroadcastInterval);
            }
            else
            {
                _GameClock.Inc(millisecs);
            }

            setPeriodIsEnded(isCurrentPeriodEnded());
            broadcast(_GameClock);
        }

        /// <summary>
        /// timeinperiod is in whole seconds and must lie between 0 and the period's length; the
        /// period must lie between 1 and GetLastAvailablePeriod. Example: Set(2, 300) selects
        /// period 2 and sets 300,000 ms. A running clock keeps running unless the new time ends the
        /// period.
        /// </summary>
        public void Set(int periodno, int timeinperiod, bool isClockInit = false)
        {
            if (periodno <= 0)
            {
                throw new Exception("Period 1 is the first period");
            }
            if (periodno > GetLastAvailablePeriod())
            {
                throw new Exception("Current period is the last period!");
            }

            if (timeinperiod < 0)
            {
                throw new Exception("Time must be larger than 0");
            }
            int periodtimeinsec = GetPeriodLength(periodno);
            if (timeinperiod > periodtimeinsec)
            {
                throw new Exception(string.Format("Period length is {0}", periodtimeinsec));
            }

            setCurrentPeriod(periodno);
            _GameClock.Set(timeinperiod * MaxBroadcastInterval);
            setPeriodIsEnded(isCurrentPeriodEnded());
            broadcast(_GameClock, isClockInit);
        }

        public GameClockInfo GetGameClockInfo()
        {
            // Returns the live shared instance, not a copy, so callers see later timer updates
            // through it.
            return _GameClock;
        }

        public string GetEvalPath()
        {
            return _GameClockEvaluator.OuputFilePath;
        }

        public void ReconnectToBroadCast()
        {
            ((IBroadcastService)_BroadcastService).reInitSender();
        }

        /// <summary>
        /// Lengths are in seconds, and a shootout period returns 0. Throws for a period beyond the
        /// allowed regular and overtime periods.
        /// </summary>
        public int GetPeriodLength(int periodno)
        {
            if(periodno <= _PeriodSetup.Regular.Count)
            {
                return _PeriodSetup.Regular.Length;
            }
            else if(isOTPeriod(periodno))
            {
                return _PeriodSetup.OT.Length;
            }
            else if (_PeriodSetup.GWS.Allow)
            {
                return 0;
            }

            throw new ArgumentException(string.Format("Period {0} not allowed", periodno));
        }

        /// <summary>
        /// Example with the default setup: 3 regular periods plus 1 overtime period gives 4. With
        /// unlimited overtime, the limit is one past the current period once the regular periods
        /// are reached (current 5 gives 6); before that, it is the first overtime period.
        /// </summary>
        public int GetLastAvailablePeriod()
        {
            int lastperiod = _PeriodSetup.Regular.Count;
            if(_PeriodSetup.OT.Unlimited)
            {
                if(_GameClock != null && _GameClock.PeriodNo >= _PeriodSetup.Regular.Count)
                {
                    lastperiod = _GameClock.PeriodNo + 1; //curent period + 1
                }
                else
                {
                    lastperiod++;//first overtime
                }
            }
            else
            {
                lastperiod += _PeriodSetup.OT.Count;
            }

            return lastperiod;
        }

        public bool IsFaceOffClient { get { return _ClientConfiguration.IsFaceOffClient; } }

        public bool IsGameClient { get { return _ClientConfiguration.IsGameClient; } }
        
        /// <summary>
        /// Reads one message from the broadcast service. If it is an update for this clock's game
        /// carrying a different Guid, another clock instance is broadcasting, and a
        /// MessageException is thrown.
        /// </summary>
        public void ReceiveOther()
        {
            var data = ((IBroadcastService)_BroadcastService).Receive();
            var cui = data.DeSerializeXml<ClockUpdateInfo>();
            if (cui != null && _GameNumber == cui.GameNumber)
            {
                if (!System.Guid.Parse(cui.Guid).Equals(Guid))
                {
                    throw new MessageException("There are several gameclocks broadcasting to this game, close all but one");
                }
            }
        }

        public void InitiateReceiver()
        {
            ((IBroadcastService)_BroadcastService).reInitReceiver();
        }

        #endregion


    }

    internal class AccurateTimerElapsedEventArgs : System.EventArgs
    {
        internal long ElapsedMilliseconds { get; set; }
    }

    /// <summary>
    /// Produces elapsed-time ticks about every 100 ms for the game clock. Each tick reports the
    /// stopwatch time actually measured since the previous tick rather than the nominal interval. A
    /// configured correction adds or removes one millisecond every so many ticks.
    /// </summary>
    internal class AccurateTimer
    {
        const int SendInterval         = 100;
        private System.Timers.Timer _SendTimer;
        private System.Diagnostics.Stopwatch _ClockSW;
        private int _FixInterval;
        private int _FixAmount = 1;
        private int _UpdateCount;

        internal event AccurateTimerElapsedEventHandler Elapsed;

        public AccurateTimer(Types.Settings settings)
        {
            _SendTimer = createSendTimer();
            _ClockSW = createStopwatch();
            calculateFixValues(settings);
        }

        private System.Timers.Timer createSendTimer()
        {
            // AutoReset is off and the handler restarts the timer itself, so a slow handler delays
            // the next tick instead of overlapping it.
            var ret = new System.Timers.Timer { Interval = SendInterval, AutoReset = false };
            ret.Elapsed += sendTimer_Elapsed;
            return ret;
        }

        private System.Diagnostics.Stopwatch createStopwatch()
        {
            return new System.Diagnostics.Stopwatch();
        }

        /// <summary>
        /// The reciprocal of DiffPercents gives the number of ticks between corrections. Example:
        /// 0.01 adds one millisecond every 100 ticks, and -0.01 removes one millisecond every 100
        /// ticks. A null value throws on the cast, and the catch sets both values to 0, which adds
        /// 0 on every tick.
        /// </summary>
        private void calculateFixValues(Types.Settings settings)
        {
            try
            {
                _FixInterval = (int)(1 /settings.DiffPercents);
                if (_FixInterval < 1)
                {
                    _FixAmount = _FixInterval < 0 ? -1 : 1 / _FixInterval;
                }
                if (_FixInterval < 0)
                {
                    _FixInterval = - _FixInterval;
                }
            }
            catch
            {
                _FixInterval = 0;
                _FixAmount = 0;
            }
        }

        private void sendTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_ClockSW.IsRunning)
            {
                var elapsedMS = _ClockSW.ElapsedMilliseconds;
                // Restarting right after the read means each tick measures only the time since the
                // previous one, so no time is counted twice.
                _ClockSW.Restart(); //Minimize timer drift

                if (Elapsed != null)
                {
                    _UpdateCount++;
                    if(_UpdateCount >= _FixInterval)
                    {
                        elapsedMS += _FixAmount;
                        _UpdateCount = 0;
                    }
                    Elapsed(this, new AccurateTimerElapsedEventArgs() { ElapsedMilliseconds = elapsedMS });
                }
                // The timer is rescheduled only while the stopwatch runs, so after Stop a pending
                // tick does nothing and the chain ends.
                _SendTimer.Start();
            }
        }
        
        /// <summary>
        /// The stopwatch resumes without being reset, so the part of an interval that ran before
        /// Stop is reported in the first tick after Start.
        /// </summary>
        internal void Start()
        {
            _ClockSW.Start();
            _SendTimer.Start();                        
        }

        internal void Stop()
        {
            _ClockSW.Stop();
            _SendTimer.Stop();
        }
    }
}
