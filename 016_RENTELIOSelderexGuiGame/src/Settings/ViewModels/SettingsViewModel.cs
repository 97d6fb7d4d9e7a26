/*
 * Backs the settings screen by loading settings and game period choices from services each time
 * the view is navigated to. It tracks unsaved edits in a dirty flag. bind subscribes to the
 * settings object's PropertyChanged, so any edit sets ContentChanged, and choosing a different
 * period sets it too. save does nothing when the flag is clear. Otherwise it sends period rules
 * only for a changed selection, persists the settings, and resets the flag in Call's second
 * delegate. It runs both from the save command and when the user navigates away. The other
 * commands open links, start remote support, refresh penalties or broadcast clock visibility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.SettingsManager;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using Prism.Commands;
using Prism.Regions;
using Prism.Ioc;
using System.Diagnostics;
using Prism.Mvvm;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Manual;
using RENTELIO.Base;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.Game.Settings.ViewModels
{
    public class SettingsViewModel : ViewModelBase, INavigationAware
    {
        /// <summary>
        /// Opened through the shell's default handler by navigateObvolin.
        /// </summary>
        const string ObvolinURL = "http://www.vendor.example";

        private IGuiSetup _GuiSetup;
        private ISettingsService _SettingsService;
        private IGameInformationService _GameInformationService;
        private ILoginContext _LoginContext;
        private IPenaltyService _PenaltyService;
        private ISupportProvider _SupportProvider;
        public DelegateCommand NavigateManual { get; private set; }
        public DelegateCommand NavigateObvolinCommand { get; private set; }
        public DelegateCommand UpdatePenaltiesCommand { get; private set; }
        public DelegateCommand LaunchTeamviewer { get; private set; }
        public DelegateCommand ShowClockCommand { get; }
        public DelegateCommand HideClockCommand { get; }

        /// <summary>
        /// Only stores services and wires commands; no data is loaded here, because bind runs on
        /// every OnNavigatedTo.
        /// </summary>
        public SettingsViewModel(IGuiSetup gs
            , ISettingsService ses
            , IGameInformationService gis
            , ILoginContext lc
            , IPenaltyService ps
            , ISupportProvider supportProvider
            )
        {
            _GuiSetup = gs;
            _LoginContext = lc;
            _SettingsService = ses;
            _PenaltyService = ps;
            _SupportProvider = supportProvider;
            _GameInformationService = gis;
            NavigateObvolinCommand = new DelegateCommand(navigateObvolin);
            NavigateManual = new DelegateCommand(navigateToManual);
            UpdatePenaltiesCommand = new DelegateCommand(updatePenalties);
            LaunchTeamviewer = new DelegateCommand(() => _SupportProvider.LaunchTeamviewer());
            //clock
            HideClockCommand = new DelegateCommand(PerformHideClockCommand);
            ShowClockCommand = new DelegateCommand(PerformShowClockCommand);
            // The base class builds the save command around save, the same method OnNavigatedFrom
            // calls, so both paths share the dirty check.
            CreateSaveCommand(save);
        }

        public string GameLogUser_Label
        {
            get { return Translator.Translate("Game opened by"); }
        }
        public string UpdateInterval_Header
        {
            get { return Translator.Translate("Update Game Time interval"); }
        }
        public string Minutes_Title
        {
            get { return Translator.Translate("Minutes"); }
        }
        public string DisplayChat_Header
        {
            get { return Translator.Translate("Display Chat"); }
        }
        public string Yes_Title
        {
            get { return Translator.Translate("Yes"); }
        }
        public string No_Title
        {
            get { return Translator.Translate("No"); }
        }
        public string UpdatePenalties_Title
        {
            get { return Translator.Translate("Update penalties"); }
        }
        public string Save_Title
        {
            get { return Translator.Translate("Save"); }
        }
        public string Period
        {
            get { return Translator.Translate("Period Settings"); }
        }

        public string CurrentVersion
        {
            get
            {
                var version = Assembly.GetExecutingAssembly().GetName().Version;
                return Translator.Translate("{0} Version: {1}.{2}", _GuiSetup.ApplicationName, version.Major, version.Minor);
            }
        }

        #region Clock

        public string ShowClock_Label
        {
            get { return Translator.Translate("Show Clock"); }
        }
        public string HideClock_Label
        {
            get { return Translator.Translate("Hide Clock"); }
        }

        /// <summary>
        /// The property is set before executing so the value sent to every handler of the composite
        /// command matches what the view binds to; here that value is false.
        /// </summary>
        private void PerformHideClockCommand()
        {
            ShowClock = false;
            Commands.ShowHideClockCommand.Execute(ShowClock);
        }
        private void PerformShowClockCommand()
        {
            ShowClock = true;
            Commands.ShowHideClockCommand.Execute(ShowClock);
        }

        #endregion

        /// <summary>
        /// Detaches from the previous settings object before replacing it, so repeated navigation
        /// neither stacks handlers nor lets a stale object keep marking the screen dirty.
        /// </summary>
        private void bind()
        {
            if (SettingsData != null)
                SettingsData.PropertyChanged -= SettingsData_PropertyChanged;

            SettingsData = _SettingsService.GetSettings();
            if (SettingsData != null)
                SettingsData.PropertyChanged += SettingsData_PropertyChanged;

            GamePeriodParameters = _GameInformationService.GamePeriodParameters;

            var selectedPeriodsId = _GameInformationService.SelectedGamePeriodParameterId;
            if (selectedPeriodsId != null)
            {
                // Single throws if no period, or more than one, has the stored id; a null id
                // leaves SelectedPeriod unchanged.
                SelectedPeriod = GamePeriodParameters.Single(x => x.Id == selectedPeriodsId.Value);
            }
            // The SelectedPeriod assignment above sets ContentChanged, so it is cleared here and
            // only later user edits count as changes.
            ContentChanged = false;
        }

        private void navigateObvolin()
        {
            Process.Start(new ProcessStartInfo(ObvolinURL) { UseShellExecute = true });
        }

        private void navigateToManual()
        {
            var link = _SettingsService.ManualLink;
            // A null or empty link fails before any process is started; failures while starting it
            // are rewrapped as MessageException.
            if (string.IsNullOrEmpty(link))
                throw new NullReferenceException("Manual link is missing!");
            try
            {
                Process.Start(new ProcessStartInfo(link) { UseShellExecute = true });
            }
            catch (Exception e)
            {
                throw new MessageException(e);
            }
        }

        private void updatePenalties()
        {
            Call(() =>
            {
                _PenaltyService.UpdateServedByAndTimes();
            });
        }
        private void save()
        {
            if (!ContentChanged) return;
            Call(() =>
            {
                // With no stored id (null), any selected period compares as different and is sent.
                var oldId = _GameInformationService.SelectedGamePeriodParameterId;
                // Period rules are only sent when a period is selected and the selection
                // differs from the stored one.
                if (SelectedPeriod != null && oldId != SelectedPeriod.Id)
                    _GameInformationService.UpdatePeriodSettings(SelectedPeriod);

                // Settings are saved whenever the flag is set, even if the period did not change.
                _SettingsService.Save(SettingsData);
                return true;
            },
            x =>
            {
                ContentChanged = false;
            });
        }

        /// <summary>
        /// Read from the service on each access; nothing is cached here.
        /// </summary>
        public IList<GameLogUserDisplay> LoggedUsers => _GameInformationService.LoggedUsers;

        private bool _ContentChanged;
        public bool ContentChanged
        {
            get { return _ContentChanged; }
            set
            {
                if (_ContentChanged == value) return;
                _ContentChanged = value; RaisePropertyChanged(() => ContentChanged);
            }
        }

        /// <summary>
        /// Fixed bounds, 1 and 5, exposed for binding the update interval.
        /// </summary>
        public int MinUpdateMinutes
        {
            get { return 1; }
        }

        public int MaxUpdateMinutes
        {
            get { return 5; }
        }

        /// <summary>
        /// Any property change on the settings object counts as an edit; no property names are
        /// filtered.
        /// </summary>
        private void SettingsData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            ContentChanged = true;
        }

        SELDEREXSettings _SettingsData;
        public SELDEREXSettings SettingsData
        {
            get
            {
                return _SettingsData;
            }
            set
            {
                if (_SettingsData == value) return;
                _SettingsData = value; RaisePropertyChanged(() => SettingsData);
            }
        }

        public GamePeriodParameter _SelectedPeriod;
        public GamePeriodParameter SelectedPeriod
        {
            get { return _SelectedPeriod; }
            // Any real change marks the screen dirty, including the assignment made by bind, which
            // is why bind clears the flag afterwards.
            set { if (_SelectedPeriod != value) { _SelectedPeriod = value; RaisePropertyChanged(() => SelectedPeriod); ContentChanged = true; } }
        }

        private List<GamePeriodParameter> _GamePeriodParameters;
        public List<GamePeriodParameter> GamePeriodParameters
        {
            get { return _GamePeriodParameters; }
            // No equality check, so every assignment raises a notification.
            set { _GamePeriodParameters = value; RaisePropertyChanged(() => GamePeriodParameters); }
        }

        private bool _ShowClock;
        /// <summary>
        /// Starts false and is not loaded from the settings service; in this class only the two
        /// clock commands change it.
        /// </summary>
        public bool ShowClock
        {
            get
            {
                return _ShowClock;
            }
            set
            {
                if (_ShowClock == value) return;
                _ShowClock = value; RaisePropertyChanged(() => ShowClock);
            }
        }

        public bool IsSysAdmin
        {
            // Both permission flags read the current user on each access and are false when no
            // login context was injected.
            get { return _LoginContext != null && _LoginContext.User.IsSysAdmin; }
        }

        public bool CanChangePeriod
        {
            get { return _LoginContext != null && _LoginContext.User.CanUpdatePublishGames; }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes Prism reuse this existing view model for every navigation
            // request to the view.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Leaving the screen auto-saves; save returns at once when nothing changed.
            save();
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            Call(() =>
            {
                // Reloads from the services on each visit, replacing the settings object and
                // resetting the dirty flag.
                bind();
            });
        }
    }
}
