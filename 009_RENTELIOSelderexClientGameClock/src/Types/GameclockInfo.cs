/*
 * Holds the state of one game clock: period number, length and type, the time elapsed in the
 * period in milliseconds, the running and ended flags and the counting direction. Time changes go
 * through Set and Inc under a lock. Every change raises notifications for the derived whole-second
 * and display values so listeners refresh. The display properties format elapsed time and time
 * left, and show tenths of a second once 60 seconds or less remain.
 */
using System;
using System.Linq.Expressions;
using System.Text;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Client.GameClock.Types
{
    public class GameClockInfo : NotificationObject
    {
        private bool _IsPeriodEnded;
        private bool _IsRunning;
        private bool _CountUpwards;
        internal void Reset()
        {
            Set(0);
        }

        internal void Set(int milliseconds)
        {
            // Locked because the timer thread increments the time while other calls set it.
            lock (this)
            {
                TimeInPeriodMS = milliseconds;
            }
            raiseDisplPropCh();
        }

        internal void Inc(int milliseconds)
        {
            lock (this)
            {
                TimeInPeriodMS += milliseconds;
            }
            // Notifications are raised outside the lock.
            raiseDisplPropCh();
        }

        internal void SetCurrentPeriod(int number, int length, GameEnums.PeriodType type, bool isEnded = false)
        {
            PeriodNo = number;
            PeriodLength = length;
            PeriodType = type;
            IsPeriodEnded = isEnded;
            raiseDisplPropCh();
        }

        #region Properties
        public long TimeInPeriodMS { get; private set; }
        /// <summary>
        /// Truncates to whole seconds: 12,999 ms gives 12.
        /// </summary>
        public int TimeInPeriod { get { return (int)(TimeInPeriodMS / 1000);} set{} }

        public string TimeDisplay
        {
            get
            {
                // When counting down, the display shows elapsed time followed by the time left in
                // brackets, for example "19:10.5 (00:49.5)".
                if(CountUpwards)
                {
                    return TimeInPeriodDisplay;
                }
                else
                {
                    return string.Format(TimeInPeriodDisplay + " (" + TimeLeftInPeriodDisplay + ")");
                }
            }
            set { }
        }

        public string TimeInPeriodDisplay
        {
            get
            {
                // Example: a 1200 s period at 1,150,500 ms leaves 50 s, which is 60 or less, so
                // tenths are shown: "19:10.5". At 600,000 ms the result is "10:00".
                bool wholeSeconds = (PeriodLength - TimeInPeriod) > 60;
                var timeInMillis = TimeInPeriodMS;
                var time = new TimeSpan(0, 0, 0, 0, (int)timeInMillis);
                if(wholeSeconds)
                {
                    return string.Format("{0:00}:{1:00}", time.Minutes, time.Seconds);
                }

                return string.Format("{0:00}:{1:00}.{2:0}", time.Minutes, time.Seconds, time.Milliseconds / 100);
            }
            set { }
        }

        public string TimeLeftInPeriodDisplay
        {
            get
            {
                bool wholeSeconds = (PeriodLength - TimeInPeriod) > 60;
                // Period length is in seconds, so it is scaled to milliseconds before the elapsed
                // time is subtracted.
                var timeInMillis = (PeriodLength * 1000) - TimeInPeriodMS;
                var time = new TimeSpan(0, 0, 0, 0, (int)timeInMillis);
                if (wholeSeconds)
                {
                    return string.Format("{0:00}:{1:00}", time.Minutes, time.Seconds);
                }

                return string.Format("{0:00}:{1:00}.{2:0}", time.Minutes, time.Seconds, time.Milliseconds / 100);
            }
            set { }
        }

        public int PeriodNo { get; private set; }
        public int PeriodLength { get; private set; }
        internal GameEnums.PeriodType PeriodType { get; private set; }

        public bool IsPeriodEnded
        {
            get { return _IsPeriodEnded; }
            set
            {
                if (_IsPeriodEnded == value)
                {
                    return;
                }
                _IsPeriodEnded = value;
                // Raised only on a real change, like the other flags.
                RaisePropertyChanged(() => IsPeriodEnded);
            }
        }

        public string PeriodDisplay
        {
            get
            {
                var sb = new StringBuilder();
                sb.AppendFormat("{0}", PeriodNo);
                // Non-regular periods append their type, for example "4 (OT)".
                if(PeriodType != GameEnums.PeriodType.Regular)
                {
                    sb.AppendFormat(" ({0})", PeriodType);
                }
                return sb.ToString();
            }
            set { }
        }

        public bool IsRunning
        {
            get { return _IsRunning; }
            set
            {
                if (_IsRunning == value)
                {
                    return;
                }
                _IsRunning = value;
                RaisePropertyChanged(() => IsRunning);
                RaisePropertyChanged(() => IsStopped); //inverted property
                raiseDisplPropCh();
            }
        }
        public bool IsStopped { get { return !IsRunning; } }

        public bool CountUpwards
        {
            get { return _CountUpwards; }
            set
            {
                if (_CountUpwards == value)
                {
                    return;
                }
                _CountUpwards = value;
                RaisePropertyChanged(() => CountUpwards);
            }
        }

        /// <summary>
        /// Called after every time or period change, because TimeInPeriod and each formatted string
        /// depend on TimeInPeriodMS, PeriodLength or PeriodType.
        /// </summary>
        private void raiseDisplPropCh()
        {
            RaisePropertyChanged(() => TimeInPeriod); 
            RaisePropertyChanged(() => TimeDisplay);
            RaisePropertyChanged(() => TimeInPeriodDisplay);
            RaisePropertyChanged(() => TimeLeftInPeriodDisplay);
            RaisePropertyChanged(() => PeriodDisplay);
        }

        #endregion
    }
}
