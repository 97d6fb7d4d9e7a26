/*
 * Tracks which side of the rink has possession and exposes the left and right teams for a
 * team-selection view. Each navigation to the view builds its command, subscribes to side, team
 * and game-information events, and binds once. The event handlers take the possession service's
 * home or guest value and ask the team service which side that team plays on in the current
 * period. The result is stored in CurrentTeam, which is cleared when an event asks for it or when
 * no period is running. The side teams and their labels are computed from the current period
 * number on every read.
 */
using Prism.Events;
using Prism.Ioc;
using Prism.Regions;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using System;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.FaceOff.Events;
using Unity;
using RENTELIO.Selderex.Client.FaceOff;
using Prism.Commands;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Gui.FaceOff.Possession.ViewModels
{
    public class SelectTeamVM : ViewModelBase, INavigationAware, IRegionMemberLifetime
    {
        IPossessionService _PossessionService;
        IEventAggregator _EventAggregator;
        ITeamService _TeamService;
        IFaceOffService _FaceOffService;
        IIntermissionService _IntermissonService;
        IGameTimeService _GameTimeService;

        public SelectTeamVM(
            IEventAggregator agg,
            IPossessionService poss,
            ITeamService ts,
            IIntermissionService iis,
            IFaceOffService fo,
            IGameTimeService gts)
            : base()
        {
            _EventAggregator = agg;
            _PossessionService = poss;
            _TeamService = ts;
            _GameTimeService= gts;

            _IntermissonService = iis;
            _FaceOffService = fo;
        }

        void registerCommands()
        {
            // The None button does not clear possession itself; it runs bind, which reads the side
            // again from the possession service.
            NoneClick = new DelegateCommand(() => this.bind());
            RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings
        }

        #region Properties


        /// <summary>
        /// The home team gets the "(K)" suffix and any other team "(L)"; the label follows
        /// RightSideTeam, so it changes with the period.
        /// </summary>
        public string RightSide_Label => RightSideTeam.IsHome ?
            RightSideTeam.ShortName + "(K)" :
            RightSideTeam.ShortName + "(L)";

        public string LeftSide_Label => LeftSideTeam.IsHome ?
            LeftSideTeam.ShortName + "(K)" :
            LeftSideTeam.ShortName + "(L)";

        public string None_Label => Translator.Translate("None");

        public DelegateCommand NoneClick { get; set; }
        #endregion



        #region Event Subscriptions
        void subscribe()
        {
            // Side swaps are handled on the UI thread and trigger a full rebind, because the left
            // and right teams and their labels change with them.
            EventSubscriptionsService.Subscribe<TeamSidesChangedEvent>(x => bind(), ThreadOption.UIThread, null, true);

            EventSubscriptionsService.Subscribe<TeamChangedEvent>(handleTeamChanged);

            EventSubscriptionsService.Subscribe<GameInformationChangedEvent>(handleGameinformationChanged, null, null, false);
        }

        void handleTeamChanged(TeamChangedEvent e)
        {
            // SetToNull clears the side; otherwise the event's team is used, falling back to the
            // possession service when the event carries none.
            if (e.SetToNull)
            {
                CurrentTeam = null;
            }
            else
            {
                CurrentTeam = CalculateSideForCurrentTeam(e.Team ?? _PossessionService.GetCurrentTeam());
            }
        }

        void handleGameinformationChanged(GameInformationChangedEvent ge)
        {
            // When the period has not started or has ended, no side is marked as having
            // possession.
            if (_IntermissonService.CurrentPeriod.IsEnded || !_IntermissonService.CurrentPeriod.IsStarted)
            {
                CurrentTeam = null;
            }
            else
            {
                CurrentTeam = CalculateSideForCurrentTeam(_PossessionService.GetCurrentTeam());
            }
        }

        /// <summary>
        /// Passes an event with no team, so the possession service's value is used. It then
        /// notifies the computed side properties, which raise nothing on their own when the period
        /// or sides change.
        /// </summary>
        void bind()
        {
            handleTeamChanged(new TeamChangedEvent() { SetToNull = false });
            RaisePropertyChanged(() => CurrentTeam);
            RaisePropertyChanged(() => LeftSideTeam);
            RaisePropertyChanged(() => LeftSide_Label);
            RaisePropertyChanged(() => RightSideTeam);
            RaisePropertyChanged(() => RightSide_Label);
        }

        /// <summary>
        /// Maps home or guest to the side that team plays on in the current period: Guest, with the
        /// guest team on the right, gives Right. A value that is still null after the fallback
        /// gives null.
        /// </summary>
        TeamEnums.Side? CalculateSideForCurrentTeam(GameEnums.HomeGuest? team = null)
        {
            var posss_team = team ?? _PossessionService.GetCurrentTeam();

            if (posss_team == GameEnums.HomeGuest.Home)
            {
                return _TeamService.GetSide(_TeamService.HomeTeam, _IntermissonService.CurrentPeriod.Number);
            }
            else if (posss_team == GameEnums.HomeGuest.Guest)
            {
                return _TeamService.GetSide(_TeamService.GuestTeam, _IntermissonService.CurrentPeriod.Number);
            }

            return null;
        }
        #endregion Event Subscriptions

        #region Properties

        /// <summary>
        /// Gives the home team when its side for the current period is Left, otherwise the guest
        /// team; RightSideTeam makes the mirror check from the guest side.
        /// </summary>
        public Team LeftSideTeam => _TeamService.HomeTeamSide(_IntermissonService.CurrentPeriod.Number) == TeamEnums.Side.Left ?
            _TeamService.HomeTeam :
            _TeamService.GuestTeam;

        public Team RightSideTeam => _TeamService.GuestTeamSide(_IntermissonService.CurrentPeriod.Number) == TeamEnums.Side.Right ?
            _TeamService.GuestTeam :
            _TeamService.HomeTeam;


        TeamEnums.Side? _CurrentTeam;
        public TeamEnums.Side? CurrentTeam
        {
            get { return _CurrentTeam; }
            // Notifies on every set, even when the value is unchanged.
            set
            {
                _CurrentTeam = value;
                RaisePropertyChanged(() => CurrentTeam);
            }
        }

        #endregion

        #region Region Events

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            registerCommands();

            subscribe();

            bind();
        }


        /// <summary>
        /// Returning true lets Prism reuse this instance for any navigation request to the view, so
        /// OnNavigatedTo runs again on the same object.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }
        #endregion



    }
}
