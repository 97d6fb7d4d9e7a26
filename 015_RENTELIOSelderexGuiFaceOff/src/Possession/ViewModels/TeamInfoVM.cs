/*
 * Shows one team's possession time, face-off and icing figures, each for the current period and
 * for the whole game. It also shows where that team stands relative to the current zone and
 * possession. MySide picks the team: through the team service it becomes a home/guest type for the
 * current period, and bind uses that type to fetch every stat from the possession service.
 * Navigating here registers the event handlers and runs bind. Side swaps and event-list changes
 * re-fetch the stats, zone and team changes only re-raise the derived properties, and clock ticks
 * re-raise the two possession displays.
 */
using Prism.Events;
using Prism.Regions;
using System;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using Unity;
using Unity.Resolution;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Client.FaceOff.Events;
using RENTELIO.Selderex.Client.FaceOff.Types;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Events;

namespace RENTELIO.Selderex.Gui.FaceOff.Possession.ViewModels
{
    public class TeamInfoVM : ViewModelBase, INavigationAware, IRegionMemberLifetime
    {
        ITeamService _TeamService;
        IIntermissionService _IntermissionService;
        IPossessionService _PossessionService;
        IEventAggregator _EventAggregator;
        IUnityContainer _Container;
        IFaceOffService _FaceOffService;
        IGameTimeService _GameTimeService;

        public TeamInfoVM(ITeamService t, IIntermissionService iis, IPossessionService poss, IEventAggregator ea, IUnityContainer c)
        {
            _TeamService = t;
            _IntermissionService = iis;
            _PossessionService = poss;
            _EventAggregator = ea;
            _Container = c;
            // IGameTimeService and IFaceOffService are resolved from the container here rather
            // than passed as parameters; the face-off service backs UsePossession.
            _GameTimeService = _Container.Resolve<IGameTimeService>();
            _FaceOffService = c.Resolve<IFaceOffService>();
            
        }

        /// <summary>
        /// This is the home/guest type of the team on MySide in the current period. Every stat
        /// query in bind is keyed by it, so a change of MySide or of sides changes which team's
        /// figures are shown.
        /// </summary>
        public GameEnums.HomeGuest myteamtype
        {
            get { return _TeamService.GetTeamType(MySide, curperno); }
        }

        public GameEnums.HomeGuest? CurrentTeam
        {
            get
            {
                return _PossessionService.GetCurrentTeam();
            }
        }


        public int curperno
        {
            get
            {
                // Throws if the intermission service's current period is not a PeriodLookup, and
                // also when it is null.
                return ((RENTELIO.Selderex.Client.Common.CommonTypes.PeriodLookup)_IntermissionService.CurrentPeriod).Number;
            }
        }

        private void subscribe()
        {

            // A side swap can change which team MySide maps to, so the stats and header are
            // fetched again and the zone and side properties are re-raised.
            EventSubscriptionsService.Subscribe<TeamSidesChangedEvent>(x =>
            {
                bind();
                HandleZoneAndTeamChanged();
            }, null, null, false);


            EventSubscriptionsService.Subscribe<ZoneChangedEvent>(x => HandleZoneAndTeamChanged());

            EventSubscriptionsService.Subscribe<TeamChangedEvent>(x => HandleZoneAndTeamChanged());

            // A changed events list can change the counted stats, so they are fetched again.
            EventSubscriptionsService.Subscribe<EventsListChangedEvent>(x => bind());

            // Clock ticks fetch nothing; they only re-raise the two possession displays, so bound
            // controls re-read the objects already stored.
            EventSubscriptionsService.Subscribe<ClockUpdateEvent>(x => UpdatePoss());
        }

        private void UpdatePoss()
        {
            RaisePropertyChanged(() => TotalPossessionDisplay);
            RaisePropertyChanged(() => PeriodPossessionDisplay);
        }

        private string Increase(string poss)
        {
            // The time is parsed, one unit is added, and it is formatted back; text that does not
            // parse depends on ParseRENTELIOGameTime.
            return (poss.ParseRENTELIOGameTime() + 1).ToRENTELIOGameTimeFormat(true);
        }

        /// <summary>
        /// Only properties computed on read are raised here, because zone and team changes alter
        /// what they return but not the fetched stats.
        /// </summary>
        private void HandleZoneAndTeamChanged()
        {
            RaisePropertyChanged(() => CurrentSide);
            RaisePropertyChanged(() => MyCurrentZone);
            RaisePropertyChanged(() => SelectedSideIsMySide);
        }

        private void bind()
        {
            // Passing null as the period asks for the whole-game figure, and curperno for the
            // current period only. The header is raised because it also depends on MySide and the
            // period.
            RaisePropertyChanged(() => Header_Label);

            PeriodPossessionDisplay = _PossessionService.GetPossessionTime(curperno,myteamtype);
            TotalPossessionDisplay =  _PossessionService.GetPossessionTime(null, myteamtype);

            PeriodFaceOffDisplay = _PossessionService.GetFaceOffs(curperno,myteamtype);
            TotalFaceOffDisplay = _PossessionService.GetFaceOffs(null,myteamtype);

            TotalIcingDisplay = _PossessionService.GetIcings(null, myteamtype);
            PeriodIcingDisplay = _PossessionService.GetIcings(curperno, myteamtype);
        }

