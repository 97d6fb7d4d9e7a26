/*
 * Drives the intermission screen for per-player shots and face-offs, hosting one grid per team.
 * The constructor resolves the home and guest team view models and registers a view for each by
 * name. OnNavigatedTo fills the two team regions with those views and loads data, which reaches
 * the team view models only through DataSourceChangedEvent. Edits in either grid come back as
 * ContentChangedEvent and set ContentChanged, which locks period switching and brings up a save
 * prompt when navigating away. Saving rebuilds a ShotsFODTO from both team view models' DataSource
 * lists, validates it, stores it and reloads the selected period.
 */
using System.Collections.Generic;
using System.Linq;

using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Gui.Common.Reports;
using RENTELIO.Selderex.Gui.Game.Constants;
using RENTELIO.Selderex.Gui.Game.Intermission.Views;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Types.Enums;

using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using Unity;

namespace RENTELIO.Selderex.Gui.Game.Intermission.ViewModels
{
    public class ShotsFOMainVM : ViewModelBase, INavigationAware, IRegionMemberLifetime, IConfirmNavigationRequest
    {
        private IUnityContainer _Container;
        private IEventAggregator _EventAggregator;
        private IRegionManager _RegionManager;
        private IIntermissionStatisticsService _IntermissionStatsService;
        private IIntermissionService _intermissionService;
        /// <summary>
        /// Held as the base type so GetShotsFO can read each side's bound rows when saving.
        /// </summary>
        private ShotsFOTeamVMBase _HomeTeamVM;
        private ShotsFOTeamVMBase _GuestTeamVM;
        /// <summary>
        /// True once any team grid reports an edit; reset only when fresh data is published by
        /// bind.
        /// </summary>
        private bool _ContentChanged;
        private List<Period> _StatPeriods;
        private Period _SelectedPeriod;

        public ShotsFOMainVM(IUnityContainer c, IEventAggregator ea, IRegionManager rm, IIntermissionStatisticsService iss, IIntermissionService iis)
        {
            _Container = c;
            _EventAggregator = ea;
            _RegionManager = rm;
            _IntermissionStatsService = iss;
            _intermissionService = iis;

            // The views must be registered before OnNavigatedTo asks the team regions to navigate
            // to them by name.
            createViews();

            BackCommand = new DelegateCommand(performBackCommand);
            CreateSaveCommand(performSaveCommand);
            UndoCommand = new DelegateCommand(performUndoCommand);
            GetShotsCommand = new DelegateCommand(performGetShots);
            ReportCommand = new DelegateCommand<ReportEnums.Game?>(performGetReportCommand);
        }

        /// <summary>
        /// Returning false lets the region drop this view when it is left, so each visit builds a
        /// new instance, and createViews runs again and registers new team views under the same
        /// names.
        /// </summary>
        public bool KeepAlive { get { return false; } }

        /// <summary>
        /// Each team view model listening to this event writes its rows into its own side of the
        /// payload and then refetches shots from the shot client.
        /// </summary>
        private void performGetShots() { _EventAggregator.GetEvent<GetTeamStatisticsEvent>().Publish(new GetTeamStatisticsEvent()); }

        public DelegateCommand BackCommand { get; private set; }
        public DelegateCommand UndoCommand { get; private set; }
        public DelegateCommand GetShotsCommand { get; private set; }
        public DelegateCommand<ReportEnums.Game?> ReportCommand { get; private set; }

        public string Back_Label { get { return Translator.Translate("Back"); } }
        public string Save_Label { get { return Translator.Translate("Save"); } }
        public string Undo_Label { get { return Translator.Translate("Undo"); } }
        public string PlayerSummary_Label { get { return Translator.Translate("Player Summary..."); } }
        public string Total_Label { get { return Translator.Translate("Total"); } }
        public string IndStats_Label { get { return Translator.Translate("Ind. Statistics"); } }

