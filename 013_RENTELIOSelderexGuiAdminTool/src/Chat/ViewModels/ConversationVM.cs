/*
 * Drives an admin chat and event-review panel for one game. After setData supplies the services
 * and the game, it opens the info client under the user's display name, creates the commands and
 * leaves the panel paused. resume subscribes to report, connection and display updates, rebuilds
 * the commands, and loads the published reports and the event list for CurrentType. pauseUpdate
 * drops those subscriptions, nulls the Say and ShowClientEvents commands and clears the event
 * list. Chat messages and the shutdown signal are subscribed in the constructor and stay active
 * across pause and resume until Dispose, which also closes the info client.
 */
using Prism.Commands;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Chat;
using RENTELIO.Selderex.Client.AdminTool.Contracts.InfoClient;
using RENTELIO.Selderex.Client.AdminTool.Contracts.ReportManager;
using RENTELIO.Selderex.Client.AdminTool.Events;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.CommonTypes.Chat;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Infrastructure.Events;
using RENTELIO.Selderex.Gui.AdminTool.DTO;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Types.Base;
using RENTELIO.Types.Enums;
using Unity;
using Unity.Resolution;

namespace RENTELIO.Selderex.Gui.AdminTool.Chat.ViewModels
{
    /// <summary>
    /// Expects setData before resume, because every loader and connection property uses the
    /// services stored there.
    /// </summary>
    public class ConversationVM : ViewModelBase
    {
        #region Props
        private IAdminToolInfoClient _InfoClientInstance;
        private IAdminToolChatService _ChatServiceInstance;
        private IPublishedReportsService _ReportsServiceInstance;
        private IDisplayListService _DisplayListService;
        private IAdminToolReportService _reportService;
        private IUnityContainer _unityContainer;

        private readonly IEventAggregator _EventAggregator;
        /// <summary>
        /// Display name captured at construction and passed to OpenWithName in setData.
        /// </summary>
        string Username;
        private SubscriptionToken _MessageToken;
        private SubscriptionToken _ShutdownToken;
        /// <summary>
        /// Holds one token per event type and is filled by Subscribe&lt;T&gt;. It is separate from
        /// _MessageToken and _ShutdownToken, which pause and resume never touch.
        /// </summary>
        Dictionary<EventBase, SubscriptionToken> Subscriptions;
        /// <summary>
        /// Set by PerformInit and pauseUpdate and cleared by resume, so resume only does work when
        /// the panel is paused.
        /// </summary>
        bool IsPaused;

        private readonly ILoginContext _loginContext;
        #endregion

        public ConversationVM(ILoginContext logincontext, IEventAggregator eag, IUnityContainer c)
        {
            Username = logincontext.User.DisplayName;
            _EventAggregator = eag;
            _loginContext = logincontext;
            _unityContainer = c;
            // Both subscriptions keep strong references, so the aggregator holds this instance
            // until Dispose unsubscribes them. Chat messages are delivered on the UI thread and
            // shutdown on a background thread.
            _MessageToken = _EventAggregator.GetEvent<ChatMessageReceivedEvent>().Subscribe(getMessages, ThreadOption.UIThread, keepSubscriberReferenceAlive: true);
            _ShutdownToken = _EventAggregator.GetEvent<IsShuttingDownEvent>().Subscribe(handleShutdownEvent, ThreadOption.BackgroundThread, keepSubscriberReferenceAlive: true);
        }

        public void setData(IAdminToolInfoClient instance, IAdminToolChatService chatinstance, IPublishedReportsService prs, IDisplayListService dls, GameDTO gd)
        {
            _InfoClientInstance = instance;
            _ChatServiceInstance = chatinstance;
            _ReportsServiceInstance = prs;
            _DisplayListService = dls;
            // The report service is resolved for each call, with the constructor parameter named
            // ai overridden by the info client passed in here.
            _reportService = _unityContainer.Resolve<IAdminToolReportService>(new ParameterOverride("ai", instance));
            GameDisplay = gd;
            // Opens the info client for this game with type None; Dispose closes it.
            _InfoClientInstance.OpenWithName(gd.Id, Username, ClientEnums.Type.None);
            // PerformInit leaves the panel paused, so no reports or events load until resume is
            // called.
            PerformInit();          
        }

