/*
 * Tracks the rink zone shown for the game and opens a popup to register a zone entry. Navigating
 * to the view calls SubscribeEvents, and navigating away unsubscribes using the two stored tokens.
 * Zone-change events set CurrentZone. Zone-entry events are accepted only for the team that
 * currently has possession. IsRegisteringZoneEntry blocks further popups until the cancel command
 * clears it.
 */
namespace RENTELIO.Selderex.Gui.FaceOff.Rink.ViewModels
{
    using Prism.Events;
    using RENTELIO.Base.Enums;
    using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;
    using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
    using Prism.Regions;
    using RENTELIO.Selderex.Gui.Infrastructure.Base;
    using RENTELIO.Selderex.Client.FaceOff.Events;
    using Prism.Commands;
    using System;
    public class RinkViewVM : ViewModelBase, INavigationAware, IRegionMemberLifetime
    {

        private IPossessionService _PossessionService;
        private IEventAggregator _EventAggregator;
        private IFaceOffService _FaceOffService;
        private SubscriptionToken _ZoneChangeToken;
        private SubscriptionToken _ZoneEntryToken;
        private IRegionManager _RegionManager;

        public RinkViewVM(IEventAggregator agg, IPossessionService poss, IFaceOffService fo, IEventSubscriptionsService eventSubscriptionsService, IRegionManager regionManager) : base()
        {
            this._FaceOffService = fo;
            this._RegionManager = regionManager;
            this._EventAggregator = agg;
            this._PossessionService = poss;

            
            // The local command is registered with the shared Commands.CancelZoneEntryCommand, so
            // running that shared command also runs CancelZoneEntry and clears the registration
            // flag.
            this.CancelZoneEntryCommand = new DelegateCommand(this.CancelZoneEntry);
            Commands.CancelZoneEntryCommand.RegisterCommand(this.CancelZoneEntryCommand);
        }

        public DelegateCommand CancelZoneEntryCommand { get; set; }

        /// <summary>
        /// Backs CurrentZone; the setter raises a change notification only when the zone really
        /// differs.
        /// </summary>
        private GameEnums.Zone _CurrentZone;
        public GameEnums.Zone CurrentZone
        {
            get
            {
                return this._CurrentZone;
            }
            set
            {
                if (this._CurrentZone != value)
                {
                    this._CurrentZone = value;
                    this.RaisePropertyChanged(() => this.CurrentZone);
                }
            }
        }

        /// <summary>
        /// When the event carries no NewZone, the possession service's current zone is used
        /// instead, so CurrentZone is always set to a concrete zone.
        /// </summary>
        private void bind(ZoneChangedEvent ev)
        {
            this.CurrentZone = ev.NewZone.HasValue ? ev.NewZone.Value : this._PossessionService.GetCurrentZone();
        }

        private void CancelZoneEntry()
        {
            this.IsRegisteringZoneEntry = false;
        }
        public void SubscribeEvents()
        {
            // The filter delegate lets through only events whose Team equals the team in
            // possession, and the handler runs on the UI thread. HandleZoneEntry repeats the same
            // team check.
            this._ZoneEntryToken = this.EventSubscriptionsService.Subscribe<Gui.FaceOff.Register.RegisterZoneEntryEvent>((x) => this.HandleZoneEntry(x), ThreadOption.UIThread, (x) =>
            {
                var currentTeam = this._PossessionService.GetCurrentTeam();
                if (currentTeam != x.Team)
                {
                    return false;
                }
                return true;
            }, true);
            // Zone changes are subscribed with null thread option and filter arguments, unlike the
            // UI-thread, team-filtered zone-entry subscription above.
            this._ZoneChangeToken = this.EventSubscriptionsService.Subscribe<ZoneChangedEvent>(this.bind, null, null, true);
        }

        private bool _IsRegisteringZoneEntry;

        public bool IsRegisteringZoneEntry
        {
            get
            {
                return this._IsRegisteringZoneEntry;
            }
            set
            {
                if (this._IsRegisteringZoneEntry != value)
                {
                    this._IsRegisteringZoneEntry = value;
                    this.RaisePropertyChanged(() => this.IsRegisteringZoneEntry);
                }
            }
        }

        /// <summary>
        /// Opens the registration popup at most once at a time. Events for the other team are
        /// dropped, and so is any event arriving while a registration is already open.
        /// </summary>
        private void HandleZoneEntry(Gui.FaceOff.Register.RegisterZoneEntryEvent payload)
        {
            var currentTeam = this._PossessionService.GetCurrentTeam();
            if (currentTeam != payload.Team)
            {
                return;
            }

            if(this.IsRegisteringZoneEntry)
            {
                return;
            }
            // The flag is set before navigation starts, so a second zone-entry event arriving
            // meanwhile returns early at the check above. The navigation callback does not reset
            // the flag; only CancelZoneEntry clears it.
            this.IsRegisteringZoneEntry = true;
            var parameters = new NavigationParameters();
            parameters.Add("NavigationParameterZone", payload.Zone.ToString());
            parameters.Add("NavigationParameterTeam", currentTeam.ToString());
            parameters.Add("NavigationParameterTime", payload.TimeInPeriod.ToString());

            // Zone, team and time travel as string query parameters appended to the popup type's
            // full name, forming the relative URI that is navigated into "ZoneEntryPopupRegion".
            var uriZoneEntryPopup = new Uri(typeof(Gui.FaceOff.Register.Views.RegisterZoneEntryPopup).FullName + parameters.ToString(), UriKind.Relative);
            this._RegionManager.RequestNavigate("ZoneEntryPopupRegion", uriZoneEntryPopup, (NavigationResult res) =>
            {

            });
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            this.SubscribeEvents();
            return;
        }

        /// <summary>
        /// Returning true lets Prism reuse this same instance for every navigation request to the
        /// view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// The tokens stored by SubscribeEvents are what identify the subscriptions to remove here.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            this.EventSubscriptionsService.Unsubscribe<ZoneChangedEvent>(this._ZoneChangeToken);
            this.EventSubscriptionsService.Unsubscribe<RENTELIO.Selderex.Gui.FaceOff.Register.RegisterZoneEntryEvent>(this._ZoneEntryToken);
        }
    }
}
