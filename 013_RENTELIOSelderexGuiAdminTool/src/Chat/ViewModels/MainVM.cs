using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Unity.Resolution;
using Prism.Commands;
using Prism.Regions;
using Prism.Ioc;
using Prism.Events;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.AdminTool.Constants;
using RENTELIO.Selderex.Gui.AdminTool.Utility;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Chat;
using RENTELIO.Selderex.Client.AdminTool.Contracts.InfoClient;
using RENTELIO.Selderex.Gui.AdminTool.DTO;
using RENTELIO.Selderex.Gui.AdminTool.Chat.Views;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Selderex.Client.AdminTool;

using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Reflection;

namespace RENTELIO.Selderex.Gui.AdminTool.Chat.ViewModels
{
    public class MainVM : ViewModelBase, INavigationAware, IRegionMemberLifetime
    {
        #region fields
        private readonly IUnityContainer _Container = null;
        private readonly IEventAggregator _EventAggregator = null;
        private IRegionManager _RegionManager;
        private ISettingsService _SettingsService;
        private string DisplayName
        {
            get;
            set;
        }
        private bool IsInitiated = false;
        private SubscriptionToken _SettingsChangedToken;
        private const int CONNECTION_COUNT_WARNING = 8;
        #endregion
        #region constructor
        public MainVM(IUnityContainer c, IEventAggregator eag)
        {
            _Container = c;
            DisplayName = c.Resolve<ILoginContext>().User.DisplayName;
            
            _EventAggregator = eag;
            _SettingsService = c.Resolve<ISettingsService>();
            _RegionManager = c.Resolve<IRegionManager>();

            
        }
        private void PerformInit()
        {
            #region Initiate commands        
            subscribeCommands();
            #endregion
            #region Inform MainWindowVM about current view
            // inform MainWindowVM about current view
            _EventAggregator.GetEvent<ViewChangedEvent>()
                .Publish(new ViewChangedEvent
                {
                    ViewName = typeof(MainView).FullName,
                });
            #endregion    
            #region Subscribe events

            // The view is kept alive and navigated to again, so the earlier subscription is replaced.
            if (_SettingsChangedToken != null)
                EventSubscriptionsService.Unsubscribe<SettingsChangedEvent>(_SettingsChangedToken);
            _SettingsChangedToken = EventSubscriptionsService.Subscribe<SettingsChangedEvent>(onSettingsChanged);
            #endregion
            #region push current game
            updateDisplayListView();
            #endregion
        }

        #region CWUpdate

        private void onSettingsChanged(SettingsChangedEvent obj)
        {
            updateDisplayListView();
        }

        private void updateDisplayListView()
        {
            Call(() =>
            {
                return _SettingsService.GetSettings().ShowDisplayList;
            }, activate =>
            {
                if (activate)
                {
                    if (ShowDisplayList)
                        return;
                    ShowDisplayList = true;
                    _RegionManager.RequestNavigate(MainRegionNames.ChatRegionNames.DisplayList, typeof(EventListView).FullName);
                }
                else
                {
                    ShowDisplayList = false;
                    _RegionManager.RequestNavigate(MainRegionNames.ChatRegionNames.DisplayList, "EmptyView"); // this should remove current view
                }
            });
        }

        #endregion

        #endregion
        #region labels
        public string Header_Label
        {
            get
            {
                return Translator.Translate("Select game or tournament.");
            }
        }
        public string CreatedAt_Label
        {
            get
            {
                return Translator.Translate("Created At");
            }
        }
        public string GameTime_Label
        {
            get
            {
                return Translator.Translate("Time");
            }
        }
        public string Period_Label
        {
            get
            {
                return Translator.Translate("Period");
            }
        }
        public string Team_Label
        {
            get
            {
                return Translator.Translate("Team");
            }
        }
        public string EventName_Label
        {
            get
            {
                return Translator.Translate("Type");
            }
        }
        public string PlayerJersey_Label
        {
            get
            {
                return Translator.Translate("Player");
            }
        }
        public string ErrorInfo_Label
        {
            get
            {
                return Translator.Translate("Error Info");
            }
        }
        public string ShowList_Title
        {
            get
            {
                return Translator.Translate("Show eventslist");
            }
        }
        public string HideList_Title
        {
            get
            {
                return Translator.Translate("Hide eventslist");
            }
        }