        public void pauseUpdate()
        {
            // Only the update subscriptions are dropped here; chat messages keep arriving while
            // the panel is paused.
            unsubscribeEvents();
            unsubscribeCommands();
            cleanProperties();
            IsPaused = true;
        }

        public void resume()
        {
            // This guard means a second resume without a pause in between neither subscribes nor
            // reloads again.
            if (!IsPaused)
            {
                return;
            }
            subscribeEvents();
            subscribeCommands();            
            // None is treated as Game, so the first resume shows the game list.
            CurrentType = CurrentType == ClientEnums.Type.None ? ClientEnums.Type.Game : CurrentType;
            // Reports are loaded with no filter list, which refreshes all four report lists.
            base.Call(() => setReports());
            base.Call(() => performGetEvents(CurrentType));
            IsPaused = false;
        }

        private void PerformInit()
        {
            // Commands are created here even though events wait for resume, so the bound commands
            // exist before the first resume.
            subscribeCommands();
            CurrentType = CurrentType == ClientEnums.Type.None ? ClientEnums.Type.Game : CurrentType;
            IsPaused = true;
        }

        #region Labels
        public string ShowReports_Label
        {
            get { return this.Translator.Translate("Show report"); }
        }

        public string SendText
        {
            get { return this.Translator.Translate("Send"); }
        }

        public string PublishedReports_Label
        {
            get { return this.Translator.Translate("Published reports"); }
        }

        public string Shots_Label
        {
            get { return Translator.Translate("Shots"); }
        }

        public string FaceOff_Label
        {
            get { return Translator.Translate("Face-Off"); }
        }

        public string Game_Label
        {
            get { return Translator.Translate("Game"); }
        }

        public string TimeOnIce_Label
        {
            get {  return Translator.Translate("Time On Ice"); }
        }
        #endregion

        #region Reports
        /// <summary>
        /// A null list refreshes all four report lists. Otherwise only the lists whose type appears
        /// are refreshed, and the rest keep their current value.
        /// </summary>
        private void setReports(List<ClientEnums.Type> clients = null)
        {
            if (clients == null)
            {
                GameReports = getReportInfos(ClientEnums.Type.Game);
                FaceOffReports = getReportInfos(ClientEnums.Type.FaceOff);
                // Shot and ice-time reports are requested under the home type only.
                ShotsReports = getReportInfos(ClientEnums.Type.ShotsHome);
                TimeOnIceReports = getReportInfos(ClientEnums.Type.ToIHome);
            }
            else
            {
                // Example: [ShotsGuest] refreshes nothing, because only ShotsHome is matched;
                // [Game, ToIHome] refreshes only the game and time-on-ice lists.
                GameReports = clients.Any(x => x == ClientEnums.Type.Game) ? getReportInfos(ClientEnums.Type.Game) : GameReports;
                FaceOffReports = clients.Any(x => x == ClientEnums.Type.FaceOff) ? getReportInfos(ClientEnums.Type.FaceOff) : FaceOffReports;
                ShotsReports = clients.Any(x => x == ClientEnums.Type.ShotsHome) ? getReportInfos(ClientEnums.Type.ShotsHome) : ShotsReports;
                TimeOnIceReports = clients.Any(x => x == ClientEnums.Type.ToIHome) ? getReportInfos(ClientEnums.Type.ToIHome) : TimeOnIceReports;
            }                                    
        }

        private List<ReportDisplayDTO> getReportInfos(ClientEnums.Type? type)
        {
            // Each published report from the service is wrapped in a ReportDisplayDTO, and type is
            // passed through unchanged.
            return _ReportsServiceInstance.GetPublishedReports(type).Select(x => new ReportDisplayDTO(x)).ToList();
        }
        #endregion

        #region Commands
        public DelegateCommand SayCommand { get; private set; }
        public DelegateCommand<ClientEnums.Type?> ShowClientEvents { get; private set; }
        public DelegateCommand<ReportEnums.Game?> GetReport { get; private set; }

        /// <summary>
        /// New command instances are built on every call, so change notification is raised to make
        /// the bindings pick them up.
        /// </summary>
        private void subscribeCommands()
        {
            // Send is allowed only while MessageText has a value; the MessageText setter
            // re-evaluates this.
            SayCommand = new DelegateCommand(performSayCommand, () => { return MessageText.HasValue(); });
            // A null type is ignored inside performGetEvents.
            ShowClientEvents = new DelegateCommand<ClientEnums.Type?>(x => { base.Call(() => performGetEvents(x)); });
            GetReport = new DelegateCommand<ReportEnums.Game?>(PerformGetReport);
            this.RaisePropertyChanged(() => SayCommand);
            this.RaisePropertyChanged(() => ShowClientEvents);
        }

