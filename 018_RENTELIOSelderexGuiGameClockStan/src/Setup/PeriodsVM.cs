/*
 * Backs the game setup page. It starts from the default period setup and takes a game number. On
 * Start it checks the input, initialises the game clock service, opens the button listener, sets
 * the shell header to the game and moves the main region to MainView. Checking and initialisation
 * run in the first lambda handed to Call, from ViewModelBase, and the remaining steps run in the
 * second. PeriodSetup and GameNumber are bound by the view and raise change notices only on real
 * changes.
 */
using System;
using System.Windows;

using Prism.Commands;
using Prism.Events;
using Prism.Regions;

using RENTELIO.Selderex.Client.GameClock.Contracts;
using RENTELIO.Selderex.Client.GameClock.Types.Setup;
using RENTELIO.Selderex.Gui.GameClock.Main;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Extensions;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.GameClock.StandAlone.Setup
{
    public class PeriodsVM : ViewModelBase
    {
        private IEventAggregator _EventAggregator;
        private IRegionManager _RegionManager;
        private IGameClockService _GameClockService;
        private Periods _PeriodSetup;
        private int? _GameNumber;

        public PeriodsVM(IEventAggregator ea, IRegionManager rm, IGameClockService gcs)
        {
            _EventAggregator = ea;
            _RegionManager = rm;
            _GameClockService = gcs;
            // Every new instance starts from Periods.CreateDefaultSetup, so the page opens with
            // default values each time it is built.
            PeriodSetup = Periods.CreateDefaultSetup();
            StartCommand = new DelegateCommand(performStartCommand);
        }

        public DelegateCommand StartCommand { get; private set; }

        /// <summary>
        /// string.Format with no arguments returns the text unchanged, so each label is a fixed
        /// English string.
        /// </summary>
        public string Header_Label { get { return string.Format("Period setup"); } }
        public string Regular_Label { get { return string.Format("Regular"); } }
        public string OT_Label { get { return string.Format("OT"); } }
        public string GWS_Label { get { return string.Format("GWS"); } }
        public string AllowOT_Label { get { return string.Format("Allow OT"); } }
        public string AllowGWS_Label { get { return string.Format("Allow GWS"); } }
        public string Count_Label { get { return string.Format("Count"); } }
        public string Length_Label { get { return string.Format("Length"); } }
        public string UnlimitedInfo_Label { get { return string.Format("Count 0 = Unlimited OT"); } }
        public string Start_Label { get { return string.Format("Start"); } }
        public string GameNumber_Label { get { return string.Format("Game Number"); } }
        public string Game_Label { get { return string.Format("Game Information"); } }

        /// <summary>
        /// A port that cannot be opened is reported with the configured ButtonPort and the error
        /// text. The exception is caught, so setup still goes on to the header and navigation.
        /// </summary>
        private void tryInitButtonListener()
        {
            try
            {
                _GameClockService.InitializeBtnListener();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Could not open port '{0}'. The message is:\n{1}", _GameClockService.Settings.ButtonPort, ex.Message));
            }
        }

        private void performStartCommand()
        {
            Call<bool>(() =>
            {
                // A missing game number stops Start before the service is touched.
                if (!GameNumber.HasValue)
                    throw new MessageException("Game Number måste anges");
                // Unlimited overtime (OT allowed with Count 0) may not be combined with GWS. Allow
                // true, Count 0 and GWS allowed throws, while Count 2 with GWS allowed passes.
                if (PeriodSetup.OT.Allow && PeriodSetup.OT.Count == 0 && PeriodSetup.GWS.Allow)
                    throw new Exception("Unlimited OT and GWS is not allowed together");

                // The second argument is null here; SendTestVM passes 1 in the same position.
                _GameClockService.Initialize(PeriodSetup, null, GameNumber.Value);
                return true;
            },
            x =>
            {
                tryInitButtonListener();
                _EventAggregator.FireEvent(new SetShellHeaderEvent
                {
                    Header = Translator.Translate("Game {0}", GameNumber.Value)
                });
                // Navigation comes last, after the listener attempt and the header update.
                _RegionManager.RequestNavigate(Constants.RegionNamesShell.MainContent, typeof(MainView).FullName);
            });
        }

        public Periods PeriodSetup
        {
            get { return _PeriodSetup; }
            set
            {
                if (_PeriodSetup != value)
                {
                    _PeriodSetup = value;
                    RaisePropertyChanged(() => PeriodSetup);
                }
            }
        }

        public int? GameNumber
        {
            get { return _GameNumber; }
            set
            {
                // Nullable comparison: going from null to 5 raises a notice, going from 5 to 5
                // does not.
                if (_GameNumber != value)
                {
                    _GameNumber = value;
                    RaisePropertyChanged(() => GameNumber);
                }
            }
        }
    }
}