        public string HideValidEvents_Label
        {
            get
            {
                return Translator.Translate("Hide valid events");
            }
        }
        public string Shots_Label
        {
            get
            {
                return Translator.Translate("Shots");
            }
        }
        public string FaceOff_Label
        {
            get
            {
                return Translator.Translate("Face-Off");
            }
        }
        public string Game_Label
        {
            get
            {
                return Translator.Translate("Game");
            }
        }
        public string TimeOnIce_Label
        {
            get
            {
                return Translator.Translate("Time On Ice");
            }
        }
        #endregion
        #region command
        public DelegateCommand<List<GameDisplay>> ConnectGameCommand
        {
            get; set;
        }
        
        #region SelectGameCommand
        public DelegateCommand<ConversationDTO> SelectGameCommand
        {
            get; set;
        }
        #endregion
        #region SelectTournamentCommand

        public DelegateCommand<ChatTournamentDTO> SelectTournamentCommand
        {
            get; set;
        }
        #endregion
        #region CloseConnectionCommand
        public DelegateCommand<int?> CloseConnectionCommand
        {
            get; set;
        }
        #endregion

        private void subscribeCommands()
        {
            Commands.PushData = new DelegateCommand<List<TournamentDTO>>(performConnectGame);
            SelectGameCommand = new DelegateCommand<ConversationDTO>(selectConversation);
            CloseConnectionCommand = new DelegateCommand<int?>(performCloseConnection);
            SelectTournamentCommand = new DelegateCommand<ChatTournamentDTO>(performSelectTournament);
            RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings
        }

        private void performSelectTournament(ChatTournamentDTO obj)
        {
            if ((SelectedTournament != null) && (obj!=null) && (SelectedTournament.DTO.Id == obj.DTO.Id))
            {
                return;
            }
            if (SelectedTournament != null)
            {
                SelectedTournament.IsChecked = false;
            }

            SelectedTournament = obj;
            if (SelectedTournament != null)
            {
                SelectedTournament.IsChecked = true;
                selectConversation(SelectedTournament.GameDTOS.FirstOrDefault());
            }
        }

        private void performCloseConnection(int? obj)
        {
            if (obj == null)
                return;
            ChatTournamentDTO tournament = Tournaments.SingleOrDefault(x => x.GameDTOS.Any(g => g.DTO.Id == obj.Value));   
            Call(() =>
            {
                ConversationDTO dto = tournament.GameDTOS.SingleOrDefault(x => x.DTO.Id == obj.Value);
                if (CurrentConversation == dto)
                {
                    CurrentConversation = null;
                }
                dto.Dispose();
                return dto;
            }, (deleteobj) =>
            {
                if (deleteobj == null)
                    return;
                deleteobj.Dispose();
                tournament.RemoveGame(deleteobj);
                if (!tournament.GameDTOS.Any())
                {
                    tournament.Dispose();
                    Tournaments.Remove(tournament);
                    performSelectTournament(Tournaments.FirstOrDefault());
                }
                else
                {
                    if (CurrentConversation == null)
                    {
                        selectConversation(tournament.GameDTOS.FirstOrDefault());
                    }
                }
            });
        }