        private void PerformGetReport(ReportEnums.Game? obj)
        {
            // A null report choice does nothing.
            if (!obj.HasValue)
            {
                return;
            }
            base.Call(() =>
            {
                return _reportService.CreateReport(obj.Value);
            }, res =>
            {
                // A null result from CreateReport is skipped instead of shown.
                if (res != null)
                {
                    res.Show();
                }
            });            
        }

        private void unsubscribeCommands()
        {
            SayCommand = null;
            ShowClientEvents = null;
        }
        #endregion

        #region Methods        
        /// <summary>
        /// Loads the event list for a type and makes that type current, using the
        /// ShowOnlyInvalidEvents filter. Only ShotsHome, Game, FaceOff and ToIHome have loaders.
        /// For any other type, for example ShotsGuest or None, results stays null, so EventsList is
        /// cleared while CurrentType still changes to that type.
        /// </summary>
        void performGetEvents(ClientEnums.Type? type)
        {
            if (!type.HasValue)
            {
                return;
            }
            List<ActionDisplay> results = null;
            switch (type)
            {
                case ClientEnums.Type.ShotsHome:
                    results = _DisplayListService.GetShotDisplays(ShowOnlyInvalidEvents);
                    break;
                case ClientEnums.Type.Game:
                    results = _DisplayListService.GetGameDisplays(ShowOnlyInvalidEvents);
                    break;
                case ClientEnums.Type.FaceOff:
                    results = _DisplayListService.GetFaceOffDisplays(ShowOnlyInvalidEvents);
                    break;
                case ClientEnums.Type.ToIHome:
                    results = _DisplayListService.GetTimeOnIceDisplays(ShowOnlyInvalidEvents);
                    break;
                default:
                    break;
            }
            // Because CurrentType changes here, switching lists also changes which display updates
            // onDisplayUpdated applies.
            CurrentType = type.Value;
            EventsList = results;
        }

        private void performSayCommand()
        {
            // Repeats the command's CanExecute check for calls that bypass the command.
            if (MessageText.IsNullOrEmpty())
            {
                return;
            }
            _ChatServiceInstance.Say(MessageText);
            // Clearing the text disables SayCommand again through the setter.
            MessageText = string.Empty;
        }
        #endregion

        #region Events
        private void subscribeEvents()
        {
            // All three update handlers run on background threads.
            this.Subscribe<ReportsUpdateEvent>(x => setReports(x.Type), ThreadOption.BackgroundThread);            
            this.Subscribe<ClientConnectionsChangedEvent>(x => onClientsChanged(), ThreadOption.BackgroundThread);
            this.Subscribe<DisplaysUpdatedEvent>(x => onDisplayUpdated(x.Type), ThreadOption.BackgroundThread);
        }       

        /// <summary>
        /// Subscribes ac to event T with a strong reference, on the given thread if one is passed,
        /// and records the token in Subscriptions. If T already has a token, that older
        /// subscription is removed after the new one is made. Repeated resume calls therefore leave
        /// one handler per event type instead of stacking them. Because of the constraint, the
        /// handler receives the event object itself as its payload.
        /// </summary>
        public void Subscribe<T>(Action<T> ac, ThreadOption? tp = null)
           where T : PubSubEvent<T>, new()
        {
            if (Subscriptions == null)
            {
                Subscriptions = new Dictionary<EventBase, SubscriptionToken>();
            }
            SubscriptionToken tok = null;
            var eve = _EventAggregator.GetEvent<T>();

            if (tp.HasValue)
            {
                tok = eve.Subscribe(ac, tp.Value, keepSubscriberReferenceAlive: true);
            }
            else
            {
                tok = eve.Subscribe(ac, keepSubscriberReferenceAlive: true);
            }
            if (Subscriptions.ContainsKey(eve))
            {
                SubscriptionToken fetchedToken = null;
                Subscriptions.TryGetValue(eve, out fetchedToken);
                if (fetchedToken != null)
                {
                    eve.Unsubscribe(fetchedToken);
                }                
                Subscriptions.Remove(eve);
            }
            Subscriptions.Add(eve, tok);
        }        

