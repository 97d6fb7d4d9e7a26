/*
 * Holds the user-changeable clock options kept in the application's stored settings: the button
 * serial port, counting direction, drift correction and whether to log clock evaluation. Load
 * copies the stored values into the object and returns it for chaining, and Save writes them back
 * and persists them. Each setter raises a notification only on a real change.
 */
using Prism.Mvvm;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Client.GameClock.Properties;

namespace RENTELIO.Selderex.Client.GameClock.Types
{
    public class Settings : NotificationObject
    {
        private bool _CountDownwards;
        private double? _DiffPercents;
        private bool _EvaluateClock;

        public string ButtonPort { get; set; }

        /// <summary>
        /// Derived only from CountDownwards, so it has no setter and raises no change notification
        /// of its own.
        /// </summary>
        public bool CountUpwards { get { return !CountDownwards; } }
        public bool CountDownwards
        {
            get { return _CountDownwards; }
            set
            {
                if (_CountDownwards == value)
                {
                    return;
                }
                _CountDownwards = value;
                RaisePropertyChanged(() => CountDownwards);
            }
        }

        /// <summary>
        /// Nullable here, while Save writes a null value as 0.
        /// </summary>
        public double? DiffPercents
        {
            get { return _DiffPercents; }
            set
            {
                if (_DiffPercents == value)
                {
                    return;
                }
                _DiffPercents = value;
                RaisePropertyChanged(() => DiffPercents);
            }
        }

        public bool EvaluateClock
        {
            get { return _EvaluateClock; }
            set
            {
                if (_EvaluateClock == value)
                {
                    return;
                }
                _EvaluateClock = value;
                RaisePropertyChanged(() => EvaluateClock);
            }
        }

        public Settings Load()
        {
            // The setters above compare before assigning, so loading values equal to the current
            // ones raises no notifications.
            this.ButtonPort = Properties.Settings.Default.ButtonPort;
            this.CountDownwards = Properties.Settings.Default.CountDownwards;
            this.DiffPercents = Properties.Settings.Default.DiffPercents;
            this.EvaluateClock = Properties.Settings.Default.EvaluateClock;
            return this;
        }

        public void Save()
        {
            Properties.Settings.Default.ButtonPort = this.ButtonPort;
            Properties.Settings.Default.CountDownwards = this.CountDownwards;
            Properties.Settings.Default.DiffPercents = this.DiffPercents.GetValueOrDefault();
            Properties.Settings.Default.EvaluateClock = this.EvaluateClock;
            Properties.Settings.Default.Save();
        }
    }
}