        private void createViews() // Register strongly typed ViewModels. RegisterType can't handle polymorphism
        {
            // The concrete subclasses are resolved so each one receives its own team service and
            // therefore its own side of the data.
            _HomeTeamVM = _Container.Resolve<ShotsFOHomeTeamVM>();
            _GuestTeamVM = _Container.Resolve<ShotsFOGuestTeamVM>();

            // Registered as object under a name so region navigation in OnNavigatedTo can find
            // them by that name.
            _Container.RegisterInstance<object>("ShotsFOTeamViewHome", new ShotsFOTeamView(_HomeTeamVM)); // No module nitialization because nothing to do
            _Container.RegisterInstance<object>("ShotsFOTeamViewGuest", new ShotsFOTeamView(_GuestTeamVM));
        }

        private void bindPeriodsAndData()
        {
            // In period mode the period list is loaded and its first entry selected; an empty list
            // leaves SelectedPeriod null and bind runs with no period.
            if (_IntermissionStatsService.UseStatsByPeriod)
            {
                StatPeriods = _IntermissionStatsService.GetStatPeriods();
                SelectedPeriod = StatPeriods.FirstOrDefault();
                bind(SelectedPeriod);
                return;
            }

            // Without periods the rows keep their current bind object and the team view models
            // receive a null period.
            bind(null);
        }

        /// <summary>
        /// Fetches ShotsFO from the statistics service and points every player row at one bind
        /// object: setTotal selects index 0, otherwise the period number, e.g. period 2 gives
        /// SetCurrentBindObject(2). Because the conditional checks setTotal first, a null period is
        /// never dereferenced when setTotal is true.
        /// </summary>
        private void bind(Period period, bool setTotal = false)
        {
            Call(() =>
                 {
                     var data = _IntermissionStatsService.ShotsFO;
                     if (period != null || setTotal)
                     {
                         data.PlayerStatisticsHome.ForEach(x => x.SetCurrentBindObject(setTotal ? 0 : period.Number));
                         data.PlayerStatisticsGuest.ForEach(x => x.SetCurrentBindObject(setTotal ? 0 : period.Number));
                     }

                     return data;
                 },
                 result =>
                 {
                     // The team view models only learn about new rows through this event; a total
                     // or no-period bind sends a null SelectedPeriod.
                     FireEvent(_EventAggregator, new DataSourceChangedEvent { DataSource = result, SelectedPeriod = period?.Number });
                     ContentChanged = false;
                 });
        }

        /// <summary>
        /// Reads the lists the grids are bound to, so edits made in the grids are what gets saved.
        /// </summary>
        private ShotsFODTO GetShotsFO() { return new ShotsFODTO(_HomeTeamVM.DataSource, _GuestTeamVM.DataSource); }
        private void handleContentChanged(ContentChangedEvent payload) { ContentChanged = true; }

        #region Commands
        /// <summary>
        /// Leaving through here still passes through ConfirmNavigationRequest, so unsaved edits are
        /// prompted for.
        /// </summary>
        private void performBackCommand() { _RegionManager.RequestNavigate(MainMenuRegionNames.MainContent, "IntermissionMainView"); }

        private void performSaveCommand()
        {
            var shotsFO = GetShotsFO();
            save(shotsFO);
        }

        private void performUndoCommand()
        {
            // Confirming reloads the currently selected period from the service and discards the
            // grid edits.
            if (MessageBoxService.Confirm("Really undo all changes?") == YesNoCancelResult.Yes)
                bind(SelectedPeriod);
        }

        private void performGetReportCommand(ReportEnums.Game? renum) { renum.CreateReport(_Container); }
        #endregion

        /// <summary>
        /// Errors always block the save; messages without errors block it only if the user does not
        /// answer Yes.
        /// </summary>
        private bool checkSave(ShotsFODTO shotsFO)
        {
            var result = _IntermissionStatsService.ValidateSave(shotsFO);
            if (result.HasError) { MessageBoxService.ShowResult(result); return false; }
            if (result.HasMessages)
                if (MessageBoxService.Confirm(result, "Do you still want to save?") != YesNoCancelResult.Yes)
                    return false;

            return true;
        }

