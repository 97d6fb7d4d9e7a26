/*
 * Edits the officials for a game before it starts. There are five referee search slots
 * (SearchReferee) and nine single-official slots (GameOfficialDTO), all loaded from
 * IGameOfficialService. The constructor runs init, which builds the referee slots, loads the
 * cached name lists and the current officials, and decides whether editing is allowed.
 * Property-change and event handlers are attached only later, in OnNavigatedTo. Each edit either
 * swaps the entry of one official type in _GameOfficials or raises the ContentChanged flag. Save
 * and navigating away both go through SaveResult, which validates, asks for confirmation when
 * needed, saves, and then reports success or failure to an optional callback.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Events;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Gui.Game.BeforeGame.Types;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Selderex.Types.Utility;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels
{
    /// <summary>
    /// As an IConfirmNavigationRequest, the view model can hold up Prism navigation until its
    /// pending changes are validated and saved; as an IRegionMemberLifetime, it controls whether
    /// its view stays in the region after it is deactivated.
    /// </summary>
    public class BeforeGameGameOfficialsVM : ViewModelBase, IRegionMemberLifetime, IConfirmNavigationRequest, INavigationAware
    {
        /// <summary>
        /// Characters to search.
        /// </summary>
        private const int charactersToSearch = 2;

        #region fields

        /// <summary>
        /// Holds the same five SearchReferee objects exposed by RefereeSupervisor, Referee1,
        /// Referee2, Linesman1 and Linesman2, in that order. It is used to push SearchAll to every
        /// slot, to watch selection changes and to collect the selected referees on save.
        /// </summary>
        private List<SearchReferee> _Referees;
        /// <summary>
        /// Working list of officials that is validated and saved. Every path that writes it goes
        /// through updateOfficialsList, which keeps at most one entry per OfficialType by replacing
        /// any entry of the same type.
        /// </summary>
        private List<GameOfficialDTO> _GameOfficials;

        /// <summary>
        /// Cached name lists shown as choices for each slot, refreshed by getCachedOfficials after
        /// load, delete and save.
        /// </summary>
        private List<GameOfficialDTO> _CachedTimeKeepers;
        private List<GameOfficialDTO> _CachedGameSupervisors;
        /// <summary>
        /// Shared by three slots: it holds cached entries of type GoalJudge1, GoalJudge2 and
        /// VideoGoalJudge.
        /// </summary>
        private List<GameOfficialDTO> _CachedGoalJudges;
        /// <summary>
        /// Shared by PBA1 and PBA2 and filtered to those two types.
        /// </summary>
        private List<GameOfficialDTO> _CachedPBAS;
        private List<GameOfficialDTO> _CachedSpeakers;

        private GameOfficialDTO _ScoreKeeper;
        private GameOfficialDTO _GameSupervisor;
        /// <summary>
        /// Each *Text field holds a name typed freely for its slot. Setting one builds a new DTO
        /// with that name and swaps it into _GameOfficials in place of the selected object.
        /// </summary>
        private string _GameSupervisorText;
        private GameOfficialDTO _GoalJudge1;
        private string _GoalJudge1Text;
        private GameOfficialDTO _GoalJudge2;
        private string _GoalJudge2Text;
        private GameOfficialDTO _PBA1;
        private string _PBA1Text;
        private GameOfficialDTO _PBA2;
        private string _PBA2Text;
        private GameOfficialDTO _Speaker;
        private string _SpeakerText;
        private GameOfficialDTO _TimeKeeper;
        private string _TimeKeeperText;
        private GameOfficialDTO _VideoGoalJudge;
        private string _VideoGoalJudgeText;


        /// <summary>
        /// Unsaved-changes flag. SaveResult skips validation and saving while it is false, and
        /// several reload paths reset it.
        /// </summary>
        private bool _ContentChanged;
        private bool _SearchAll;
        private Unity.IUnityContainer _Container;
        private IEventAggregator _EventAggregator;

        private IGameOfficialService _GameOfficialService;

        private IGameStatusService _GameStatusService;

        #endregion
        /// <summary>
        /// init runs before the commands are created, so the first data load does not depend on
        /// them.
        /// </summary>
        public BeforeGameGameOfficialsVM(IUnityContainer container, IGameOfficialService gameofficialservice, IGameStatusService gss)
        {
            _Container = container;
            // The event aggregator comes from the container rather than as a constructor
            // parameter; it is needed later by subscribe.
            _EventAggregator = container.Resolve<IEventAggregator>();
            _GameOfficialService = gameofficialservice;
            _GameStatusService = gss;
            init();
            this.CreateSaveCommand(Save);
            UndoCommand = new DelegateCommand(undo);
            // The delete command takes the cached official chosen in the list as its parameter.
            DeleteItemCommand = new DelegateCommand<GameOfficialDTO>(performDeleteCachedItem);
        }






        /// <summary>
        /// Returning false makes Prism remove the view from its region once it is deactivated, so a
        /// later visit builds a fresh instance and reloads through init.
        /// </summary>
        public override bool KeepAlive
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Performs the delete of a cached item.
        /// </summary>
        /// <param name="obj">The official to delete.</param>
        private void performDeleteCachedItem(GameOfficialDTO obj)
        {
            // Call runs the first delegate and passes its boolean to the second. A null item or
            // one without a name returns false, so nothing is reloaded or marked changed.
            Call(() =>
            {
                if (obj == null || !obj.Name.HasValue())
                {
                    return false;
                }
                _GameOfficialService.DeleteCachedOfficial(obj.Type, obj.Name);
                return true;
            }, res =>
            {
                if (res)
                {
                    // getCachedOfficials sets ContentChanged to false, so the flag must be raised
                    // after it, not before.
                    getCachedOfficials();
                    // Replaces the current official of the deleted entry's type with a new DTO
                    // whose name is empty, clearing that slot in the list that will be saved.
                    updateToNewOfficial(string.Empty, obj.Type);
                    ContentChanged = true;
                }
            });
        }

        /// <summary>
        /// Gets a command for delete in full list of officials.
        /// </summary>
        public DelegateCommand<GameOfficialDTO> DeleteItemCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a command that reloads all the data.
        /// </summary>
        public DelegateCommand UndoCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a command for adding new person.
        /// </summary>
        public DelegateCommand AddNewCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the search all label.
        /// </summary>
        public string SearchAll_Label
        {
            get
            {
                return Translator.Translate("Search All");
            }
        }

        /// <summary>
        /// Gets the search all tooltip.
        /// </summary>
        public string SearchAll_ToolTip
        {
            get
            {
                return Translator.Translate("Change between searching all referees or only referees that match current game.");
            }
        }

        /// <summary>
        /// Gets the score keeper tool tip.
        /// </summary>
        public string ScoreKeeper_ToolTip
        {
            get
            {
                return Translator.Translate("Score Keeper is automatically set to the user who starts the game");
            }
        }

        /// <summary>
        /// Gets the label save button.
        /// </summary>
        public string LabelSaveButton
        {
            get
            {
                return Translator.Translate("Save");
            }
        }

        /// <summary>
        /// Gets the label undo button.
        /// </summary>
        public string LabelUndoButton
        {
            get
            {
                return Translator.Translate("Undo");
            }
        }

        /// <summary>
        /// Gets the label add new person.
        /// </summary>
        public string AddNewPerson_Label
        {
            get
            {
                return Translator.Translate("Add new person");
            }
        }

        /// <summary>
        /// Editing is open while the game status is anything but Official. Once it is Official,
        /// only a user with admin access can edit. The method runs again on each
        /// GameInformationChangedEvent.
        /// </summary>
        private void updateContentEnabled()
        {
            if (_GameStatusService.CurrentGameStatus != Base.Enums.GameEnums.GameStatus.Official)
            {
                ContentEnabled = true;
                return;
            }
            if (_Container.Resolve<ILoginContext>().User.HasAdminAccess)
            {
                ContentEnabled = true;
            }
            else
            {
                ContentEnabled = false;
            }
        }


        /// <summary>
        /// createOfficials needs _GameOfficials from the service, and the referee slots must exist
        /// before subscribe attaches handlers to them. The flag is cleared last so the freshly
        /// loaded state counts as unchanged.
        /// </summary>
        private void init()
        {
            createReferees();
            getCachedOfficials();
            createOfficials();
            updateContentEnabled();
            ContentChanged = false;
        }

        /// <summary>
        /// Passing null returns cached officials of every type, which are then filtered. This is
        /// how one list serves several slots, for example GoalJudge1, GoalJudge2 and
        /// VideoGoalJudge. The method ends by clearing ContentChanged.
        /// </summary>
        private void getCachedOfficials()
        {
            CachedTimeKeepers = _GameOfficialService.GetCachedGameOfficials(Base.Enums.GameEnums.OfficialType.TimeKeeper);
            CachedGoalJudges = _GameOfficialService.GetCachedGameOfficials(null).Where(x => x.Type == Base.Enums.GameEnums.OfficialType.GoalJudge1 || x.Type == Base.Enums.GameEnums.OfficialType.GoalJudge2 || x.Type == Base.Enums.GameEnums.OfficialType.VideoGoalJudge).ToList();
            CachedPBAS = _GameOfficialService.GetCachedGameOfficials(null).Where(x => x.Type == Base.Enums.GameEnums.OfficialType.PBA1 || x.Type == Base.Enums.GameEnums.OfficialType.PBA2).ToList();
            CachedSpeakers = _GameOfficialService.GetCachedGameOfficials(Base.Enums.GameEnums.OfficialType.Speaker);
            CachedGameSupervisors = _GameOfficialService.GetCachedGameOfficials(Base.Enums.GameEnums.OfficialType.GameSupervisor);
            ContentChanged = false;
        }

        /// <summary>
        /// Called from OnNavigatedTo, not from the constructor. Property changes made during init,
        /// including SearchAll and the initial official assignments, therefore reach no handler
        /// here.
        /// </summary>
        private void subscribe()
        {
            PropertyChanged += Me_PropertyChanged;
            _Referees.ForEach(x => x.PropertyChanged += Referee_PropertyChanged);
            // A score keeper change from elsewhere only renames the shown ScoreKeeper. It does not
            // mark the view as changed.
            EventSubscriptionsService.AddSubscription(_EventAggregator.GetEvent<ScoreKeeperChangedEvent>().Subscribe(x => reloadScoreKeeper()));
            // Registered for the UI thread, because updateContentEnabled sets a bound property.
            EventSubscriptionsService.AddSubscription(_EventAggregator.GetEvent<GameInformationChangedEvent>().Subscribe(x => updateContentEnabled(), ThreadOption.UIThread));
        }



        /// <summary>
        /// Pushes the view-level SearchAll choice down to every referee search slot.
        /// </summary>
        private void SearchAll_PropertyChanged()
        {
            _Referees.ForEach(x => x.SearchAll = SearchAll);
        }

        /// <summary>
        /// Reacts only to SearchAll; every other property change of this view model is ignored
        /// here.
        /// </summary>
        protected override void Me_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => SearchAll))
            {
                SearchAll_PropertyChanged();
            }
        }

        /// <summary>
        /// Any referee slot changing its SelectedReferee counts as an unsaved change. The lambda is
        /// used only to extract the property name "SelectedReferee".
        /// </summary>
        private void Referee_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is SearchReferee == false)
            {
                return;
            }
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => _Referees.First().SelectedReferee))
            {
                ContentChanged = true;
            }
        }

        private void GameOfficial_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ContentChanged = true;
        }

        /// <summary>
        /// Each slot reloads its own currently stored referee, which undo uses to discard referee
        /// edits.
        /// </summary>
        private void reloadReferees()
        {
            RefereeSupervisor.SetCurrentReferee();
            Referee1.SetCurrentReferee();
            Referee2.SetCurrentReferee();
            Linesman1.SetCurrentReferee();
            Linesman2.SetCurrentReferee();
        }

        /// <summary>
        /// Writes the new name into the existing ScoreKeeper object instead of assigning a new one.
        /// That object is the same instance createOfficials took from _GameOfficials, so the list
        /// entry changes too.
        /// </summary>
        private void reloadScoreKeeper()
        {
            ScoreKeeper.Name = _GameOfficialService.GetGameOfficial(Base.Enums.GameEnums.OfficialType.ScoreKeeper).Name;
        }

        /// <summary>
        /// Reloads referees and officials from the service, discarding every unsaved edit; undo
        /// calls it.
        /// </summary>
        private void reloadAll()
        {
            reloadReferees();
            rebindOfficialNames();
        }

        #region "properties"

        /// <summary>
        /// Raises PropertyChanged only on a real change, so repeated resets to false cause no extra
        /// notifications.
        /// </summary>
        public bool ContentChanged
        {
            get
            {
                return _ContentChanged;
            }
            set
            {
                if (_ContentChanged == value)
                {
                    return;
                }
                _ContentChanged = value;
                RaisePropertyChanged(() => ContentChanged);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [search all].
        /// </summary>
        /// <value><c>true</c> if [search all]; otherwise, <c>false</c>.</value>
        public bool SearchAll
        {
            get
            {
                return _SearchAll;
            }
            set
            {
                if (_SearchAll == value)
                {
                    return;
                }
                _SearchAll = value;
                RaisePropertyChanged(() => SearchAll);
            }
        }

        /// <summary>
        /// Gets the referee supervisor.
        /// </summary>
        /// <value>The referee supervisor.</value>
        public SearchReferee RefereeSupervisor
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the referee1.
        /// </summary>
        public SearchReferee Referee1
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the referee2.
        /// </summary>
        public SearchReferee Referee2
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the linesman1.
        /// </summary>
        public SearchReferee Linesman1
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the linesman2.
        /// </summary>
        public SearchReferee Linesman2
        {
            get;
            private set;
        }

        /// <summary>
        /// Each slot is resolved from the container and initialized with its role and position, for
        /// example (Referee, 2) for Referee2. These values are copied onto the selected referee
        /// when saving.
        /// </summary>
        private void createReferees()
        {
            _Referees = new List<SearchReferee>();
            RefereeSupervisor = _Container.Resolve<SearchReferee>();
            Referee1 = _Container.Resolve<SearchReferee>();
            Referee2 = _Container.Resolve<SearchReferee>();
            Linesman1 = _Container.Resolve<SearchReferee>();
            Linesman2 = _Container.Resolve<SearchReferee>();
            RefereeSupervisor.Initialize(RefereeEnums.Type.Supervisor, 1);
            Referee1.Initialize(RefereeEnums.Type.Referee, 1);
            Referee2.Initialize(RefereeEnums.Type.Referee, 2);
            Linesman1.Initialize(RefereeEnums.Type.Linesman, 1);
            Linesman2.Initialize(RefereeEnums.Type.Linesman, 2);
            _Referees.Add(RefereeSupervisor);
            _Referees.Add(Referee1);
            _Referees.Add(Referee2);
            _Referees.Add(Linesman1);
            _Referees.Add(Linesman2);
            // SearchAll is still false at this point, so every slot starts by searching only
            // referees that match the current game.
            _Referees.ForEach(x => x.SearchAll = SearchAll);
        }

        /// <summary>
        /// Gets or sets the cached time keepers.
        /// </summary>
        /// <value>The cached time keepers.</value>
        public List<GameOfficialDTO> CachedTimeKeepers
        {
            get
            {
                return _CachedTimeKeepers;
            }
            // Cached list setters always raise PropertyChanged, even when the same list is
            // assigned again.
            set
            {
                _CachedTimeKeepers = value;
                RaisePropertyChanged(() => CachedTimeKeepers);
            }
        }

        /// <summary>
        /// Gets or sets the cached game supervisors.
        /// </summary>
        /// <value>The cached game supervisors.</value>
        public List<GameOfficialDTO> CachedGameSupervisors
        {
            get
            {
                return _CachedGameSupervisors;
            }
            set
            {
                _CachedGameSupervisors = value;
                RaisePropertyChanged(() => CachedGameSupervisors);
            }
        }

        /// <summary>
        /// Gets or sets the cached goal judges.
        /// </summary>
        /// <value>The cached goal judges.</value>
        public List<GameOfficialDTO> CachedGoalJudges
        {
            get
            {
                return _CachedGoalJudges;
            }
            set
            {
                _CachedGoalJudges = value;
                RaisePropertyChanged(() => CachedGoalJudges);
            }
        }

        /// <summary>
        /// Gets or sets the cached PBAS.
        /// </summary>
        /// <value>The cached PBAS.</value>
        public List<GameOfficialDTO> CachedPBAS
        {
            get
            {
                return _CachedPBAS;
            }
            set
            {
                _CachedPBAS = value;
                RaisePropertyChanged(() => CachedPBAS);
            }
        }

        /// <summary>
        /// Gets or sets the cached speakers.
        /// </summary>
        /// <value>The cached speakers.</value>
        public List<GameOfficialDTO> CachedSpeakers
        {
            get
            {
                return _CachedSpeakers;
            }
            set
            {
                _CachedSpeakers = value;
                RaisePropertyChanged(() => CachedSpeakers);
            }
        }

        /// <summary>
        /// Gets or sets the score keeper.
        /// </summary>
        /// <value>The score keeper.</value>
        public GameOfficialDTO ScoreKeeper
        {
            get
            {
                return _ScoreKeeper;
            }
            // Unlike the other official setters, this one neither checks equality nor calls
            // updateOfficialsList, so assigning a different object does not change _GameOfficials.
            set
            {
                _ScoreKeeper = value;
                RaisePropertyChanged(() => ScoreKeeper);
            }
        }

        /// <summary>
        /// Gets or sets the game supervisor.
        /// </summary>
        /// <value>The game supervisor.</value>
        public GameOfficialDTO GameSupervisor
        {
            get
            {
                return _GameSupervisor;
            }
            // Reference comparison, so selecting another object with the same name still replaces
            // the list entry.
            set
            {
                if (value == _GameSupervisor)
                {
                    return;
                }
                _GameSupervisor = value;
                // Puts the selected object into _GameOfficials in place of whatever entry of its
                // type was there.
                updateOfficialsList(GameSupervisor);
                RaisePropertyChanged(() => GameSupervisor);
            }
        }

        public string GameSupervisorText
        {
            get
            {
                return _GameSupervisorText;
            }
            // Typing after selecting means the text wins. For example, selecting an official named
            // A and then typing B leaves the GameSupervisor property on A, while the saved list
            // holds a new DTO named B. Selecting again later swaps the selected object back in.
            set
            {
                if (value == _GameSupervisorText)
                {
                    return;
                }
                _GameSupervisorText = value;
                // Any text change is treated as an unsaved change, even though picking an official
                // through the GameSupervisor property is not.
                ContentChanged = true;
                RaisePropertyChanged(() => GameSupervisorText);
                updateToNewOfficial(GameSupervisorText, Base.Enums.GameEnums.OfficialType.GameSupervisor);
            }
        }

        /// <summary>
        /// Gets or sets the goal judge1.
        /// </summary>
        /// <value>The goal judge1.</value>
        public GameOfficialDTO GoalJudge1
        {
            get
            {
                return _GoalJudge1;
            }
            set
            {
                if (value == _GoalJudge1)
                {
                    return;
                }
                _GoalJudge1 = value;
                updateOfficialsList(GoalJudge1);
                RaisePropertyChanged(() => GoalJudge1);
            }
        }

        public string GoalJudge1Text
        {
            get
            {
                return _GoalJudge1Text;
            }
            set
            {
                if (value == _GoalJudge1Text)
                {
                    return;
                }
                _GoalJudge1Text = value;
                RaisePropertyChanged(() => GoalJudge1Text);
                ContentChanged = true;
                // Same rule as the other text slots: the last typed name becomes the new
                // GoalJudge1 entry in _GameOfficials.
                updateToNewOfficial(GoalJudge1Text, Base.Enums.GameEnums.OfficialType.GoalJudge1);
            }
        }

        /// <summary>
        /// Gets or sets the goal judge2.
        /// </summary>
        /// <value>The goal judge2.</value>
        public GameOfficialDTO GoalJudge2
        {
            get
            {
                return _GoalJudge2;
            }
            set
            {
                if (value == _GoalJudge2)
                {
                    return;
                }
                _GoalJudge2 = value;
                updateOfficialsList(GoalJudge2);
                RaisePropertyChanged(() => GoalJudge2);
            }
        }

        public string GoalJudge2Text
        {
            get
            {
                return _GoalJudge2Text;
            }
            set
            {
                if (value == _GoalJudge2Text)
                {
                    return;
                }
                _GoalJudge2Text = value;
                ContentChanged = true;
                RaisePropertyChanged(() => GoalJudge2Text);
                updateToNewOfficial(GoalJudge2Text, Base.Enums.GameEnums.OfficialType.GoalJudge2);
            }
        }

        /// <summary>
        /// Gets or sets the PBA1.
        /// </summary>
        /// <value>The PBA1.</value>
        public GameOfficialDTO PBA1
        {
            get
            {
                return _PBA1;
            }
            set
            {
                if (value == _PBA1)
                {
                    return;
                }
                _PBA1 = value;
                updateOfficialsList(PBA1);
                RaisePropertyChanged(() => PBA1);
            }
        }

        public string PBA1Text
        {
            get
            {
                return _PBA1Text;
            }
            set
            {
                if (value == _PBA1Text)
                {
                    return;
                }
                _PBA1Text = value;
                ContentChanged = true;
                RaisePropertyChanged(() => PBA1Text);
                updateToNewOfficial(PBA1Text, Base.Enums.GameEnums.OfficialType.PBA1);
            }
        }

        /// <summary>
        /// Gets or sets the PBA2.
        /// </summary>
        /// <value>The PBA2.</value>
        public GameOfficialDTO PBA2
        {
            get
            {
                return _PBA2;
            }
            set
            {
                if (value == _PBA2)
                {
                    return;
                }
                _PBA2 = value;
                updateOfficialsList(PBA2);
                RaisePropertyChanged(() => PBA2);
            }
        }

        public string PBA2Text
        {
            get
            {
                return _PBA2Text;
            }
            set
            {
                if (value == _PBA2Text)
                {
                    return;
                }
                _PBA2Text = value;
                ContentChanged = true;
                RaisePropertyChanged(() => PBA2Text);
                updateToNewOfficial(PBA2Text, Base.Enums.GameEnums.OfficialType.PBA2);
            }
        }

        /// <summary>
        /// Gets or sets the speaker.
        /// </summary>
        /// <value>The speaker.</value>
        public GameOfficialDTO Speaker
        {
            get
            {
                return _Speaker;
            }
            set
            {
                if (value == _Speaker)
                {
                    return;
                }
                _Speaker = value;
                updateOfficialsList(Speaker);
                RaisePropertyChanged(() => Speaker);
            }
        }

        public string SpeakerText
        {
            get
            {
                return _SpeakerText;
            }
            set
            {
                if (value == _SpeakerText)
                {
                    return;
                }
                _SpeakerText = value;
                ContentChanged = true;
                RaisePropertyChanged(() => SpeakerText);
                updateToNewOfficial(SpeakerText, Base.Enums.GameEnums.OfficialType.Speaker);
            }
        }

        /// <summary>
        /// Gets or sets the time keeper.
        /// </summary>
        /// <value>The time keeper.</value>
        public GameOfficialDTO TimeKeeper
        {
            get
            {
                return _TimeKeeper;
            }
            set
            {
                if (value == _TimeKeeper)
                {
                    return;
                }
                _TimeKeeper = value;
                updateOfficialsList(TimeKeeper);
                RaisePropertyChanged(() => TimeKeeper);
            }
        }

        public string TimeKeeperText
        {
            get
            {
                return _TimeKeeperText;
            }
            set
            {
                if (value == _TimeKeeperText)
                {
                    return;
                }
                _TimeKeeperText = value;
                ContentChanged = true;
                RaisePropertyChanged(() => TimeKeeperText);
                updateToNewOfficial(TimeKeeperText, Base.Enums.GameEnums.OfficialType.TimeKeeper);
            }
        }

        /// <summary>
        /// Gets or sets the video goal judge.
        /// </summary>
        /// <value>The video goal judge.</value>
        public GameOfficialDTO VideoGoalJudge
        {
            get
            {
                return _VideoGoalJudge;
            }
            set
            {
                if (value == _VideoGoalJudge)
                {
                    return;
                }
                _VideoGoalJudge = value;
                // Here the notification comes before the list swap, unlike the other setters; the
                // list ends up in the same state either way.
                RaisePropertyChanged(() => VideoGoalJudge);
                updateOfficialsList(VideoGoalJudge);
            }
        }

        public string VideoGoalJudgeText
        {
            get
            {
                return _VideoGoalJudgeText;
            }
            set
            {
                if (value == _VideoGoalJudgeText)
                {
                    return;
                }
                _VideoGoalJudgeText = value;
                ContentChanged = true;
                RaisePropertyChanged(() => VideoGoalJudgeText);
                updateToNewOfficial(VideoGoalJudgeText, Base.Enums.GameEnums.OfficialType.VideoGoalJudge);
            }
        }
        #endregion //properties

        /// <summary>
        /// Single throws if the service list has no entry, or more than one entry, for any of these
        /// nine types. The service must therefore return exactly one of each. Each setter call
        /// removes that object from _GameOfficials and adds it back, which moves it to the end of
        /// the list.
        /// </summary>
        private void createOfficials()
        {
            _GameOfficials = _GameOfficialService.GetAllGameOfficials();
            GameSupervisor = _GameOfficials.Single(x => x.Type == Base.Enums.GameEnums.OfficialType.GameSupervisor);
            GoalJudge1 = _GameOfficials.Single(x => x.Type == Base.Enums.GameEnums.OfficialType.GoalJudge1);
            GoalJudge2 = _GameOfficials.Single(x => x.Type == Base.Enums.GameEnums.OfficialType.GoalJudge2);
            PBA1 = _GameOfficials.Single(x => x.Type == Base.Enums.GameEnums.OfficialType.PBA1);
            PBA2 = _GameOfficials.Single(x => x.Type == Base.Enums.GameEnums.OfficialType.PBA2);
            ScoreKeeper = _GameOfficials.Single(x => x.Type == Base.Enums.GameEnums.OfficialType.ScoreKeeper);
            Speaker = _GameOfficials.Single(x => x.Type == Base.Enums.GameEnums.OfficialType.Speaker);
            TimeKeeper = _GameOfficials.Single(x => x.Type == Base.Enums.GameEnums.OfficialType.TimeKeeper);
            VideoGoalJudge = _GameOfficials.Single(x => x.Type == Base.Enums.GameEnums.OfficialType.VideoGoalJudge);
            // The setters above do not touch the flag themselves, so clearing it here marks the
            // freshly loaded officials as unchanged.
            ContentChanged = false;
        }




        /// <summary>
        /// Reloads the officials through createOfficials, then copies each name from a second
        /// service call onto the entry of the same type. Single throws if that second list contains
        /// a type missing from _GameOfficials.
        /// </summary>
        private void rebindOfficialNames()
        {
            createOfficials();
            foreach (var official in _GameOfficialService.GetAllGameOfficials())
            {
                var updatedOfficial = _GameOfficials.Single(x => x.Type == official.Type);
                updatedOfficial.Name = official.Name;
            }
            ContentChanged = false;
        }

        /// <summary>
        /// A null selection is ignored. SingleOrDefault finds the entry of the same type. If there
        /// is none, Remove(null) removes nothing and the DTO is simply added. Two entries of one
        /// type would make SingleOrDefault throw.
        /// </summary>
        private void updateOfficialsList(GameOfficialDTO selecteddto)
        {

            if (selecteddto == null)
            {
                return;
            }
            GameOfficialDTO existing = _GameOfficials.SingleOrDefault(x => x.Type == selecteddto.Type);
            _GameOfficials.Remove(existing);
            _GameOfficials.Add(selecteddto);
        }

        /// <summary>
        /// The new DTO carries only Type and Name; every other field keeps its default. An empty
        /// text, as used after a delete, leaves a nameless official of that type.
        /// </summary>
        private void updateToNewOfficial(string text, Base.Enums.GameEnums.OfficialType type)
        {
            var newOfficial = new GameOfficialDTO();
            newOfficial.Type = type;
            newOfficial.Name = text;
            updateOfficialsList(newOfficial);
        }

        /// <summary>
        /// Entry point for the save command; with no callback, the outcome is shown only through
        /// message boxes and the ContentChanged flag.
        /// </summary>
        public void Save()
        {
            SaveResult(null);
        }

        /// <summary>
        /// Saves the changes and invokes callback with result after saving.
        /// </summary>
        /// <param name="continuationCallback">The callback.</param>
        private void SaveResult(Action<bool> continuationCallback)
        {
            // Nothing to save counts as success, so navigation proceeds at once.
            if (!ContentChanged)
            {
                if (continuationCallback != null)
                {
                    continuationCallback(true);
                }

                return;
            }

            // Copies each slot's role and position onto its selected referee object before the
            // list is built. Empty slots are skipped and are not part of the save.
            _Referees.Where(x => x.SelectedReferee != null).ToList().ForEach(x =>
            {
                x.SelectedReferee.TypeInGame = x.TypeInGame;
                x.SelectedReferee.SortInGame = x.SortInGame;
            });
            var refSaveList = _Referees.Where(x => x.SelectedReferee != null).Select(x => x.SelectedReferee).ToList();
            // Validation runs first and its result decides whether Save is called at all.
            Call(() => _GameOfficialService.ValidateSave(_GameOfficials, refSaveList), result =>
            {
                bool succeded = true;

                // Errors always stop the save.
                if (result.HasError)
                {
                    //show error as message because there can be multiple errors but none of them affecting saving messages
                    MessageBoxService.ShowResult(result);

                    succeded = false;
                }
                else if (result.HasMessages)
                {
                    // Messages without errors let the user decide. Any answer other than Yes
                    // counts as a failure and reports false to the callback.
                    var confirmResult = MessageBoxService.Confirm(result, "Errors in setup exists, save anyway?", false);
                    if (confirmResult != YesNoCancelResult.Yes)
                    {
                        succeded = false;
                    }
                }
                // On failure the callback gets false and nothing is saved. During navigation this
                // keeps the user on the view.
                if (!succeded)
                {
                    if (continuationCallback != null)
                    {
                        continuationCallback(false);
                    }
                    return;
                }

                // Saves the same _GameOfficials list and referee list that passed validation.
                Call(() =>
                {
                    _GameOfficialService.Save(_GameOfficials, refSaveList);
                    return true;
                }, (x) =>
                {
                    // Refreshes the cached name lists so newly saved names appear as choices. The
                    // flag is cleared only after the callback has run.
                    getCachedOfficials();
                    if (continuationCallback != null)
                    {
                        continuationCallback(true);
                    }
                    ContentChanged = false;
                }, ex =>
                {
                    // A failed save reports false before the exception is handled, so a waiting
                    // navigation is cancelled rather than left pending.
                    if (continuationCallback != null)
                    {
                        continuationCallback(false);
                    }

                    HandleException(ex);
                });
            });
        }

        /// <summary>
        /// Throws away edits by reloading everything from the service, then clears the
        /// unsaved-changes flag in the result callback.
        /// </summary>
        private void undo()
        {
            Call(() =>
       {
           reloadAll();

           return true;
       }, x =>
       {
           ContentChanged = false;
       });
        }

        /// <summary>
        /// Prism calls this before leaving the view. Passing true to the callback lets navigation
        /// proceed and false cancels it, so leaving with changes runs the full validate-and-save
        /// sequence.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            SaveResult(continuationCallback);
        }
        /// <summary>
        /// Returning true lets Prism reuse this instance for any navigation request to its view.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Handlers are attached here; each call adds them again to the same instance.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            subscribe();
        }

    }
}
