/*
 * Backs the set-clock dialog. InitVM copies the service's current period and time into editable
 * values and builds commands that move the chosen period between 1 and the last available period.
 * The new time stays a string until InputValid parses it and checks it against the chosen period's
 * length. Saving parses it again and sends period and time to the service.
 */
using Prism.Commands;
using RENTELIO.Selderex.Client.GameClock.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Selderex.Gui.GameClock.Clock.ViewModels
{
    public class SetClockVM : DialogVMBase
    {
        private IGameClockService _GameClockService;

        private string _NewTime;
        private ClockPeriod _NewPeriod;

        public SetClockVM(IGameClockService gcs)
        {
            _GameClockService = gcs;
        }

        /// <summary>
        /// These are null until InitVM runs.
        /// </summary>
        public DelegateCommand NextPeriod { get; set; }
        public DelegateCommand PrevPeriod { get; set; }

        public string Header_Label { get { return this.Translator.Translate("Set current time"); } }

        public string Period_Label { get { return this.Translator.Translate("Period"); } }
        public string GameTime_Label { get { return this.Translator.Translate("Time"); } }

        public void InitVM()
        {
            // InitVM must run before the dialog reads InputValid or the period commands, since
            // both use NewPeriod.
            this.NewTime = _GameClockService.GetGameClockInfo().TimeInPeriodDisplay;
            this.NewPeriod = new ClockPeriod() { Period = _GameClockService.GetGameClockInfo().PeriodNo, PeriodDisplay = _GameClockService.GetGameClockInfo().PeriodDisplay };

            this.NextPeriod = new DelegateCommand(() => {
                this.changePeriod(1);
            }, () => _GameClockService.GetLastAvailablePeriod() > this.NewPeriod.Period);

            this.PrevPeriod = new DelegateCommand(() => {
                this.changePeriod(-1);
            }, () => this.NewPeriod.Period > 1);
        }

        private void changePeriod(int p)
        {
            if (this.NewPeriod == null) return;
            // A new object is created so the setter's reference check sees a change and
            // re-validates. The display is the plain number: period 2 plus 1 gives Period 3,
            // display "3".
            this.NewPeriod = new ClockPeriod() { Period = this.NewPeriod.Period + p, PeriodDisplay = (this.NewPeriod.Period + p).ToString() };
            this.NextPeriod.RaiseCanExecuteChanged();
            this.PrevPeriod.RaiseCanExecuteChanged();
        }

        public string NewTime
        {
            get { return _NewTime; }
            set
            {
                if (value == _NewTime)
                    return;

                _NewTime = value;
                RaisePropertyChanged(() => this.NewTime);
                RaisePropertyChanged(() => this.InputValid);

            }
        }

        public ClockPeriod NewPeriod
        {
            get { return _NewPeriod; }
            set
            {
                if (_NewPeriod == value)
                    return;

                _NewPeriod = value;
                RaisePropertyChanged(() => this.NewPeriod);
                RaisePropertyChanged(() => this.InputValid);
            }
        }

        /// <summary>
        /// The time must parse and must not be longer than the chosen period. For example, 25:00 in a
        /// 20-minute period is rejected.
        /// </summary>
        public override bool InputValid
        {
            get
            {
                var time = this.NewTime.ParseRENTELIOGameTime();

                if (!time.HasValue)
                    return false;

                // The chosen period's length is read from the service for each validation.
                if (time.Value > _GameClockService.GetPeriodLength(this.NewPeriod.Period))
                    return false;

                return true;
            }
        }

        protected override void performSave()
        {
            this.Call(() => {
                // The parsed time is used without a check, so saving depends on InputValid having
                // been true.
                _GameClockService.Set(this.NewPeriod.Period, this.NewTime.ParseRENTELIOGameTime().Value, false);
            });
        }
    }

    /// <summary>
    /// Pairs a period number with its display text for the dialog.
    /// </summary>
    public class ClockPeriod
    {
        public int Period { get; set; }
        public string PeriodDisplay { get; set; }
    }
}
