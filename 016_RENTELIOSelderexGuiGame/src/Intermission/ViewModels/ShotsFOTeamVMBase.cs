/*
 * Base view model for one team's grid of player shots and face-offs; a subclass only supplies the
 * team service, whose Team.IsHome decides which half of shared data it uses. While navigated to,
 * it listens for DataSourceChangedEvent to load its rows, GetTeamStatisticsEvent to hand them over
 * and refetch, ContentChangedEvent to mark edits, and connected-client changes to track the shot
 * client. Each row's BindObject is watched so any edit publishes ContentChangedEvent to every
 * listener. Remote fetching loads individual shots first, passes that list on to the face-off
 * fetch, then rebinds the combined result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Extensions;
using RENTELIO.Types.Infrastructure.Messages;

using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using Unity;

namespace RENTELIO.Selderex.Gui.Game.Intermission.ViewModels
{
    public abstract class ShotsFOTeamVMBase : ViewModelBase, INavigationAware, IRegionMemberLifetime
    {
        private IEventAggregator _EventAggregator;
        private IIntermissionStatisticsService _IntermissionStatsService;
        private SubscriptionToken _ConnectedClientST;
        /// <summary>
        /// Period number of the current bind, taken from each DataSourceChangedEvent; null means
        /// totals or no period mode.
        /// </summary>
        private int? CurrentPeriod = null;
        private List<PlayerShotsFODTO> _DataSource;
        private bool _ContentChanged;
        private bool _ShotClientConnected;

        /// <summary>
        /// TeamService is assigned in the subclass constructor body, which runs after this one, and
        /// services arrive later through SetServices, so nothing here may use either.
        /// </summary>
        public ShotsFOTeamVMBase() { GetShotsCommand = new DelegateCommand(performGetShotsCommand); }

        protected abstract ITeamService TeamService { get; }

        /// <summary>
        /// Raised after remotely fetched data has been bound.
        /// </summary>
        public event UpdateSumEvent UpdateSum;

        #region DI
        /// <summary>
        /// Unity calls this after construction, so the event aggregator and statistics service are
        /// null until then.
        /// </summary>
        [InjectionMethod]
        public void SetServices(IEventAggregator ea, IIntermissionStatisticsService iss)
        {
            _EventAggregator = ea;
            _IntermissionStatsService = iss;
        }
        #endregion

        public DelegateCommand GetShotsCommand { get; private set; }

        #region Labels & Selecteds
        public string TeamName_Label { get { return TeamService.Team.Name; } }

        public string Total_Header { get { return Translator.Translate("Total: "); } }
        public string SOG_Header2 { get { return Translator.Translate("SOG: "); } }
        public string FOWon_Header2 { get { return Translator.Translate("FO+: "); } }
        public string FOLost_Header2 { get { return Translator.Translate("FO-: "); } }

        public string JerseyNumber_Header { get { return Translator.Translate("No"); } }
        public string JerseyNumber_ToolTip { get { return Translator.Translate("Jersey Number"); } }
        public string Name_Header { get { return Translator.Translate("Name"); } }
        public string Position_Header { get { return Translator.Translate("Pos"); } }
        public string GoalsBy_Header { get { return Translator.Translate("Goals"); } }
        public string SOG_Header { get { return Translator.Translate("SOG"); } }
        public string FOWon_Header { get { return Translator.Translate("FO+"); } }
        public string FOLost_Header { get { return Translator.Translate("FO-"); } }
        public string ReloadButton_ToolTip { get { return Translator.Translate("Get shots for players in {0} from Shot Client", TeamService.Team.Name); } }
        #endregion

        private void handleContentChanged(ContentChangedEvent payload) { ContentChanged = true; }

        #region Event Handling
        private void handleDataSourceChanged(DataSourceChangedEvent payload)
        {
            // Must be set before bind, which uses it to choose each row's bind object.
            CurrentPeriod = payload.SelectedPeriod;
            bind(payload.DataSource);
        }

        private void handleGetTeamStatistics(GetTeamStatisticsEvent payload) // Use the periodshots that were stored on bind
        {
            // The payload is shared, so home and guest each fill only their own slot in it.
            if (TeamService.Team.IsHome)
                payload.HomeStatistics = DataSource;
            else
                payload.GuestStatistics = DataSource;

            // After handing over its rows, each team also refetches from the shot client.
            performGetShotsCommand();
        }
        #endregion

        #region Binding
        /// <summary>
        /// Handlers are removed from the current rows before SetCurrentBindObject runs on the
        /// incoming list, which may hold the same rows; they are attached again only after
        /// DataSource is replaced. For example CurrentPeriod 1 binds every row to
        /// SetCurrentBindObject(1); a null CurrentPeriod leaves the rows as they arrived.
        /// </summary>
        private void bind(List<PlayerShotsFODTO> datasource)
        {
            unsubscribePropCh();

            if (CurrentPeriod.HasValue)
                datasource.ForEach(x => x.SetCurrentBindObject(CurrentPeriod.Value));

            DataSource = datasource;
            ContentChanged = false;

            subscribePropCh();
        }

        private void bind(ShotsFODTO datasource)
        {
            // Picks this team's half of the combined data.
            if (TeamService.Team.IsHome)
                bind(datasource.PlayerStatisticsHome);
            else
                bind(datasource.PlayerStatisticsGuest);
        }
        #endregion

        #region Subscriptions
        /// <summary>
        /// Removes only the connected-clients subscription by its token; the other three were
        /// registered through EventSubscriptionsService.
        /// </summary>
        private void unsubscribe() { _EventAggregator.GetEvent<InfoClientEventConnectedClients>().Unsubscribe(_ConnectedClientST); }

        private void subscribe()
        {
            var cce = _EventAggregator.GetEvent<InfoClientEventConnectedClients>();
            // The token is kept so unsubscribe can detach this exact handler.
            _ConnectedClientST = cce.Subscribe(x => { updateClientsConnected(); });

            EventSubscriptionsService.Subscribe<DataSourceChangedEvent>(handleDataSourceChanged);
            EventSubscriptionsService.Subscribe<GetTeamStatisticsEvent>(handleGetTeamStatistics);
            EventSubscriptionsService.Subscribe<ContentChangedEvent>(handleContentChanged);
        }

        private void updateClientsConnected()
        {
            // Reads the home or guest connection flag, matching this view model's side.
            if (TeamService.Team.IsHome)
                ShotClientConnected = _IntermissionStatsService.ShotsHomeConnected;
            else
                ShotClientConnected = _IntermissionStatsService.ShotsGuestConnected;
        }
        #endregion

        #region Rebind on ChangePeriod or ContentChanged
        private void unsubscribePropCh()
        {
            if (DataSource != null)
                DataSource.ForEach(x => x.BindObject.PropertyChanged -= PlayerStat_PropertyChanged);
        }

        private void subscribePropCh()
        {
            if (DataSource != null)
                DataSource.ForEach(x => x.BindObject.PropertyChanged += PlayerStat_PropertyChanged);
        }

        /// <summary>
        /// Any property change on any row publishes ContentChangedEvent, which sets ContentChanged
        /// in the main view model and in both team view models.
        /// </summary>
        private void PlayerStat_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) { FireEvent(_EventAggregator, new ContentChangedEvent()); }
        #endregion

        private void performGetShotsCommand()
        {
            Call(() =>
                 {
                     // The face-off fetch is given the list returned by the shot fetch, so both
                     // results end up in one list.
                     var getIndShotsResult = _IntermissionStatsService.GetRemoteIndividualShots(DataSource, TeamService.Team.IsHome, CurrentPeriod);
                     var getIndFOResult = _IntermissionStatsService.GetRemoteIndividualFO(getIndShotsResult.Value, TeamService.Team.IsHome, CurrentPeriod);
                     return Tuple.Create(getIndShotsResult, getIndFOResult);
                 },
                 result =>
                 {
                     var shotsResult = result.Item1;
                     var foResult = result.Item2;

                     // Messages from both calls are merged so the user sees a single error box.
                     var executionResult = new ExecutionResult();
                     executionResult.AddMessages(shotsResult);
                     executionResult.AddMessages(foResult);
                     if (executionResult.HasError) { MessageBoxService.ShowResult(executionResult); }

                     // Rebinds unless both calls report errors; for example a failed shot fetch
                     // with a successful face-off fetch still binds the face-off result.
                     if (!shotsResult.HasError || !foResult.HasError) // Display any data that has been returned
                     {
                         bind(foResult.Value);
                         if (UpdateSum != null) { UpdateSum(this, new EventArgs()); }
                         // bind just cleared ContentChanged; this marks the fetched values as
                         // unsaved again for every listener.
                         FireEvent(_EventAggregator, new ContentChangedEvent());
                     }
                 });
        }

        public List<PlayerShotsFODTO> DataSource
        {
            get { return _DataSource; }
            set
            {
                _DataSource = value;
                RaisePropertyChanged(() => DataSource);
            }
        }

        public bool ContentChanged
        {
            get { return _ContentChanged; }
            set
            {
                if (_ContentChanged == value) { return; }

                _ContentChanged = value;
                RaisePropertyChanged(() => ContentChanged);
            }
        }

        public bool ShotClientConnected
        {
            get { return _ShotClientConnected; }
            set
            {
                if (_ShotClientConnected == value) { return; }

                _ShotClientConnected = value;
                RaisePropertyChanged(() => ShotClientConnected);
            }
        }

        /// <summary>
        /// True only in period mode with period 0 bound; a null CurrentPeriod, as for totals, gives
        /// false.
        /// </summary>
        public bool GWIsEditable { get { return CurrentPeriod.HasValue && CurrentPeriod.Value == 0 && UsePeriods; } }

        public bool UsePeriods { get { return _IntermissionStatsService.UseStatsByPeriod; } }

        #region Navigation
        public bool IsNavigationTarget(NavigationContext navigationContext) { return true; }

        /// <summary>
        /// Leaving detaches the connected-clients handler set up on arrival.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext) { unsubscribe(); }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            subscribe();
            // Sets the connection flag right away instead of waiting for the next
            // connected-clients event.
            updateClientsConnected();
        }
        #endregion
    }
}
