/*
 * Drives one team's penalty panel during a game. SetIsHome chooses the home or guest
 * player-selector and players-on-ice services, builds the player and on-ice buttons, loads the
 * current penalties and then subscribes to aggregator events. Selected-player and game-time-set
 * events rebind the buttons, while penalty-display and game-time changes reload the penalty list.
 * Clicking a button publishes PlayerSelectedEvent, and EditEvent either opens a game-time dialog
 * or asks for the selected penalty to be edited. SetIsHome must run before the headers or buttons
 * are used, because the team-specific services are assigned only there.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Linq.Expressions;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Events;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Client.Game.Utility;
using RENTELIO.Selderex.Gui.Game.DuringGame.Events;
using RENTELIO.Selderex.Gui.Game.MainMenu.Views;
using RENTELIO.Selderex.Gui.Game.MainMenu.ViewModels;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using Unity;
using Unity.Resolution;

namespace RENTELIO.Selderex.Gui.Game.DuringGame.ViewModels
{
    public class TeamPlayerPenaltyViewModel : ViewModelBase, IConfirmNavigationRequest, INavigationAware, IRegionMemberLifetime
    {
        /// <summary>
        /// Total player buttons: indices 0 to 24 hold skaters (25 slots) and 25 to 29 hold
        /// goalkeepers (5 slots), so this equals LastGKButton + 1.
        /// </summary>
        const int PlayerButtonCnt = 30;
        /// <summary>
        /// Number of on-ice buttons; bindPlayerButtons stops filling them once this many skaters
        /// are placed.
        /// </summary>
        const int OnIceButtonCnt = 6;

        /// <summary>
        /// Button layout derived from the constants: LastPlrButton = 24, FirstGKButton = 25,
        /// LastGKButton = 29.
        /// </summary>
        const int FirstPlrButton = 0;
        const int LastPlrButton = FirstPlrButton + 24;
        const int FirstGKButton = LastPlrButton + 1;
        const int LastGKButton = FirstGKButton + 4;

        IUnityContainer container;
        IEventAggregator eventaggregator;

        Converters _Converters;
        IGameEventService _GameEventService;
        IGameInformationService gameinformationservice;
        IIntermissionService _IntermissionService;
        IPlayerSelectorService playerselectorservice;
        IPenaltyService penaltyservice;
        IPlayersOnIceService _PlayersOnIceService;

        bool _IsHomeTeam;

        bool _PenaltiesVisible;
        PenaltyDisplay _SelectedPenaltyEvent;
        IList<PenaltyDisplay> _CurrentPenalties;

        List<SelectPlayerButton> _PlayerButtons;
        IList<SelectPlayerButton> _PlayersOnIce;

        /// <summary>
        /// Resolves only the team-independent services; playerselectorservice and
        /// _PlayersOnIceService stay null until SetIsHome picks a side.
        /// </summary>
        public TeamPlayerPenaltyViewModel(IUnityContainer container)
        {
            this.container = container;

            eventaggregator = container.Resolve<IEventAggregator>();
            _GameEventService = container.Resolve<IGameEventService>();
            _Converters = container.Resolve<Converters>();
            _IntermissionService = container.Resolve<IIntermissionService>();
            gameinformationservice = container.Resolve<IGameInformationService>();
            penaltyservice = container.Resolve<IPenaltyService>();
            PenaltiesVisible = true;
        }

        #region public properties

        /// <summary>
        /// Both headers read playerselectorservice.Team, so they depend on SetIsHome having run
        /// first.
        /// </summary>
        public string Header { get { return $"{Translator.Translate("Penalties")}, {playerselectorservice.Team.DisplayNameMaxLength}"; } }
        public string PlayerButtonsHeader { get { return $"{Translator.Translate("Players")}, {playerselectorservice.Team.DisplayNameMaxLength}"; } }
        public string PenalizedPlayer_Header { get { return Translator.Translate("No"); } }
        public string Minutes_Header { get { return Translator.Translate("Min."); } }
        public string StartTime_Header { get { return Translator.Translate("Start"); } }
        public string ExpEnd_Header { get { return Translator.Translate("Exp. End"); } }

        #endregion

        #region public methods

        /// <summary>
        /// The order matters: the team services must be set before createPlayerButtons and the
        /// penalty query use them, and the subscriptions come last, once the buttons exist.
        /// </summary>
        public void SetIsHome(bool homeTeam)
        {
            _IsHomeTeam = homeTeam;

            if (_IsHomeTeam)
            {
                playerselectorservice = container.Resolve<IHomePlayerSelectorService>();
                _PlayersOnIceService = container.Resolve<IHomePlayersOnIceService>();

            }
            else
            {
                playerselectorservice = container.Resolve<IGuestPlayerSelectorService>();
                _PlayersOnIceService = container.Resolve<IGuestPlayersOnIceService>();
            }

            createPlayerButtons();

            // The query uses the current time in period, the current period number and the side;
            // the result is passed to the callback, which assigns CurrentPenalties.
            Call(() => penaltyservice.GetCurrentPenalties(gameinformationservice.CurrentTimeInPeriod,
                    _IntermissionService.CurrentPeriod.Number, _IsHomeTeam),
                x =>
                {
                    CurrentPenalties = x;
                });

            subscribe();
        }

        void subscribe()
        {
            #region selected players subscription

            {
                var ev = eventaggregator.GetEvent<SelectedPlayersChangedEvent>();
                // Handled on the publisher thread; bindPlayerButtons itself ignores events whose
                // TeamId is not this team's.
                EventSubscriptionsService.AddSubscription(ev.Subscribe((x) => bindPlayerButtons(x.TeamId), ThreadOption.PublisherThread));
            }

            #endregion

            #region PenaltyDisplayChanged Events

            {
                var ev = eventaggregator.GetEvent<PenaltyDisplayChangedEvent>();
                // A changed penalty display triggers a full reload of the list on the UI thread.
                EventSubscriptionsService.AddSubscription(ev.Subscribe((x) => reloadPenalties(), Prism.Events.ThreadOption.UIThread));
            }

            #endregion

            {
                var ev = eventaggregator.GetEvent<GameTimeChangedEvent>();
                // Each game-time change also reloads, because the query depends on the current
                // time in period.
                EventSubscriptionsService.AddSubscription(ev.Subscribe((x) => reloadPenalties(), Prism.Events.ThreadOption.UIThread));
            }

            {
                var ev = eventaggregator.GetEvent<GWSNavigatedEvent>();
                // The penalty list is hidden while the GWS view is navigated to and shown again
                // when it is left.
                EventSubscriptionsService.AddSubscription(ev.Subscribe((x) => PenaltiesVisible = !x.GWSNavigatedTo));
            }

            {
                var ev = eventaggregator.GetEvent<GameTimeSetEvent>();
                // Passes the period, time and event type, so the on-ice and game-misconduct flags
                // reflect that moment rather than only the current team selection.
                EventSubscriptionsService.AddSubscription(ev.Subscribe((x) => bindPlayerButtons(playerselectorservice.Team.Id, x.PeriodNo, x.TimeInPeriod, x.EvType), Prism.Events.ThreadOption.UIThread));
            }

        }

        public bool PenaltiesVisible
        {
            get
            {
                return _PenaltiesVisible;
            }
            set
            {
                // The equality guard means setting the same value raises no PropertyChanged.
                if (_PenaltiesVisible == value)
                {
                    return;
                }

                _PenaltiesVisible = value;
                RaisePropertyChanged(() => PenaltiesVisible);
            }
        }

        #endregion

        #region Public Interface

        /// <summary>
        /// Returning false lets the Prism region remove this view when it is navigated away from,
        /// instead of keeping it alive.
        /// </summary>
        public bool KeepAlive
        {
            get
            {
                // + Needed in order for the back command to work properly.
                return false;
                // - Needed in order for the back command to work properly.
            }
        }

        #endregion

        /// <summary>
        /// Runs the same query as SetIsHome, using whatever time and period are current when the
        /// event arrives.
        /// </summary>
        void reloadPenalties()
        {
            Call(() => penaltyservice.GetCurrentPenalties(gameinformationservice.CurrentTimeInPeriod,
                    _IntermissionService.CurrentPeriod.Number, _IsHomeTeam),
                displ =>
                {
                    CurrentPenalties = displ;
                });
        }

        /// <summary>
        /// Does nothing without a selection. For a penalty with an end time it opens the game-time
        /// dialog, and only if the expected end falls in the current period. Otherwise it publishes
        /// an edit request marked PenaltyFinished.
        /// </summary>
        internal void EditEvent()
        {
            if (SelectedPenaltyEvent == null)
            {
                return;
            }
            _GameEventService.Get(SelectedPenaltyEvent.EventId);

            if (SelectedPenaltyEvent.EndTime.HasValue)
            {
                int period = 0;
                // Splits the total expected end time into a period (the out value) and a time
                // within that period.
                int time = _Converters.TotalTimeToTimeInPeriod(SelectedPenaltyEvent.ExpectedEndTime, out period, false);
                // A penalty that is expected to end in another period is left alone, with no
                // dialog and no event.
                if (period != _IntermissionService.CurrentPeriod.Number)
                {
                    return;
                }

                // get seconds and append to end time
                time = time + 1;

                // EDIT the penalty
                EnterGameTimeViewModel viewModel = container.Resolve<EnterGameTimeViewModel>();
                // For example, an expected end converted to period 2 at time 845 opens the dialog
                // at period 2, time 846.
                viewModel.setCurrentTime(time, period);
                EnterGameTimeView view = new EnterGameTimeView(viewModel);

                view.ShowDialog();
            }
            else
            {
                eventaggregator.GetEvent<GameEventRequestEditEvent>().Publish(new GameEventRequestEditEvent { EventId = SelectedPenaltyEvent.EventId, PenaltyFinished = true });
            }
        }

        #region Public Properties
        public PenaltyDisplay SelectedPenaltyEvent
        {
            get { return _SelectedPenaltyEvent; }
            set
            {
                if (_SelectedPenaltyEvent == value)
                {
                    return;
                }
                _SelectedPenaltyEvent = value;
                RaisePropertyChanged(() => SelectedPenaltyEvent);
            }
        }

        public IList<PenaltyDisplay> CurrentPenalties
        {
            get { return _CurrentPenalties; }
            set
            {
                // For an IList, == compares references, so a reload that returns the same list
                // object raises no notification.
                if (_CurrentPenalties == value)
                {
                    return;
                }
                _CurrentPenalties = value;
                RaisePropertyChanged(() => CurrentPenalties);
            }
        }

        /// <summary>
        /// Clears every button, recomputes the on-ice and game-misconduct flags and refills the
        /// buttons. Skaters are placed from index 0 in jersey order, goalkeepers from
        /// FirstGKButton, and on-ice skaters in the on-ice row. For example, skaters 4, 17 and 9
        /// land on buttons 0, 1 and 2 as 4, 9 and 17.
        /// </summary>
        void bindPlayerButtons(int teamId, int? period = null, int? timeinperiod = null, GameEnums.EventType? evtyp = null)
        {
            if (teamId != playerselectorservice.Team.Id)
            {
                return;
            }

            // PlayerButtons is null until the createPlayerButtons callback has assigned it, so
            // events arriving earlier are ignored.
            if(PlayerButtons == null)
            {
                return;
            }
            foreach (var pb in PlayerButtons)
            {
                pb.SetPlayer(null);
            }

            foreach (var pb in PlayersOnIce)
            {
                pb.SetPlayer(null);
            }

            List<SelectedPlayer> allPlayers = playerselectorservice.GetAllPlayers();

            if (period != null)
            {
                // On-ice flags are recomputed only when a period is given and on-ice tracking is
                // enabled; otherwise they stay as GetAllPlayers returned them.
                if(_PlayersOnIceService.UsePlayersOnIce == true)
                {
                    List<int> plridsonice = _PlayersOnIceService.GetPlayersOnIce(period.Value, timeinperiod, evtyp).Select(x => x.Id).ToList();
                    allPlayers.ForEach(x => x.IsOnIce = plridsonice.Contains(x.Id));
                }
                
            }

            List<int> jerseys = new List<int>();
            // Goal events, and calls without a period or event type, clear every HasGM flag
            // instead of querying. A missing time is treated as 0.
            if (period != null && evtyp.HasValue && evtyp != GameEnums.EventType.Goal)
            {
                jerseys = penaltyservice.GetPlayerJerseyWithGM(period.Value, timeinperiod.HasValue ? timeinperiod.Value : 0, playerselectorservice.Team.IsHome);
                allPlayers.ForEach(p => p.HasGM = jerseys.Contains(p.JerseyNumber));
            }
            else
            {
                allPlayers.ForEach(p => p.HasGM = false);
            }

            var plrs = allPlayers.Where(x => x.IsGK == false).OrderBy(y => y.JerseyNumber);
            int i = 0;
            foreach (var plr in plrs)
            {
                PlayerButtons[i].SetPlayer(plr);
                ++i;
            }

            // Goalkeepers start at FirstGKButton (25), whatever the number of skaters placed.
            i = FirstGKButton;
            var gks = allPlayers.Where(x => x.IsGK == true).OrderBy(y => y.JerseyNumber);
            foreach (var plr in gks)
            {
                PlayerButtons[i].SetPlayer(plr);
                ++i;
            }

            // Goalkeepers are excluded from the on-ice row.
            var onIce = allPlayers.Where(x => x.IsOnIce == true && x.IsGK == false).ToList();
            i = 0;
            foreach (var plr in onIce)
            {
                // Stops once every on-ice button is filled, so at most PlayersOnIce.Count skaters
                // are shown.
                if(PlayersOnIce.Count-1 < i)
                {
                    break;
                }
                PlayersOnIce[i++].SetPlayer(plr);
            }

            // HasTimeOnIce depends on which on-ice buttons hold players, so it is re-notified
            // after the rebind.
            RaisePropertyChanged(() => HasTimeOnIce);

        }

        /// <summary>
        /// The first delegate builds the buttons from the players in list order. The callback wires
        /// their commands, publishes the two lists and then calls bindPlayerButtons, which reorders
        /// them into the skater and goalkeeper layout.
        /// </summary>
        void createPlayerButtons()
        {
            Call(() =>
            {
                var plrbtns = new List<SelectPlayerButton>();
                var allplrs = playerselectorservice.GetAllPlayers();
                for (int i = 0; i < PlayerButtonCnt; ++i)
                {
                    // ElementAtOrDefault returns null past the end of the list, so surplus buttons
                    // start with no player.
                    plrbtns.Add(new SelectPlayerButton(allplrs.ElementAtOrDefault(i)));
                }

                var onIce = allplrs.Where(x => x.IsOnIce == true && x.IsGK == false).ToList();

                var onIceBtns = new List<SelectPlayerButton>();
                PlayersOnIce = new List<SelectPlayerButton>();

                for (int i = 0; i < OnIceButtonCnt; ++i)
                {
                    onIceBtns.Add(new SelectPlayerButton(onIce.ElementAtOrDefault(i)));
                }

                return Tuple.Create(plrbtns, onIceBtns);
            },
            res =>
            {
                // Every button routes its click through FirePlayerSelected, for the full grid and
                // the on-ice row alike.
                res.Item1.ForEach(x => x.PlayerSelected = new DelegateCommand<SelectedPlayer>(FirePlayerSelected));

                PlayerButtons = res.Item1;

                res.Item2.ForEach(x => x.PlayerSelected = new DelegateCommand<SelectedPlayer>(FirePlayerSelected));
                PlayersOnIce = res.Item2;

                bindPlayerButtons(playerselectorservice.Team.Id);
            });
        }

        /// <summary>
        /// Publishes the clicked player as a PlayerSelectedEvent through the aggregator.
        /// </summary>
        void FirePlayerSelected(SelectedPlayer plr)
        {
            FireEvent(eventaggregator, new PlayerSelectedEvent { Player = plr });
        }

        public List<SelectPlayerButton> PlayerButtons
        {
            get { return _PlayerButtons; }
            set
            {
                if (_PlayerButtons == value)
                {
                    return;
                }
                _PlayerButtons = value;
                RaisePropertyChanged(() => PlayerButtons);
            }
        }

        public IList<SelectPlayerButton> PlayersOnIce
        {
            get { return _PlayersOnIce; }
            // Unlike the other setters, this one has no equality guard: every assignment raises
            // PlayersOnIce and HasTimeOnIce.
            set
            {
                _PlayersOnIce = value;
                RaisePropertyChanged(() => PlayersOnIce);
                RaisePropertyChanged(() => HasTimeOnIce);
            }
        }
        /// <summary>
        /// True only when at least one on-ice button holds a player and the team's on-ice service
        /// has tracking enabled.
        /// </summary>
        public bool HasTimeOnIce
        {
            get 
            {
                if (PlayersOnIce != null && PlayersOnIce.Count > 0 &&  PlayersOnIce.Any(x => x.Player != null) == true)
                {
                    return _PlayersOnIceService.UsePlayersOnIce;
                }

                return false;
            }
        }

        #endregion

        #region unused

        /// <summary>
        /// Always confirms navigation at once, so leaving this view is never blocked.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            // + Needed in order for the back command to work properly.
            continuationCallback(true);
            // - Needed in order for the back command to work properly.
        }

        /// <summary>
        /// Returning true lets Prism reuse an existing instance for any navigation request to this
        /// view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// No work is done on leaving or entering; setup happens in SetIsHome instead.
        /// </summary>
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
        }
        #endregion

    }
}