        private void selectConversation(ConversationDTO dto)
        {
            ConversationDTO dtoToPause = CurrentConversation;
            Call(() =>
            {
                if (dtoToPause != null && dtoToPause.DTO.Id != dto.DTO.Id)
                {
                    dtoToPause.IsChecked = false;
                    dtoToPause.ViewModel.pauseUpdate();
                }
            });

            CurrentConversation = dto;
            if (CurrentConversation != null)
            {
                CurrentConversation.IsChecked = true;
                CurrentConversation.ViewModel.resume();
            }
        }
        private void performConnectGame(List<TournamentDTO> data)
        {
            if (!data.Any())
            {
                return;
            }
            int count = data.SelectMany(x => x.Games).Count();
            if (count >= CONNECTION_COUNT_WARNING)
            {
                var r = MessageBoxService.Confirm($"Are you sure you want to connect to {count} more games?");
                if (r != YesNoCancelResult.Yes)
                {
                    return;
                }
            }
            if (Tournaments == null)
            {
                Tournaments = new ObservableCollection<ChatTournamentDTO>();
            }


            foreach(TournamentDTO t in data)
            {
                if (!Tournaments.Any(to => to.DTO.Id == t.Id))
                {
                    Tournaments.Add (new ChatTournamentDTO(t));
                }
            }


            foreach (GameDTO dg in data.SelectMany(x => x.Games).ToList())
            {
                connectClient(dg);
            }
            performSelectTournament(Tournaments.Last());


        }

        private void connectClient(GameDTO dg)
        {
            ChatTournamentDTO tournament = Tournaments.SingleOrDefault(x => x.DTO.Id == dg.TournamentId);
            if (tournament.GameDTOS.Any(g => g.DTO.Id == dg.Id))
            {
                return;
            }
            IAdminToolInfoClient infoClient = _Container.Resolve<IAdminToolInfoClient>();
            IAdminToolChatService client = _Container.Resolve<IAdminToolChatService>(new ParameterOverride("ic", infoClient),new ParameterOverride("gameid",dg.Id));
            IPublishedReportsService pre = _Container.Resolve<IPublishedReportsService>(new ParameterOverride("infoclient", infoClient), new ParameterOverride("gameid", dg.Id));
            IDisplayListService dls = _Container.Resolve<IDisplayListService>(new ParameterOverride("infoclient", infoClient), new ParameterOverride("gameid", dg.Id));

            ConversationVM vm = _Container.Resolve<ConversationVM>();
            vm.setData(infoClient, client, pre, dls, dg);
            ConversationDTO convo = new ConversationDTO(vm,dg);
            tournament.AddGame(convo);
        }
        #endregion
        #region properties

        #region Games
        private ObservableCollection<ChatTournamentDTO> _Tournaments;
        public ObservableCollection<ChatTournamentDTO> Tournaments
        {
            get
            {
                return _Tournaments;
            }
            set
            {
                _Tournaments = value;
                RaisePropertyChanged(() => Tournaments);
            }
        }
        #endregion
        #region ShowDisplayList
        private bool _ShowDisplayList;
        public bool ShowDisplayList
        {
            get
            {
                return _ShowDisplayList;
            }
            set
            {
                _ShowDisplayList = value;
                RaisePropertyChanged(() => ShowDisplayList);
            }
        }
        #endregion
        #region SelectedGame

        private ChatTournamentDTO _SelectedTournament;
        public ChatTournamentDTO SelectedTournament
        {
            get
            {
                return _SelectedTournament;
            }
            set
            {
                _SelectedTournament = value;
                RaisePropertyChanged(() => SelectedTournament);
            }
        }
        #endregion
        #region CurrentConversation

        private ConversationDTO _CurrentConversation;
        public ConversationDTO CurrentConversation
        {
            get
            {
                return _CurrentConversation;
            }
            set
            {
                if (_CurrentConversation == value)
                {
                    return;
                }
                _CurrentConversation = value;
                RaisePropertyChanged(() => CurrentConversation);
            }
        }
        #endregion
        #endregion
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }



        #region INavigationAware
        public override bool KeepAlive
        {
            get
            {
                return true;
            }
        }
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            PerformInit();
        }
        #endregion
    }


}
