/*
 * Holds the zone the face-off view shows as current, and the translated labels for the left,
 * neutral and right zones. On navigation it first registers its handlers. Then, on the first
 * opening of a game, it asks the possession service to reset the zone to neutral. It picks the
 * zone to show and publishes it as a ZoneChangedEvent so other view models receive it. Later
 * ZoneChangedEvents update the stored zone through the same bind method.
 */
using Prism.Events;
using Prism.Regions;
using System;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Client.FaceOff.Events;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Events;

namespace RENTELIO.Selderex.Gui.FaceOff.Possession.ViewModels
{
    public class SelectZoneVM : ViewModelBase, INavigationAware, IRegionMemberLifetime
    {
        IPossessionService _PossessionService;
        IEventAggregator _EventAggregator;
        IFaceOffService _FaceOffService;
        IGameTimeService _GameTimeService;
        IIntermissionService _IntermissonService;
        GameEnums.Zone _CurrentZone;

        public SelectZoneVM(IFaceOffService fo, IEventAggregator agg, IPossessionService poss, IIntermissionService iss, IGameTimeService gts)
        {
            _EventAggregator = agg;
            _PossessionService = poss;
            _FaceOffService = fo;
            _IntermissonService = iss;
            _GameTimeService = gts;
        }

        private void init()
        {
            // The neutral reset is requested before the zone is read below, so the read that
            // follows comes after it.
            if (_IntermissonService.FirstTimeOpenGame)
            {
                Call(() =>
                {
                    _PossessionService.SetCurrentZone(GameEnums.Zone.Neutral);
                });
            }

            ZoneChangedEvent zce = new ZoneChangedEvent();
            // Without possession tracking the shown zone is neutral, whatever the possession
            // service holds; with it, the service's zone is shown.
            if (_FaceOffService.UsePossession)
            {
                zce.NewZone = _PossessionService.GetCurrentZone();
                bind(zce);
            }
            else
            {
                zce.NewZone = GameEnums.Zone.Neutral;
                bind(zce);
            }
            // This is published after the local bind, so this view model already holds the zone
            // when other subscribers react.
            _EventAggregator.GetEvent<ZoneChangedEvent>().Publish(zce);
        }

        private void subscribe()
        {
            EventSubscriptionsService.Subscribe<ZoneChangedEvent>(bind);            

            EventSubscriptionsService.Subscribe<GameInformationChangedEvent>(x => UpdateZone());
            
        
        }

        private void UpdateZone()
        {

        }

       
        /// <summary>
        /// An event without a zone falls back to the possession service: NewZone null and a service
        /// zone of Right gives CurrentZone Right. The field is written directly, so the change is
        /// raised even when the zone is unchanged, unlike through the CurrentZone setter.
        /// </summary>
        private void bind(ZoneChangedEvent ev)
        {
            _CurrentZone = ev.NewZone.HasValue ? ev.NewZone.Value : _PossessionService.GetCurrentZone();
            RaisePropertyChanged(() => CurrentZone);
        }

        public string LeftZone_Label
        {
            get
            {
                // SingleOrDefault throws if several available zones share the same Enum. The
                // suffix is appended after translation, so it is not translated.
                return Translator.Translate(_FaceOffService.AvailableZones.SingleOrDefault(x => x.Enum == GameEnums.Zone.Left).Name) + "(A)";
            }
        }

        public string CenterZone_Label
        {
            get
            {
                return Translator.Translate(_FaceOffService.AvailableZones.SingleOrDefault(x => x.Enum == GameEnums.Zone.Neutral).Name) + "(S)";
            }
        }
                
        public string RightZone_Label
        {
            get
            {
                return Translator.Translate(_FaceOffService.AvailableZones.SingleOrDefault(x => x.Enum == GameEnums.Zone.Right).Name) + "(D)";
            }
        }
                
        public GameEnums.Zone CurrentZone
        {
            get
            {
                return _CurrentZone;
            }
            set
            {
                if (_CurrentZone != value)
                {
                    _CurrentZone = value;
                    RaisePropertyChanged(() => CurrentZone);
                }
            }
        }
                
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Handlers are registered before init publishes its ZoneChangedEvent.
            subscribe();
            init();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this instance when navigating to this view again.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
           
        }
    }
}