        private void onDisplayUpdated(ClientEnums.Type type)
        {                   
            // Lists and reports are keyed by the home value, so an update from either side
            // refreshes the same list.
            type = type == ClientEnums.Type.ShotsGuest ? ClientEnums.Type.ShotsHome : type;
            type = type == ClientEnums.Type.ToIGuest ? ClientEnums.Type.ToIHome : type;

            // Updates for a list other than the current one are ignored unless nothing is
            // selected. Example: with CurrentType Game, a FaceOff update returns here; with
            // CurrentType ShotsHome, a ShotsGuest update passes after mapping and reloads the
            // shots list.
            if (CurrentType != type && CurrentType != ClientEnums.Type.None)
            {
                return;
            }
            performGetEvents(type);
        }

        private void onClientsChanged()
        {
            // Only change notifications are raised here; the getters read ConnectedClients again
            // each time.
            this.RaisePropertyChanged(() => IsGameConnected);
            this.RaisePropertyChanged(() => IsFaceOffConnected);
            this.RaisePropertyChanged(() => IsShotsConnected);
            this.RaisePropertyChanged(() => IsTOIConnected);                        
        }

        private void handleShutdownEvent(IsShuttingDownEvent ev)
        {
            // Runs the full Dispose, including closing the info client.
            Dispose();
        }

        private void getMessages(ChatMessageReceivedEvent e)
        {
            // Every subscribed panel receives each chat event, so each panel keeps only messages
            // whose game Id matches its own.
            if (GameDisplay.Id != e.GameId)
            {
                return;
            }
            if (MessageList == null)
            {
                MessageList = new ObservableCollection<ChatMessage>();
            }
            base.Call(() =>
            {
                // Takes the messages from the chat service whose Id is not yet in MessageList;
                // only these are appended in the callback. Example: the service holds Ids 1, 2 and
                // 3 and the list holds 1 and 2, so msgs is [3].
                List<ChatMessage> msgs = _ChatServiceInstance.Messages
                .Where(x => !MessageList.Any(y => y.Id == x.Id)).ToList();
                // Both flags come only from the newest of the new messages by Received time. That
                // message is marked new and checked for importance only when someone other than
                // the logged-in user created it. With no new messages, v is null and both flags
                // become false.
                var v = msgs.OrderBy(x => x.Received).LastOrDefault();
                if (v != null && v.CreatedBy != _loginContext.User.Id)
                {
                    v.IsNew = true;
                    v.IsImportant = v.IsImportantMsg();
                }
                HasImportantMsg = v != null && v.IsImportant;
                HasNewMsg = v != null && v.IsNew;
                return msgs;
            }, res =>
            {
                if (res == null)
                {
                    return;
                }
                res.ForEach(x => MessageList.Add(x));
                // The flag setters raise no notification, so it is raised here after the messages
                // are added.
                this.RaisePropertyChanged(() => HasImportantMsg);
                this.RaisePropertyChanged(() => HasNewMsg);
            });
        }
        #endregion

        #region IProps
        public string MessageText
        {
            get
            {
                return _MessageText;
            }
            set
            {
                _MessageText = value;
                this.RaisePropertyChanged(() => MessageText);
                // Uses a null-conditional call because SayCommand is null while the panel is
                // paused.
                SayCommand?.RaiseCanExecuteChanged();
            }
        }
        string _MessageText;

        /// <summary>
        /// Mirrors SayCommand's CanExecute predicate.
        /// </summary>
        public bool CanSend
        {
            get { return MessageText.HasValue(); }
        }

        public ObservableCollection<ChatMessage> MessageList
        {
            get { return _MessageList; }
            set
            {
                _MessageList = value;
                this.RaisePropertyChanged(() => MessageList);
            }
        }
        ObservableCollection<ChatMessage> _MessageList;

        public bool IsGameConnected
        {
            get { return _ChatServiceInstance.ConnectedClients.Contains(ClientEnums.Type.Game); }
        }

        public bool IsFaceOffConnected
        {
            get {  return _ChatServiceInstance.ConnectedClients.Contains(ClientEnums.Type.FaceOff); }
        }

        public bool IsShotsConnected
        {
            // Shots counts as connected only when both the home and guest clients are connected;
            // time on ice below uses the same rule.
            get { return _ChatServiceInstance.ConnectedClients.Contains(ClientEnums.Type.ShotsHome) && _ChatServiceInstance.ConnectedClients.Contains(ClientEnums.Type.ShotsGuest); }
        }