        public GameEnums.Zone CalculateMySideType()
        {
            GameEnums.Zone czone = _PossessionService.GetCurrentZone(); //We need this to calculate my faceoff type in zone.

            // Traced cases: zone Left with MySide Left gives Left, and with any other side gives
            // Right. Zone Right with MySide Right gives Left, and with any other side gives Right.
            // Any other zone, such as Neutral, is returned unchanged.
            switch (czone)
            {
                case GameEnums.Zone.Left:
                    return MySide == TeamEnums.Side.Left ? czone : GameEnums.Zone.Right; //If we are the righr side in left zone, then set right FO, otherwise keep zone.

                case GameEnums.Zone.Right:
                    return MySide == TeamEnums.Side.Right ? GameEnums.Zone.Left : czone;

                default:
                    return czone;
            }
        }

        #region IUP

        /// <summary>
        /// Setting a new side fetches every stat again through bind, since all of them are keyed by
        /// the team that side maps to; setting the same side does nothing.
        /// </summary>
        public TeamEnums.Side MySide
        {
            get
            {
                return _MySide;
            }
            set
            {
                if (value != _MySide)
                {
                    _MySide = value;
                 
                    RaisePropertyChanged(() => MySide);
                    bind();       
                }
            }
        }
                
        public string Header_Label
        {
            get
            {            
                return _TeamService.GetTeam(MySide, curperno).Name;
            }
        }

        public string Possession_Label
        {
            get
            {
                return Translator.Translate("Possession");
            }
        }

        public string TimeInPoss_Label
        {
            get
            {
                return Translator.Translate("Time In Poss.");
            }
        }

        public string WonFaceOff_Label
        {
            get
            {
                return Translator.Translate("Won");
            }
        }

        public string LostFaceOff_Label
        {
            get
            {
                return Translator.Translate("Lost");
            }
        }

        public string DefZone_Label
        {
            get
            {
                return Translator.Translate("Defensive zone");
            }
        }

        public string OffZone_Label
        {
            get
            {
                return Translator.Translate("Offensive zone");
            }
        }

        public string NeuZone_Label
        {
            get
            {
                return Translator.Translate("Neutral zone");
            }
        }

        public GameEnums.Zone MyCurrentZone
        {
            get
            {
                return CalculateMySideType();
            }
        }

        /// <summary>
        /// Null while no team holds possession; otherwise the possessing home/guest team is mapped
        /// to the side it plays in the current period.
        /// </summary>
        public TeamEnums.Side? CurrentSide
        {
            get
            {
                return CurrentTeam == null ? (TeamEnums.Side?)null : _TeamService.GetSide(CurrentTeam.Value, curperno);
            }
        }

        /// <summary>
        /// Compares against a nullable side, so it is false whenever no team has possession.
        /// </summary>
        public bool SelectedSideIsMySide
        {
            get
            {
                return MySide == CurrentSide;
            }
        }

        /// <summary>
        /// The display setters raise a change only when the new value differs by !=, so bind can
        /// assign every fetched value without raising for the ones that are unchanged.
        /// </summary>
        public FaceOffStatsDisplay TotalFaceOffDisplay
        {
            get
            {
                return _TotalFaceOffDisplay;
            }
            set
            {
                if (_TotalFaceOffDisplay != value)
                {
                    _TotalFaceOffDisplay = value;
                    RaisePropertyChanged(() => TotalFaceOffDisplay);
                }
            }
        }

        public FaceOffStatsDisplay PeriodFaceOffDisplay
        {
            get
            {
                return _PeriodFaceOffDisplay;
            }
            set
            {
                if (_PeriodFaceOffDisplay != value)
                {
                    _PeriodFaceOffDisplay = value;
                    RaisePropertyChanged(() => PeriodFaceOffDisplay);
                }
            }
        }

        public PossessionDisplay TotalPossessionDisplay
        {
            get
            {
                return _TotalPossessionDisplay;
            }
            set
            {
                if (_TotalPossessionDisplay != value)
                {
                    _TotalPossessionDisplay = value;
                    RaisePropertyChanged(() => TotalPossessionDisplay);
                }
            }
        }

        public PossessionDisplay PeriodPossessionDisplay
        {
            get
            {
                return _PeriodPossessionDisplay;
            }
            set
            {
                if (_PeriodPossessionDisplay != value)
                {
                    _PeriodPossessionDisplay = value;
                    RaisePropertyChanged(() => PeriodPossessionDisplay);
                }
            }
        }

        TeamEnums.Side _MySide;
        FaceOffStatsDisplay _TotalFaceOffDisplay;
        FaceOffStatsDisplay _PeriodFaceOffDisplay;
        PossessionDisplay _TotalPossessionDisplay;
        PossessionDisplay _PeriodPossessionDisplay;

        IcingStatsDisplay _PeriodIcingDisplay;
        public IcingStatsDisplay PeriodIcingDisplay { get {
                return _PeriodIcingDisplay;
            }
            set
            {
                if (value != _PeriodIcingDisplay)
                {
                    _PeriodIcingDisplay = value;
                    RaisePropertyChanged(() => PeriodIcingDisplay);
                }
            } }

        IcingStatsDisplay _TotalIcingDisplay;
        public IcingStatsDisplay TotalIcingDisplay
        {
            get
            {
                return _TotalIcingDisplay;
            }
            set
            {
                if (value != _TotalIcingDisplay)
                {
                    _TotalIcingDisplay = value;
                    RaisePropertyChanged(() => TotalIcingDisplay);
                }
            }
        }

        /// <summary>
        /// Read from the face-off service on each access; this class raises no change notification
        /// for it.
        /// </summary>
        public bool UsePossession
        {
            get
            {
                return _FaceOffService.UsePossession;
            }
        }

        #endregion

        /// <summary>
        /// Handlers are registered before the first bind, and bind fills every stat so the view
        /// shows figures as soon as it is navigated to.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            subscribe();
            bind();
        }

        /// <summary>
        /// Returning true lets Prism reuse this instance when navigating to the view again.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
          
        }
    }
}
