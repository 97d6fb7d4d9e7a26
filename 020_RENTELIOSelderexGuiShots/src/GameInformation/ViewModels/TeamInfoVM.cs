/*
 * Shows which teams play on the left and right in the current period, and which of them is the
 * client's team. bind resolves both sides from the intermission service's current period through
 * the team selection service. It runs once on construction and again whenever a
 * TeamSidesChangedEvent arrives after the view has been navigated to. LeftIsCurrent and
 * RightIsCurrent have no backing fields, so bind raises their change notifications by hand after
 * replacing the teams.
 */
using System;
using System.Windows;
using Prism.Regions;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using Prism.Commands;
using Prism.Events;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Common.Extensions;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Gui.Common;
using RENTELIO.Selderex.Types;

namespace RENTELIO.Selderex.Gui.Shots.GameInformation.ViewModels
{
    public class TeamInfoVM : ViewModelBase, INavigationAware, IRegionMemberLifetime
    {
        private IIntermissionService _IntermissionService;
        private ISelectTeamService _SelectTeamService;
        private Team _LeftTeam;
        private Team _RightTeam;

        public TeamInfoVM(IIntermissionService iis, ISelectTeamService sts, IEventAggregator ea)
        {
            this._IntermissionService = iis;
            this._SelectTeamService = sts;
            this.bind();
        }

        private void bind()
        {
            // The period number is read on every bind, so a rebind after a side swap uses the
            // period that is current at that moment.
            var p = this._IntermissionService.CurrentPeriod.Number;

            this.LeftTeam = this._SelectTeamService.GetTeam(TeamEnums.Side.Left, p);
            this.RightTeam = this._SelectTeamService.GetTeam(TeamEnums.Side.Right, p);
            // Both flags are computed from LeftTeam, RightTeam and ClientTeam, and nothing else
            // notifies them, so bind has to raise them explicitly.
            this.RaisePropertyChanged(() => this.LeftIsCurrent);
            this.RaisePropertyChanged(() => this.RightIsCurrent);
        }

        public bool LeftIsCurrent
        {
            // Compares by team Type rather than by instance, so a side counts as current whenever
            // its team has the same type as the client team.
            get { return this.LeftTeam.Type == this._SelectTeamService.ClientTeam.Type; }
        }

        public Team LeftTeam
        {
            get { return this._LeftTeam; }
            set
            {
                // The check uses ==, so assigning the same team again raises no notification.
                if (this._LeftTeam == value)
                    return;
                this._LeftTeam = value;
                this.RaisePropertyChanged(() => this.LeftTeam);
            }
        }

        public bool RightIsCurrent
        {
            get { return this.RightTeam.Type == this._SelectTeamService.ClientTeam.Type; }
        }

        public Team RightTeam
        {
            get { return this._RightTeam; }
            set
            {
                if (this._RightTeam == value)
                    return;
                this._RightTeam = value;
                this.RaisePropertyChanged(() => this.RightTeam);
            }
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // The subscription is made on navigation rather than in the constructor, so side
            // changes are only tracked once the view is shown.
            this.EventSubscriptionsService.Subscribe<TeamSidesChangedEvent>(x => this.bind());
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true makes Prism reuse this instance for every navigation request to the
            // view.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
    }
}