        /// <summary>
        /// The optional callback reports the outcome to a pending navigation: true after a
        /// successful save and rebind, false when validation refuses or the save throws.
        /// </summary>
        private void save(ShotsFODTO shotsFO, System.Action<bool> continuationCallback = null)
        {
            if (checkSave(shotsFO))
                Call(() =>
                     {
                         _IntermissionStatsService.Save(shotsFO); return true;
                     },
                     x =>
                     {
                         bind(SelectedPeriod);
                         if (continuationCallback != null) { continuationCallback(true); }
                     }, ex =>
                         {
                             if (continuationCallback != null) { continuationCallback(false); }
                             HandleException(ex);
                         });
            else if (continuationCallback != null) { continuationCallback(false); }
        }

        public bool ContentChanged
        {
            get { return _ContentChanged; }
            set
            {
                if (_ContentChanged == value) { return; }

                _ContentChanged = value;
                // CanChangePeriod is derived from this flag, so its change is announced too.
                RaisePropertyChanged(() => ContentChanged);
                RaisePropertyChanged(() => CanChangePeriod);
            }
        }

        public bool UseStatsByPeriod { get { return _IntermissionStatsService.UseStatsByPeriod; } }

        public void ConfirmNavigationRequest(NavigationContext navigationContext, System.Action<bool> continuationCallback)
        {
            // The callback must be invoked on every path; Prism keeps the navigation waiting until
            // it gets an answer.
            if (!ContentChanged) { continuationCallback(true); return; } // REturn false to cancel navigation

            var yesNoCancelResult = MessageBoxService.Confirm("Do you wish to save the changes?", true);
            switch (yesNoCancelResult)
            {
                case YesNoCancelResult.Cancel: // Do nothing
                    continuationCallback(false);
                    break;
                case YesNoCancelResult.No: // Just navigate on
                    continuationCallback(true);
                    break;
                case YesNoCancelResult.Yes:
                    var shotsFO = GetShotsFO();
                    // The navigation decision is deferred to save, which calls back true only
                    // after the save succeeds.
                    save(shotsFO, continuationCallback);
                    break;
            }
        }

        public List<Period> StatPeriods
        {
            get { return _StatPeriods; }
            set
            {
                _StatPeriods = value;
                RaisePropertyChanged(() => StatPeriods);
            }
        }

        public Period SelectedPeriod
        {
            get { return _SelectedPeriod; }
            set
            {
                // Selecting the same period again does nothing, so no reload happens.
                if (value == _SelectedPeriod) { return; }

                _SelectedPeriod = value;
                // Selecting null loads the totals, using index 0 for every row.
                bind(value, value == null);
                RaisePropertyChanged(() => SelectedPeriod);
            }
        }

        /// <summary>
        /// Switching period is allowed only while there are no unsaved edits, because changing
        /// period rebinds and would drop them.
        /// </summary>
        public bool CanChangePeriod { get { return !ContentChanged; } }

        #region Navigation
        public bool IsNavigationTarget(NavigationContext navigationContext) { return true; }

        /// <summary>
        /// Empties the team regions because this view model is discarded and its team views will be
        /// registered anew next time.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            _RegionManager.RequestNavigate(IntermissionRegions.ShotsFOHome, "EmptyView");
            _RegionManager.RequestNavigate(IntermissionRegions.ShotsFOGuest, "EmptyView");
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Subscribed before loading so edits are tracked from the first bind onward.
            EventSubscriptionsService.AddSubscription<ContentChangedEvent>(_EventAggregator.GetEvent<ContentChangedEvent>().Subscribe(x => { handleContentChanged(x); }));
            _RegionManager.RequestNavigate(IntermissionRegions.ShotsFOHome, "ShotsFOTeamViewHome");
            _RegionManager.RequestNavigate(IntermissionRegions.ShotsFOGuest, "ShotsFOTeamViewGuest");
            // Runs after the team regions are filled, since bind ends by publishing
            // DataSourceChangedEvent, which the team view models subscribe to when they are
            // navigated to.
            bindPeriodsAndData();
        }
        #endregion
    }
}
