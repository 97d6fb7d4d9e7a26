/*
 * Receive test page: a background thread reads clock broadcasts and shows each one as
 * GameClockInfo, with a minutes and seconds display. On arrival the page builds a repeating
 * 5-second timer, starts it and starts a listener. Every broadcast restarts the timer and clears
 * the count of quiet ticks, and enough quiet ticks reconnect the receiver and start a new
 * listener. _ClockThread marks the current listener, and _TimeoutCount is shared by the timer's
 * thread and the listener. Leaving the page stops the timer; Dispose lets the listener go and
 * disposes the timer.
 */
using System;
using System.Threading;
using System.Timers;

using Prism.Regions;

using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Broadcast;
using RENTELIO.Selderex.Gui.GameClock.Base;
using RENTELIO.Types.Common;

namespace RENTELIO.Selderex.Gui.GameClock.StandAlone.Test
{
    public class ReceiveTestVM : ViewModelBase, IDisposable
    {
        private IInternalBroadcastService _BroadcastService;
        /// <summary>
        /// With AllowedTimeoutCount 3, the ticks at 5, 10 and 15 seconds of silence only count up
        /// to 3, and the tick at 20 seconds reconnects.
        /// </summary>
        private const int ClockUpdateTimeout = 5000;
        private const int AllowedTimeoutCount = 3;
        private ClockUpdateInfo _ClockUpdate;
        private ClockUpdateInfo _GameClockInfo;
        private System.Timers.Timer _ClockUpdateTimer = null;
        /// <summary>
        /// Reset by a broadcast or by StartReinitTimer but not by a reconnect. With no broadcasts,
        /// a reconnect therefore follows at every further tick: 25 seconds, 30 seconds and on.
        /// </summary>
        private int _TimeoutCount = 0;
        private bool _clockConnected = false;
        private Thread _ClockThread = null;
        /// <summary>
        /// The loop flag is checked only between Receive calls, so a blocked Receive is not ended
        /// by clearing it. A listener that is no longer the current one ends as well, and hands on
        /// nothing it still receives.
        /// </summary>
        private bool run = true;

        public ReceiveTestVM(IInternalBroadcastService bs)
        {
            _BroadcastService = bs;
        }

        public override void OnNavigatedTo(NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
            CreateTimer();
            StartReinitTimer();
            ReconnectBroadcast();
        }

        /// <summary>
        /// The view is not kept alive, so the timeout timer started on arrival is stopped here.
        /// </summary>
        public override void OnNavigatedFrom(NavigationContext navigationContext)
        {
            base.OnNavigatedFrom(navigationContext);
            StopReinitTimer();
        }

        private void ListenToClockUpdates()
        {
            while (run && _ClockThread == Thread.CurrentThread)
            {
                byte[] data = _BroadcastService.Receive();
                var clockUpdate = Serialization.DeSerializeXml<ClockUpdateInfo>(data);
                if (_ClockThread == Thread.CurrentThread)
                    OnClockBroadcast(clockUpdate);
            }
        }

        private void OnClockBroadcast(ClockUpdateInfo cl)
        {
            // RestartTimer acts only on an enabled timer, so a broadcast that arrives after
            // leaving the page does not start it again.
            if (_ClockUpdateTimer != null)
                RestartTimer();

            _clockConnected = true;
            // A broadcast before the fourth quiet tick cancels the pending reconnect.
            _TimeoutCount = 0;
            try
            {
                // Runs on the listener thread; the setter raises notices for both bound properties
                // from there.
                GameClockInfo = cl;
            }
            catch
            {
                GameClockInfo = cl;
            }
        }

        private void CreateTimer()
        {
            // A new timer is built on every arrival and is not started here; StartReinitTimer
            // starts it.
            _ClockUpdateTimer = new System.Timers.Timer(ClockUpdateTimeout);
            _ClockUpdateTimer.Elapsed += _ClockUpdateTimer_Elapsed;
            _ClockUpdateTimer.AutoReset = true;
        }

        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so this may run while the
        /// listener thread handles a broadcast.
        /// </summary>
        private void _ClockUpdateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (_TimeoutCount < AllowedTimeoutCount)
            {
                Console.WriteLine("Elapsed: " + _TimeoutCount.ToString());
                _TimeoutCount++;
            }
            else
            {
                Console.WriteLine("Elapsed Reconnecting ");
                ReconnectBroadcast();
            }
        }

        public void StopReinitTimer()
        {
            if (_ClockUpdateTimer != null)
                _ClockUpdateTimer.Stop();
        }

        public void StartReinitTimer()
        {
            if (_ClockUpdateTimer != null)
            {
                _ClockUpdateTimer.Stop();
                _ClockUpdateTimer.Start();
                _TimeoutCount = 0;
            }
        }

        public void ReconnectBroadcast()
        {
            if (_ClockThread != null)
            {
                // The old listener stops once it is no longer the current one; re-initialising
                // the receiver makes the Receive it waits in return, so two threads never read at once.
                _ClockThread = null;
            }
            _BroadcastService.reInitReceiver();
            _ClockThread = new Thread(ListenToClockUpdates);
            // A background thread does not keep the process alive once the window has closed.
            _ClockThread.IsBackground = true;
            _ClockThread.Start();
        }

        private void RestartTimer()
        {
            if (_ClockUpdateTimer != null && _ClockUpdateTimer.Enabled)
            {
                _ClockUpdateTimer.Stop();
                _ClockUpdateTimer.Start();
            }
        }

        public void Dispose()
        {
            if (_ClockThread != null)
            {
                _ClockThread = null;
            }
            // The flag is cleared after the listener is let go.
            run = false;
            // Stopped, disposed and set to null, so later timer calls such as StopReinitTimer find
            // nothing to act on.
            if (_ClockUpdateTimer != null)
            {
                _ClockUpdateTimer.Stop();
                _ClockUpdateTimer.Dispose();
                _ClockUpdateTimer = null;
            }
            StopReinitTimer();
        }

        public ClockUpdateInfo GameClockInfo
        {
            get { return _GameClockInfo; }
            set
            {
                _GameClockInfo = value;
                RaisePropertyChanged(() => GameClockInfo);
                RaisePropertyChanged(() => TimeInPeriodDisplay);
            }
        }

        public string TimeInPeriodDisplay
        {
            get
            {
                // Before any broadcast, the display shows 00:00.
                if (GameClockInfo == null)
                    return string.Format("{0:00}:{1:00}", 0, 0);

                // TimeInPeriod is taken as seconds: 754 gives 12 minutes 34 seconds, shown as
                // 12:34.
                var time = new TimeSpan(0, 0, GameClockInfo.TimeInPeriod);
                return string.Format("{0:00}:{1:00}", time.Minutes, time.Seconds);
            }
            set { }
        }
    }
}
