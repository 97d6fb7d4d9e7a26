/*
 * Drives the before-game roster screen for one team, home or guest. It loads that team's players,
 * jersey colours, officials and before-game reports. The user can select, renumber, unsuspend, add
 * and move players, and assign officials to the head coach, assistant coach and team manager
 * roles. Every edit sets ContentChanged on the BeforeGameSession it shares with the
 * LineUpViewModel. Saving validates and then writes through the team and official services, and it
 * also runs when Prism asks to navigate away. SetIsHome must be called before anything else,
 * because it picks the team services, stores the session and loads the data.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Events;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Client.Infrastructure.Contracts;
using RENTELIO.Selderex.Gui.Game.BeforeGame.Views;
using RENTELIO.Selderex.Gui.Game.Reports.ViewModels;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Types.Base;
using RENTELIO.Selderex.Types.Utility;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Types.Base;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels
{
    /// <summary>
    /// Implementing IConfirmNavigationRequest routes every navigation away through SaveResult, and
    /// IRegionMemberLifetime lets the view model tell the region whether to keep it alive.
    /// </summary>
    public class BeforeGameHomeGuestTeamVM : ViewModelBase, IConfirmNavigationRequest, IRegionMemberLifetime
    {
        private const int PlayerBoxCount = 26;

        public int CurrentlySelectedIndex = 0;
        /// <summary>
        /// Set by SetIsHome. It decides which team and official services are resolved, and it is
        /// sent with every RosterPlayerSelected event.
        /// </summary>
        private bool _IsHomeTeam;
        private IUnityContainer _Container;
        private IRegionManager _RegionManager;
        /// <summary>
        /// Shared Prism event bus, used both to publish lineup and selection events and to receive
        /// player and game-information events.
        /// </summary>
        private IEventAggregator eventaggregator;
        private IGameStatusService _GameStatusService;
        /// <summary>
        /// Stays null until SetIsHome resolves the home or guest service, so almost every method
        /// here needs SetIsHome to have run first.
        /// </summary>
        private ITeamService _TeamService;
        private IReportsService _PrintService;
        private ITeamOfficialService _TeamOfficialService;
        private ILoginContext _LoginContext;
        private IGameInformationService _GameInformationService;
        /// <summary>
        /// Set by Player_PropertyChanged when a player's tag is edited. performSave sends the tags
        /// to the team service only when this flag is true.
        /// </summary>
        private bool _PlayerTagsChanged;
        /// <summary>
        /// Shared with the LineUpViewModel created in SetIsHome. Its Players list is what gets
        /// validated and saved, and its ContentChanged flag marks unsaved work.
        /// </summary>
        public BeforeGameSession Session { get; private set; }

        /// <summary>
        /// Only services that do not depend on the team's side are resolved here. Side-specific
        /// services wait for SetIsHome.
        /// </summary>
        public BeforeGameHomeGuestTeamVM(IUnityContainer container, IGameStatusService gss, ILoginContext loginContext)
        {
            _Container = container;
            _LoginContext = loginContext;
            eventaggregator = container.Resolve<IEventAggregator>();
            _RegionManager = container.Resolve<IRegionManager>();
            _GameInformationService = container.Resolve<IGameInformationService>();
            _GameStatusService = gss;
            _PrintService = container.Resolve<IReportsService>();
            // These CanExecute lambdas always return true, so the commands never disable
            // themselves; each target method does its own null or permission checks.
            SelectPlayerCommand = new DelegateCommand(SetPlayer, () => true);
            ChangeJerseyCommand = new DelegateCommand(ToggleJerseyPopup, () => true);
            UnSuspendCommand = new DelegateCommand(UnsuspendPlayer, () => true);
            NewPlayerCommand = new DelegateCommand(ToggleNewPlayerPopup, () => true);
            RefreshOfficialsCommand = new DelegateCommand(performRefreshOfficials, () => true);
            MovePlayerCommand = new DelegateCommand(performMovePlayerCommand);
            CreateReportCommand = new DelegateCommand<int?>(createReport);
            ChangeAllJerseysCommand = new DelegateCommand(ShowEditMultipleJerseysPopup);
            // Base-class helper that builds the save command around Save.
            CreateSaveCommand(Save);
            UndoCommand = new DelegateCommand(Undo, () => true);
        }

        /// <summary>
        /// Returning false lets Prism remove this view from the region once it is deactivated, so
        /// nothing stored here lasts beyond one visit.
        /// </summary>
        public bool KeepAlive => false;

        public DelegateCommand SelectPlayerCommand { get; private set; }

        public DelegateCommand ChangeJerseyCommand { get; private set; }
        public DelegateCommand UnSuspendCommand { get; private set; }
        public DelegateCommand NewPlayerCommand { get; private set; }
        public DelegateCommand RefreshOfficialsCommand { get; private set; }
        public DelegateCommand<int?> CreateReportCommand { get; private set; }

        public DelegateCommand MovePlayerCommand { get; set; }
        public DelegateCommand ChangeAllJerseysCommand { get; set; }
        public DelegateCommand UndoCommand { get; private set; }

        public string TeamOfficial_WM => Translator.Translate("Missing");

        public string Add_ToolTip => Translator.Translate("Add new player to team roster");

        public string Edit_ToolTip => Translator.Translate("Change jerseynumber for selected player");

        public string MovePlayer_Label => Translator.Translate("Change position");

        public string LabelSaveButton => Translator.Translate("Save");

        public string LabelUndoButton => Translator.Translate("Undo");

        public string LabelRefreshButton => Translator.Translate("Refresh officials");

        public string ChangeAllNumbers_Label => Translator.Translate("Change jerseys");

        /// <summary>
        /// True while no save is running. SaveResult clears it before validation, and every exit
        /// path of validation and saving sets it back. It is volatile because it can be read and
        /// written from save callbacks.
        /// </summary>
        private volatile bool _AllowSave = true;
        /// <summary>
        /// Editing is allowed only when the logged-in user may edit at the current game status. It
        /// runs at setup and again on every GameInformationChangedEvent.
        /// </summary>
        private void updateContentEnabled()
        {
            Session.ContentEnabled = _Container.Resolve<ILoginContext>().User.CanEdit(_GameStatusService.CurrentGameStatus);
        }

        #region LineUp Control

        private LineUpView _LineUpView;

        /// <summary>
        /// Built in SetIsHome around a LineUpViewModel that shares this Session, so lineup edits
        /// and roster edits mark the same ContentChanged flag.
        /// </summary>
        public LineUpView LineUpView
        {
            get => _LineUpView;
            set
            {
                if (_LineUpView == value) return;
                _LineUpView = value;
                RaisePropertyChanged(() => LineUpView);
            }
        }

        #endregion LineUp Control

        /// <summary>
        /// Called once from SetIsHome's success callback. Each Prism subscription token is stored
        /// through EventSubscriptionsService.
        /// </summary>
        private void subscribe()
        {
            PropertyChanged += Me_PropertyChanged;

            EventSubscriptionsService.AddSubscription(eventaggregator.GetEvent<PlayerAddedEvent>().Subscribe(handlePlayerAdded));
            // Lineup rebinds refresh only the officials. bindOfficials ignores events for the
            // other team.
            EventSubscriptionsService.AddSubscription(eventaggregator.GetEvent<RebindLineUpEvent>().Subscribe((RebindLineUpEvent d) => { bindOfficials(d.TeamId); }));
            // Delivered on the UI thread because it updates Session.ContentEnabled.
            EventSubscriptionsService.AddSubscription(eventaggregator.GetEvent<GameInformationChangedEvent>().Subscribe((GameInformationChangedEvent x) => { updateContentEnabled(); }, ThreadOption.UIThread));

            // When a player is assigned elsewhere, the matching roster entry is selected and
            // overwritten with the event's player data. A player not on this roster leaves
            // SelectedPlayer null.
            EventSubscriptionsService.AddSubscription(eventaggregator.GetEvent<PlayerAssignedEvent>().Subscribe((PlayerAssignedEvent y) =>
            {
                Call(() =>
                {
                    if (y.Player == null) return;

                    SelectedPlayer = TeamPlayers.FirstOrDefault(x => x.Id == y.Player.Id);

                    if (SelectedPlayer == null) return;

                    SelectedPlayer.CopyAttributes(y.Player);
                    RaisePropertyChanged(() => SelectedPlayer);
                });
            }));
        }

        /// <summary>
        /// Merges a newly added or renumbered player into the roster, keeping it sorted by jersey
        /// number. Example: the roster holds jerseys 4, 7 and 12, and a new player with 9 arrives,
        /// giving 4, 7, 9, 12. If the player with 7 comes back with 15, the old entry is removed
        /// and the list becomes 4, 12, 15. The same id with the same number changes nothing.
        /// </summary>
        private void handlePlayerAdded(PlayerAddedEvent ev)
        {
            if (ev.TeamId != this._TeamService.TeamId) return;

            if (TeamPlayers == null || ev.Player == null)
                return;

            var ex = TeamPlayers.SingleOrDefault(x => x.Id == ev.Player.Id);
            if (ex != null && ex.JerseyNumber == ev.Player.JerseyNumber)
                return;

            // A fresh list is built because the TeamPlayers setter compares by reference and would
            // not notify if the same list were modified in place.
            var list = TeamPlayers.ToList();
            if (ex != null)
                list.Remove(ex);

            list.Add(ev.Player);
            TeamPlayers = list.OrderBy(d => d.JerseyNumber).ToList();
        }

        /// <summary>
        /// Tells lineup listeners for this team to rebind. Once subscribe has run, this view model
        /// receives the event too and reloads its officials.
        /// </summary>
        private void fireRebindLineUpEvent()
        {
            eventaggregator.GetEvent<RebindLineUpEvent>().Publish(new RebindLineUpEvent()
            {
                TeamId = _TeamService.TeamId,
            });
        }

        /// <summary>
        /// Detaches Me_PropertyChanged first, so the jersey and official values set while binding
        /// neither mark the session as changed nor go through the role assignment logic. It is
        /// attached again only in the success callback below.
        /// </summary>
        public void SetIsHome(bool isHome, BeforeGameSession session)
        {
            PropertyChanged -= Me_PropertyChanged;

            _IsHomeTeam = isHome;
            if (_IsHomeTeam)
            {
                _TeamService = _Container.Resolve<IHomeTeamService>();
                _TeamOfficialService = _Container.Resolve<IHomeTeamOfficialService>();
            }
            else
            {
                _TeamService = _Container.Resolve<IGuestTeamService>();
                _TeamOfficialService = _Container.Resolve<IGuestTeamOfficialService>();
            }

            Session = session;
            // The lineup view model gets the same side and Session, so both views work on the same
            // Session.Players.
            var a = _Container.Resolve<LineUpViewModel>();
            a.SetIsHome(isHome, Session);
            LineUpView = new LineUpView(a);
            updateContentEnabled();
            bindPlayers();
            bindJerseys();
            bindOfficials(_TeamService.TeamId);

            // Reports are loaded through Call. Event subscriptions and the property-change hook
            // are added only in the success callback, after the bindings above have set their
            // initial values.
            Call(() =>
            {
                BeforeGameReports = _PrintService.GetAvailableReports(ReportType.BeforeGame);
                return true;
            }, (res) =>
            {
                subscribe();
                PropertyChanged += Me_PropertyChanged;
            });

        }

        /// <summary>
        /// Loads the roster and tag list, then hooks each player's PropertyChanged so tag edits can
        /// be detected. Those handlers sit on the player objects returned here, so calling this
        /// again hooks the newly loaded objects.
        /// </summary>
        private void bindPlayers()
        {
            Call(() => _TeamService.GetAllPlayers(), plr =>
            {
                TeamPlayers = plr;
                AvailableTags = _TeamService.GetAvailableTags(false);

                TeamPlayers.ForEach(x => x.PropertyChanged += Player_PropertyChanged);
                TeamPlayers.ForEach(p => RaisePropertyChanged(() => p.PlayerTag));
            });
        }

        /// <summary>
        /// Only PlayerTag edits count here. They mark the session as changed and make performSave
        /// also store the tags.
        /// </summary>
        protected void Player_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var plr = sender as PlayerDTO;
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => plr.PlayerTag))
            {
                Session.ContentChanged = true;
                _PlayerTagsChanged = true;
            }
        }

        /// <summary>
        /// Assigning CurrentJerseyCode raises a change, and once the hook is attached
        /// Me_PropertyChanged then marks the session as changed.
        /// </summary>
        private void bindJerseys()
        {
            JerseyColors = _TeamService.JerseyColors();
            CurrentJerseyCode = _TeamService.CurrentJerseyColorCode;
        }

        /// <summary>
        /// Does nothing for another team's id. Each selected role is taken from the freshly loaded
        /// TeamOfficials by id, so the selection is an element of the lists the combo boxes bind
        /// to. The notifications at the end are raised even when a setter skipped its own because
        /// the reference did not change.
        /// </summary>
        private void bindOfficials(int teamId)
        {
            if (_TeamService.TeamId != teamId) return;

            TeamOfficials = _TeamOfficialService.GetAllTeamOfficials();

            var headCoach = _TeamOfficialService.GetTeamOfficial(TeamEnums.OfficialType.HeadCoach);
            if (headCoach is object) SelectedHeadCoach = TeamOfficials.SingleOrDefault(x => x.Id == headCoach.Id);
            else SelectedHeadCoach = null;

            var assCoach = _TeamOfficialService.GetTeamOfficial(TeamEnums.OfficialType.AssistantCoach);
            if (assCoach is object) SelectedAssistantCoach = TeamOfficials.SingleOrDefault(x => x.Id == assCoach.Id);
            else SelectedAssistantCoach = null;

            var teamMgr = _TeamOfficialService.GetTeamOfficial(TeamEnums.OfficialType.TeamManager);
            if (teamMgr is object) SelectedTeamManager = TeamOfficials.SingleOrDefault(x => x.Id == teamMgr.Id);
            else SelectedTeamManager = null;

            RaisePropertyChanged(() => SelectedHeadCoach);
            RaisePropertyChanged(() => SelectedAssistantCoach);
            RaisePropertyChanged(() => SelectedTeamManager);
        }

        /// <summary>
        /// Keeps the current selections across a service refresh. After reloading, each selection
        /// is matched again by id, but only to an official that still holds a role in the game;
        /// otherwise that role's selection is cleared.
        /// </summary>
        private void performRefreshOfficials()
        {
            var currHead = SelectedHeadCoach;
            var currAss = SelectedAssistantCoach;
            var currTeam = SelectedTeamManager;

            Call(() =>
            {
                _TeamOfficialService.Refresh();
                return _TeamOfficialService.GetAllTeamOfficials();
            }, (to) =>
            {
                TeamOfficials = to;

                if (currHead is object) SelectedHeadCoach = TeamOfficials.SingleOrDefault(x => x.Id == currHead.Id && x.TypeInGame.HasValue);
                else SelectedHeadCoach = null;

                if (currAss is object) SelectedAssistantCoach = TeamOfficials.SingleOrDefault(x => x.Id == currAss.Id && x.TypeInGame.HasValue);
                else SelectedAssistantCoach = null;

                if (currTeam is object) SelectedTeamManager = TeamOfficials.SingleOrDefault(x => x.Id == currTeam.Id && x.TypeInGame.HasValue);
                else SelectedTeamManager = null;
            });
        }

        /// <summary>
        /// Routes this view model's own property changes. A new jersey code only marks the session
        /// as changed, while a change to any of the three official selections is passed to
        /// SelectedOfficialChanged with the matching role.
        /// </summary>
        protected override void Me_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => CurrentJerseyCode))
            {
                Session.ContentChanged = true;
            }
            else if (e.PropertyName == PropertySupport.ExtractPropertyName(() => SelectedHeadCoach))
            {
                SelectedOfficialChanged(SelectedHeadCoach, TeamEnums.OfficialType.HeadCoach);
            }
            else if (e.PropertyName == PropertySupport.ExtractPropertyName(() => SelectedAssistantCoach))
            {
                SelectedOfficialChanged(SelectedAssistantCoach, TeamEnums.OfficialType.AssistantCoach);
            }
            else if (e.PropertyName == PropertySupport.ExtractPropertyName(() => SelectedTeamManager))
            {
                SelectedOfficialChanged(SelectedTeamManager, TeamEnums.OfficialType.TeamManager);
            }
        }

        /// <summary>
        /// Setting a new list also notifies HeadCoaches, AssistantCoaches and TeamManagers, because
        /// those are filtered from it on every read.
        /// </summary>
        private List<TeamOfficial> _TeamOfficials;

        public List<TeamOfficial> TeamOfficials
        {
            get => _TeamOfficials;
            set
            {
                if (_TeamOfficials == value)
                    return;

                _TeamOfficials = value;
                RaisePropertyChanged(() => TeamOfficials);
                RaisePropertyChanged(() => HeadCoaches);
                RaisePropertyChanged(() => AssistantCoaches);
                RaisePropertyChanged(() => TeamManagers);
            }
        }

        /// <summary>
        /// Offers every official whose default type is any coach type, so one coach can appear in
        /// both the head coach and assistant coach lists. Returns null until officials are loaded.
        /// </summary>
        public List<TeamOfficial> HeadCoaches
        {
            get
            {
                if (TeamOfficials == null) return null;

                return TeamOfficials.Where(x => x.DefaultType == TeamEnums.OfficialType.HeadCoach ||
                                                    x.DefaultType == TeamEnums.OfficialType.AssistantCoach ||
                                                    x.DefaultType == TeamEnums.OfficialType.Coach
                ).ToList();
            }
        }

        public List<TeamOfficial> AssistantCoaches
        {
            get
            {
                if (TeamOfficials == null) return null;

                return TeamOfficials.Where(x => x.DefaultType == TeamEnums.OfficialType.HeadCoach ||
                                                    x.DefaultType == TeamEnums.OfficialType.AssistantCoach ||
                                                    x.DefaultType == TeamEnums.OfficialType.Coach
                ).ToList();
            }
        }

        /// <summary>
        /// Only officials whose default type is TeamManager.
        /// </summary>
        public List<TeamOfficial> TeamManagers
        {
            get
            {
                if (TeamOfficials == null) return null;
                return TeamOfficials.Where(x => x.DefaultType == TeamEnums.OfficialType.TeamManager).ToList();
            }
        }

        /// <summary>
        /// Ensures that each role is held by at most one official and that an official holds at
        /// most one role. Example: A is head coach and is picked as assistant. A already has a
        /// role, so the MessageException is thrown. The catch sets SelectedAssistantCoach to null,
        /// and that change calls this method again with null, which removes the assistant role from
        /// its previous holder and marks the session as changed. The assistant role ends up empty
        /// and the error is shown.
        /// </summary>
        private void SelectedOfficialChanged(TeamOfficial selectedOfficial, TeamEnums.OfficialType type)
        {
            // Picking an official who already holds this role changes nothing, which is the case
            // whenever bindOfficials or a refresh sets the current holder again.
            if (selectedOfficial != null && selectedOfficial.TypeInGame == type) return;

            try
            {
                ErrorText = string.Empty;

                if (selectedOfficial != null && selectedOfficial.TypeInGame.HasValue)
                    throw new MessageException(string.Format("{0} is already {1}", selectedOfficial.DisplayName, selectedOfficial.TypeInGame.Value.ToEnumDescription()));

                // The previous holder of the role is cleared before the new one is set, so the
                // role never has two holders.
                TeamOfficials.Where(x => x.TypeInGame == type).ToList().ForEach(x => x.TypeInGame = null);

                if (selectedOfficial != null)
                    TeamOfficials.Single(x => x.Id == selectedOfficial.Id).TypeInGame = type;

                // Setting the role on the list element matters because TeamOfficials is the list
                // that performSave sends to the official service.
                Session.ContentChanged = true;
            }
            catch (Exception e)
            {
                if (type == TeamEnums.OfficialType.HeadCoach) SelectedHeadCoach = null;
                if (type == TeamEnums.OfficialType.AssistantCoach) SelectedAssistantCoach = null;
                if (type == TeamEnums.OfficialType.TeamManager) SelectedTeamManager = null;

                HandleException(e);
            }
        }

        private TeamOfficial _SelectedHeadCoach;

        public TeamOfficial SelectedHeadCoach
        {
            get => _SelectedHeadCoach;
            set
            {
                if (_SelectedHeadCoach == value)
                    return;
                _SelectedHeadCoach = value;
                RaisePropertyChanged(() => SelectedHeadCoach);
            }
        }

        private TeamOfficial _SelectedAssistantCoach;

        public TeamOfficial SelectedAssistantCoach
        {
            get => _SelectedAssistantCoach;
            set
            {
                if (_SelectedAssistantCoach == value)
                    return;
                _SelectedAssistantCoach = value;
                RaisePropertyChanged(() => SelectedAssistantCoach);
            }
        }

        private TeamOfficial _SelectedTeamManager;

        public TeamOfficial SelectedTeamManager
        {
            get => _SelectedTeamManager;
            set
            {
                if (_SelectedTeamManager == value)
                    return;
                _SelectedTeamManager = value;
                RaisePropertyChanged(() => SelectedTeamManager);
            }
        }

        /// <summary>
        /// This setter notifies on every assignment, even when the same list is set again.
        /// </summary>
        private List<Report> _BeforeGameReports;

        public List<Report> BeforeGameReports
        {
            get => _BeforeGameReports;
            set
            {
                _BeforeGameReports = value;
                RaisePropertyChanged(() => BeforeGameReports);
            }
        }

        /// <summary>
        /// A null id, such as a command fired without a parameter, is ignored. A publishable report
        /// opens a modal preview and publish dialog; any other report is created straight through
        /// the report service.
        /// </summary>
        private void createReport(int? reportid)
        {
            if (!reportid.HasValue) return;

            Call(() => _PrintService.GetReport(reportid.Value),
                          (Report report) =>
                          {
                              if (report.CanPublish)
                              {
                                  var vm = _Container.Resolve<PreviewPublishViewModel>();
                                  vm.SetReport(report);
                                  var dlg = new Reports.Views.PreviewPublishView(vm);
                                  dlg.ShowDialog();
                              }
                              else
                                  Call(() => _PrintService.CreateReport(report));
                          });
        }

        private string _CurrentJerseyCode;

        /// <summary>
        /// Once the hook from SetIsHome is attached, changing this value marks the session as
        /// changed through Me_PropertyChanged.
        /// </summary>
        public string CurrentJerseyCode
        {
            get { return _CurrentJerseyCode; }
            set
            {
                if (_CurrentJerseyCode == value) return;
                _CurrentJerseyCode = value;
                RaisePropertyChanged(() => CurrentJerseyCode);
            }
        }

        private List<CodeName> _JerseyColors;

        public List<CodeName> JerseyColors
        {
            get { return _JerseyColors; }
            set
            {
                if (_JerseyColors == value) return;
                _JerseyColors = value;
                RaisePropertyChanged(() => JerseyColors);
            }
        }

        /// <summary>
        /// Only players who already have a position and a line in the lineup can be moved.
        /// Confirming the dialog asks the lineup to rebind.
        /// </summary>
        private void performMovePlayerCommand()
        {
            if (SelectedPlayer == null || SelectedPlayer.PositionInGame == null || !SelectedPlayer.Line.HasValue) return;

            var vm = _Container.Resolve<MovePlayerVM>();
            vm.SetPlayer(SelectedPlayer, _TeamService);

            var dlg = new MovePlayerView(vm) as Window;
            dlg.ShowDialog();
            if (dlg.DialogResult == true)
                fireRebindLineUpEvent();
        }

        /// <summary>
        /// Show addnewplayer popup window
        /// </summary>
        public void ToggleNewPlayerPopup()
        {
            // The roster is not updated here. handlePlayerAdded updates TeamPlayers when a
            // PlayerAddedEvent for this team arrives.
            var vm = _Container.Resolve<NewPlayerViewModel>();
            vm.SetTeam(_TeamService);
            var om = new NewPlayerView(vm);
            (om as Window).ShowDialog();
        }

        /// <summary>
        /// Unsuspend a player
        /// </summary>
        public void UnsuspendPlayer()
        {
            // The permission check runs inside Call, so a user without rights gets the
            // MessageException through the base error handling. The local Suspended flag is
            // cleared only after the service call succeeds.
            if (SelectedPlayer == null || !SelectedPlayer.Suspended)
                return;

            Call(() =>
            {
                if (!_LoginContext.User.CanUpdatePublishGames)
                    throw new MessageException("Only administrators can change suspensios for players.");

                _TeamService.ChangeSuspended(this.SelectedPlayer, false);
                return true;
            },
                                (x) =>
                                {
                                    SelectedPlayer.Suspended = false;
                                });
        }

        public bool EnableUnsuspend
        {
            // Recomputed only when SelectedPlayer changes, because that is the only place that
            // raises it.
            get { return _LoginContext.User.CanUpdatePublishGames && SelectedPlayer != null && SelectedPlayer.Suspended; }
        }

        /// <summary>
        /// toggle changeJersey view
        /// with ViewModel preset to current selected player
        /// </summary>
        public void ToggleJerseyPopup()
        {
            // The jersey is changed only when the dialog is confirmed and a number was chosen. The
            // roster is then sorted into a new list so its setter notifies; for example, after 7
            // becomes 15, that player moves to the end of a 4, 7, 12 roster.
            if (SelectedPlayer == null)
                return;

            var vm = _Container.Resolve<EditJerseyViewModel>();
            vm.SetPlayer(SelectedPlayer, _TeamService, false);
            var dlg = new EditJerseyView(vm) as Window;
            dlg.ShowDialog();

            if (dlg.DialogResult == true)
            {
                if (vm.JerseyResult.HasValue)
                {
                    Call(() =>
                    {
                        _TeamService.ChangeJersey(SelectedPlayer, vm.JerseyResult.Value);
                        return true;
                    }, (res) =>
                    {
                        TeamPlayers = TeamPlayers.OrderBy(x => x.JerseyNumber).ToList();
                    });
                }
            }
        }

        public void ShowEditMultipleJerseysPopup()
        {
            // Many numbers may change at once, so a confirmed dialog reloads the whole roster and
            // rebinds the lineup instead of patching single entries.
            var vm = _Container.Resolve<ChangeJerseysVM>();
            vm.SetTeam(_TeamService);
            var dlg = new ChangeJerseysView(vm) as Window;
            dlg.ShowDialog();
            if (dlg.DialogResult == true)
            {
                bindPlayers();
                fireRebindLineUpEvent();
            }
        }

        /// <summary>
        /// Suspended players can be chosen only by users with admin access. Otherwise the player's
        /// id and side are published so the lineup can place that player.
        /// </summary>
        public void SetPlayer()
        {
            if (SelectedPlayer == null)
                return;

            if (SelectedPlayer.Suspended && !_LoginContext.User.HasAdminAccess)
            {
                MessageBoxService.ShowInformation("Player is suspended!", null);
                return;
            }

            eventaggregator.GetEvent<BeforeGameEvents.RosterPlayerSelected>().Publish(
                    new BeforeGameEvents.RosterPlayerSelected
                    {
                        PlayerId = SelectedPlayer.Id,
                        IsHomeTeam = _IsHomeTeam
                    });
        }

        private PlayerDTO _SelectedPlayer;

        /// <summary>
        /// EnableUnsuspend depends on the selection, so it is notified together with
        /// SelectedPlayer.
        /// </summary>
        public PlayerDTO SelectedPlayer
        {
            get => this._SelectedPlayer;
            set
            {
                if (this._SelectedPlayer == value)
                    return;

                this._SelectedPlayer = value;
                this.RaisePropertyChanged(() => this.SelectedPlayer);
                RaisePropertyChanged(() => EnableUnsuspend);
            }
        }

        private IList<PlayerDTO> _TeamPlayers;
        /// <summary>
        /// Compared by reference, which is why every caller assigns a newly built list rather than
        /// editing this one.
        /// </summary>
        public IList<PlayerDTO> TeamPlayers
        {
            get => this._TeamPlayers;
            set
            {
                if (this._TeamPlayers == value)
                    return;

                this._TeamPlayers = value;
                this.RaisePropertyChanged(() => this.TeamPlayers);
            }
        }

        List<Tag> _AvailableTags;
        /// <summary>
        /// Also notifies HasAutomaticTOI, which is read from the game information service and is
        /// refreshed in the UI only here.
        /// </summary>
        public List<Tag> AvailableTags
        {
            get => this._AvailableTags;
            set
            {
                _AvailableTags = value;
                this.RaisePropertyChanged(() => this.AvailableTags);
                RaisePropertyChanged(() => HasAutomaticTOI);
            }
        }
        public bool HasAutomaticTOI { get { return _GameInformationService.HasAutomaticToI; } }

        /// <summary>
        /// Rebinds the lineup, jerseys and officials from the services. ContentChanged is cleared
        /// last, because the jersey and official assignments just before it can set it to true
        /// through Me_PropertyChanged.
        /// </summary>
        public void Undo()
        {
            fireRebindLineUpEvent();
            bindJerseys();
            bindOfficials(_TeamService.TeamId);
            Session.ContentChanged = false;
        }

        /// <summary>
        /// Runs the same save path as navigation, but without a continuation callback.
        /// </summary>
        public void Save()
        {
            SaveResult(null);
        }

        /// <summary>
        /// Validation errors are shown and block the save. Other messages need an explicit Yes to
        /// continue; any other answer declines.
        /// </summary>
        private bool checkShouldSave(ExecutionResult er)
        {
            if (er.HasError)
            {
                MessageBoxService.ShowResult(er);
                return false;
            }

            return !er.HasMessages || MessageBoxService.Confirm(er, "Errors in setup exists, save anyway?", false) == Selderex.Gui.Infrastructure.Constants.YesNoCancelResult.Yes;
        }

        /// <summary>
        /// If the user declines, the guard is released and nothing is written. Otherwise players
        /// from the session, the jersey code, the officials and, when changed, the player tags are
        /// saved in that order. Success clears ContentChanged and reports true, and failure reports
        /// false.
        /// </summary>
        private void performSave(ExecutionResult result, Action<bool> continuationCallback)
        {
            if (!checkShouldSave(result))
            {
                _AllowSave = true;
                return;
            }

            Call(() =>
            {

                _TeamService.Save(Session.Players, CurrentJerseyCode);
                _TeamOfficialService.Save(TeamOfficials);
                if (_PlayerTagsChanged)
                    _TeamService.SavePlayerTags(TeamPlayers.ToList());
                return true;
            },
            (x) =>
            {
                Session.ContentChanged = false;
                setCallback(continuationCallback, true);
                _AllowSave = true;
            },
                                (ex) =>
                                {
                                    setCallback(continuationCallback, false);
                                    HandleException(ex);
                                    _AllowSave = true;
                                });
        }

        /// <summary>
        /// A refused guard reports false, and an unchanged session reports true straight away, so
        /// navigation with nothing to save goes ahead without validation.
        /// </summary>
        private void SaveResult(Action<bool> continuationCallback)
        {
            if (!_AllowSave)
            {
                setCallback(continuationCallback, false);
                return;
            }

            ErrorText = string.Empty;
            if (!Session.ContentChanged)
            {
                setCallback(continuationCallback, true);
                return;
            }

            // _AllowSave stays false from here until validation fails, performSave finishes or
            // checkShouldSave declines, so a second save or navigation request that arrives while validation is
            // still running is refused and reported as false instead of saving twice.
            _AllowSave = false;

            Call(() =>
            {
                // Messages from the official and tag checks are merged into the team service's
                // result, so checkShouldSave weighs all three sources together.
                var er = _TeamService.ValidateSave(Session.Players, CurrentJerseyCode, true);
                er.Messages.AddRange(_TeamOfficialService.ValidateSave(TeamOfficials).Messages);
                er.Messages.AddRange(_TeamService.ValidateTags(TeamPlayers.ToList()).Messages);
                return er;
            },
            (result) =>
            {
                performSave(result, continuationCallback);
            },
            (ex) =>
            {
                setCallback(continuationCallback, false);
                HandleException(ex);
                _AllowSave = true;
            });
        }

        /// <summary>
        /// Lets Save pass null when no caller is waiting for the result.
        /// </summary>
        private void setCallback(Action<bool> continuationCallback, bool value)
        {
            if (continuationCallback != null) continuationCallback(value);
        }

        /// <summary>
        /// Prism waits for the callback; passing true lets navigation continue and passing false
        /// keeps this view.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            SaveResult(continuationCallback);
        }

        /// <summary>
        /// This instance is reused only when the SelectedTeamId parameter matches its team. A
        /// missing parameter converts to 0.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            var teamId = Convert.ToInt32(navigationContext.Parameters["SelectedTeamId"]);
            return _TeamService.TeamId == teamId;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Clears any error left from an earlier visit.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            ErrorText = string.Empty;
        }
    }
}