        public bool IsTOIConnected
        {
            get { return _ChatServiceInstance.ConnectedClients.Contains(ClientEnums.Type.ToIHome) && _ChatServiceInstance.ConnectedClients.Contains(ClientEnums.Type.ToIGuest); }
        }

        public bool HasImportantMsg
        {
            get { return _HasImportantMsg; }
            set
            {
                if (this._HasImportantMsg == value)
                {
                    return;
                }
                this._HasImportantMsg = value;
            }
        }
        private bool _HasImportantMsg;

        public bool HasNewMsg
        {
            get { return _HasNewMsg; }
            set
            {
                if (this._HasNewMsg == value)
                {
                    return;
                }
                this._HasNewMsg = value;
            }
        }
        private bool _HasNewMsg;

        public GameDTO GameDisplay
        {
            get { return _GameDisplay; }
            set
            {
                _GameDisplay = value;
                this.RaisePropertyChanged(() => GameDisplay);
            }
        }
        private GameDTO _GameDisplay;

        public ClientEnums.Type CurrentType
        {
            get { return _CurrentType; }
            set
            {
                if(_CurrentType == value)
                {
                    return;
                }
                _CurrentType = value;
                this.RaisePropertyChanged(() => CurrentType);
            }
        }
        private ClientEnums.Type _CurrentType;

        public bool ShowOnlyInvalidEvents
        {
            get { return _ShowOnlyInvalidEvents; }
            set
            {
                _ShowOnlyInvalidEvents = value;
                this.RaisePropertyChanged(() => ShowOnlyInvalidEvents);
                // Changing the filter reloads the current list immediately, which needs the
                // display service from setData.
                this.performGetEvents(CurrentType);
            }
        }
        private bool _ShowOnlyInvalidEvents;

        public List<ActionDisplay> EventsList
        {
            get { return _EventsList; }
            set
            {
                _EventsList = value;
                this.RaisePropertyChanged(() => EventsList);
            }
        }
        private List<ActionDisplay> _EventsList;

        public List<ReportDisplayDTO> GameReports
        {
            get { return _GameReports; }
            set
            {
                _GameReports = value;
                this.RaisePropertyChanged(() => GameReports);
            }
        }
        private List<ReportDisplayDTO> _GameReports;

        public List<ReportDisplayDTO> ShotsReports
        {
            get { return _ShotsReports; }
            set
            {
                _ShotsReports = value;
                this.RaisePropertyChanged(() => ShotsReports);
            }
        }
        private List<ReportDisplayDTO> _ShotsReports;

        public List<ReportDisplayDTO> FaceOffReports
        {
            get { return _FaceOffReports; }
            set
            {
                _FaceOffReports = value;
                this.RaisePropertyChanged(() => FaceOffReports);
            }
        }
        private List<ReportDisplayDTO> _FaceOffReports;

        public List<ReportDisplayDTO> TimeOnIceReports
        {
            get { return _TimeOnIceReports; }
            set
            {
                _TimeOnIceReports = value;
                this.RaisePropertyChanged(() => TimeOnIceReports);
            }
        }
        private List<ReportDisplayDTO> _TimeOnIceReports;
        #endregion

        #region Dispose
        public void Dispose()
        {
            // Closes the info client opened in setData before the subscriptions are dropped.
            _InfoClientInstance.Close();
            unsubscribeEvents();
            unsubscribeCommands();
            cleanProperties();
            // The constructor's chat and shutdown subscriptions are released only here, never on
            // pause.
            _EventAggregator.GetEvent<ChatMessageReceivedEvent>().Unsubscribe(_MessageToken);
            _EventAggregator.GetEvent<IsShuttingDownEvent>().Unsubscribe(_ShutdownToken);
        }

        void unsubscribeEvents()
        {
            // Before the first resume there is nothing to release.
            if (Subscriptions == null)
                return;
            foreach (var v in Subscriptions)
            {
                // Tokens are unsubscribed but stay in Subscriptions; Subscribe<T> replaces them on
                // the next resume.
                v.Key.Unsubscribe(v.Value);
            }
        }

        void cleanProperties()
        {
            // Only the event list is cleared here; reports and messages are kept.
            EventsList = null;            
        }
        #endregion
    }
}
