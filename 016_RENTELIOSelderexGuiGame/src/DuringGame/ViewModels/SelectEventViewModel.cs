/*
 * Drives the during-game event menu: each button sends its event name through AddEventCommand to
 * addEvent, which navigates the center content region to the matching entry view. Edit requests
 * published on the event aggregator reach editEvent, which opens the view or dialog for an
 * existing event. Button enabled states are computed on each read from game status, current period
 * and the user's access rights, and updateButtonEnabled re-raises them after state changes. The
 * three subscriptions are made in OnNavigatedTo and released in OnNavigatedFrom, so they are
 * active only while the view is shown. The delayed-penalty toggle is shared state between the
 * buttons: it is carried into the next goal or penalty view and then cleared.
 */
using System;
using System.Linq.Expressions;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Events;
using RENTELIO.Selderex.Gui.Infrastructure;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using Unity;

namespace RENTELIO.Selderex.Gui.Game.DuringGame.ViewModels
{
	public class SelectEventViewModel : ViewModelBase, IConfirmNavigationRequest, INavigationAware
	{
		/// <summary>
		/// Tokens are kept so that OnNavigatedFrom can remove exactly the subscriptions that the
		/// latest subscribe call added.
		/// </summary>
		private Prism.Events.SubscriptionToken _GameInformationChangedEventToken;
		private Prism.Events.SubscriptionToken _GameEventsChangedEventToken;
		private Prism.Events.SubscriptionToken _GameEventRequestEditEventToken;

		private IUnityContainer _Container;
		private IRegionManager _RegionManager;
		private IEventAggregator _EventAggregator;
		private IGameInformationService _GameInformationService;
		private IGameEventService _GameEventService;
		private IGameStatusService _GameStatusService;
		private IIntermissionService _IntermissionService;
		private IPenaltyService _PenaltyService;
		private IGameBreakService _gameBreakService;
		private ILoginContext _LoginContext;

		/// <summary>
		/// _HasUnendedPenalties and _TeamWithUnendedPenalty are filled from navigation parameters
		/// and read by updateWarningText; opening a penalty for editing clears them.
		/// </summary>
		private bool _HasUnendedPenalties;
		private string _TeamWithUnendedPenalty;
		private string _InfoText;
		private string _WarningText;
		/// <summary>
		/// Which team the pending delayed penalty is called for: true for home, false for guest. It
		/// is only read while DelayedPenalty is true.
		/// </summary>
		private bool _DelayedPenaltyHome;
		private bool _DelayedPenalty;

		public SelectEventViewModel(IUnityContainer container, IGameStatusService gss)
		{
			_Container = container;
			_EventAggregator = _Container.Resolve<IEventAggregator>();
			_RegionManager = _Container.Resolve<IRegionManager>();
			_GameInformationService = _Container.Resolve<IGameInformationService>();
			_GameEventService = _Container.Resolve<IGameEventService>();
			// The status service is the injected instance, while all other services are resolved
			// from the container.
			_GameStatusService = gss;
			_IntermissionService = _Container.Resolve<IIntermissionService>();
			_PenaltyService = _Container.Resolve<IPenaltyService>();
			_LoginContext = _Container.Resolve<ILoginContext>();
			_gameBreakService = _Container.Resolve<IGameBreakService>();

			// The command can always execute; whether a button can be used depends on the separate
			// ...Enabled properties.
			AddEventCommand = new DelegateCommand<string>(addEvent, x => true);
		}

		protected override bool HandleExceptionWithMessageBox
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Runs on every OnNavigatedTo. Each call adds new subscriptions and overwrites the stored
		/// tokens, so it has to be paired with the unsubscribe calls in OnNavigatedFrom.
		/// </summary>
		private void subscribe()
		{
			#region Subscribe GameInformationChangedEvent

			var gameInformationChangedEvent = _EventAggregator.GetEvent<GameInformationChangedEvent>();
			// Game information changes can alter the status and the period, which feed both the
			// info text and every enabled flag.
			_GameInformationChangedEventToken = gameInformationChangedEvent.Subscribe(x =>
			{
				updateInfoText();
				updateButtonEnabled();
			});

			EventSubscriptionsService.AddSubscription(_GameInformationChangedEventToken);

			#endregion Subscribe GameInformationChangedEvent

			#region Subscribe GameEventsChangedEvent

			var gameEventsChangedEvent = _EventAggregator.GetEvent<GameEventsChangedEvent>();
			// Changes to the event list can add or resolve penalties, so the warning text is
			// recomputed here along with the info text.
			_GameEventsChangedEventToken = gameEventsChangedEvent.Subscribe(x =>
			{
				updateInfoText();
				updateWarningText();
			});

			EventSubscriptionsService.AddSubscription(_GameEventsChangedEventToken);

			#endregion Subscribe GameEventsChangedEvent

			#region Subscribe GameEventRequestEditEvent

			var gameEventRequestEditEvent = _EventAggregator.GetEvent<GameEventRequestEditEvent>();
			_GameEventRequestEditEventToken = gameEventRequestEditEvent.Subscribe(x =>
			{
				editEvent(x);
			});

			EventSubscriptionsService.AddSubscription(_GameEventRequestEditEventToken);

			#endregion Subscribe GameEventRequestEditEvent
		}

		public DelegateCommand<string> AddEventCommand { get;  set; }

		public string Goal_Title
		{
			get { return Translator.Translate("_Goal..."); }
		}

		public string PenaltyShot_Title
		{
			get { return Translator.Translate("Pe_nalty Shot..."); }
		}

		public string TimeOut_Title
		{
			get { return Translator.Translate("Ti_me Out..."); }
		}

		public string Penalty_Title
		{
			get { return Translator.Translate("_Penalty..."); }
		}

		public string DelayedPenalty_Title
		{
			get { return Translator.Translate("_Calling of Penalty..."); }
		}

		public string GKSubstitution_Title
		{
			get { return Translator.Translate("G_oalie Substitutions..."); }
		}

		public string GWS_Title
		{
			get { return Translator.Translate("G_WS..."); }
		}

		public string InfoText
		{
			get { return _InfoText; }
			set
			{
				if (_InfoText == value) return;

				_InfoText = value;
				RaisePropertyChanged(() => InfoText);
			}
		}

		public string WarningText
		{
			get { return _WarningText; }
			set
			{
				if (_WarningText == value) return;

				_WarningText = value;
				RaisePropertyChanged(() => WarningText);
			}
		}

		/// <summary>
		/// eventname is the button's command parameter; a name not in the switch skips it and only
		/// refreshes the buttons.
		/// </summary>
		private void addEvent(string eventname)
		{
			//game is interrupted or postponed, resume before adding events
			if (_GameStatusService.IsInterrupted || _GameStatusService.IsPostponed)
			{
				// Resuming is optional: whatever the user answers, the requested event is still
				// handled below.
				var result = MessageBoxService.Confirm(
							"Game has been posponed or interrupted erlier, do you want to resume?");
				if (result == Infrastructure.Constants.YesNoCancelResult.Yes)
				{
					_gameBreakService.ResumeGame();
				}
			}

			// Filled only for goals and penalties while a delayed penalty is pending; Prism's
			// NavigationParameters.ToString turns it into a query string appended to the view
			// name.
			NavigationParameters param = new NavigationParameters();
			switch (eventname)
			{
				case "DelayedPenaltyEvent":
					// Each press switches a pending delayed penalty on or off; switching it off
					// needs no further input.
					DelayedPenalty = !DelayedPenalty;

					if (DelayedPenalty)
					{
						var teamSelectionResult = MessageBoxService.Confirm("Calling of Penalty for which team?",
							true, _Container.Resolve<IHomeTeamService>().Team.DisplayNameMaxLength,
							_Container.Resolve<IGuestTeamService>().Team.DisplayNameMaxLength);

						// Cancel means the team dialog was dismissed, so the toggle is rolled back
						// and the buttons are left unchanged.
						if (teamSelectionResult == Infrastructure.Constants.YesNoCancelResult.Cancel)
						{
							DelayedPenalty = false;
							return;
						}

						// Yes selects the home team; any other answer that is not Cancel selects
						// the guest team.
						_DelayedPenaltyHome = teamSelectionResult == Infrastructure.Constants.YesNoCancelResult.Yes;
					}
					break;
				case "GKSubstitutionEvent":
					_RegionManager.RequestNavigate("DuringGameCenterContentRegion", "GKSubstitutionView");
					break;
				case "GoalEvent":
					if (DelayedPenalty)
					{
						// Example: a delayed penalty called for the home team gives
						// GoalView?IsDelayedPenalty=True&IsDelayedPenaltyHome=True. The flags are
						// read before DelayedPenalty is reset below, so the view still receives
						// them.
						param.Add("IsDelayedPenalty", DelayedPenalty.ToString());
						param.Add("IsDelayedPenaltyHome", _DelayedPenaltyHome.ToString());
					}

					_RegionManager.RequestNavigate("DuringGameCenterContentRegion", new Uri("GoalView" + param, UriKind.Relative));
					DelayedPenalty = false; //valt weer terug na goal
					break;
				case "GWSEvent":
					_RegionManager.RequestNavigate("DuringGameCenterContentRegion", "GWSView");
					break;
				case "PenaltyEvent":
					if (DelayedPenalty)
					{
						param.Add("IsDelayedPenalty", DelayedPenalty.ToString());
						param.Add("IsDelayedPenaltyHome", _DelayedPenaltyHome.ToString());
					}

					_RegionManager.RequestNavigate("DuringGameCenterContentRegion", new Uri("PenaltyView" + param, UriKind.Relative));
					DelayedPenalty = false; //valt weer terug na penalty
					break;
				case "PenaltyShotEvent":
					_RegionManager.RequestNavigate("DuringGameCenterContentRegion", "PenaltyShotView");
					DelayedPenalty = false; //vald weer terug na penaltyshot
					break;
				case "TimeOutEvent":
					_RegionManager.RequestNavigate("DuringGameCenterContentRegion", "TimeOutView");
					break;
			}

			// All buttons are refreshed because DelayedPenalty, which TimeOutEnabled depends on,
			// may have changed.
			updateButtonEnabled();
		}

		/// <summary>
		/// Opens the editor for an existing event identified by its id, goalie flag and team.
		/// </summary>
		private void editEvent(GameEventRequestEditEvent args)
		{
			bool isAdmin = _Container.Resolve<ILoginContext>().User.HasAdminAccess;
			//manage stats is disable once game is official
			if (_GameStatusService.CurrentGameStatus == RENTELIO.Base.Enums.GameEnums.GameStatus.Official && !isAdmin)
			{
				return;
			}

			// When the lookup returns null, the GWS view still opens if the id belongs to a GWS
			// event; any other missing event is ignored.
			var gameEvent = _GameEventService.Get(args.EventId, args.IsGKIn, args.IsHomeTeam);
			if (gameEvent == null)
			{
				if (_GameEventService.GameEventIsGWS(args.EventId))
					_RegionManager.RequestNavigate("DuringGameCenterContentRegion", "GWSView");

				return;
			}

			// These parameters identify the event for the target view; IsPenaltyEnded is added
			// only when it is true.
			var param = new NavigationParameters();
			param.Add("SelectedEventId", args.EventId.ToString());
			param.Add("IsGKIn", args.IsGKIn.ToString());
			param.Add("IsHomeTeam", args.IsHomeTeam.ToString());
			if (args.PenaltyFinished)
				param.Add("IsPenaltyEnded", args.PenaltyFinished.ToString());

			string viewName = null;
			switch (gameEvent.Type)
			{
				case RENTELIO.Selderex.Client.Game.Types.EventType.GameTime:
					// Game time and game break events are edited in modal dialogs instead of the
					// region, so these cases return without navigating.
					var contextEnterGameTimeViewModel = new MainMenu.ViewModels.EnterGameTimeViewModel(_Container);
					contextEnterGameTimeViewModel.setCurrentTime(gameEvent as RENTELIO.Selderex.Client.Game.Types.GameTime);
					var enterGameTimeView = new MainMenu.Views.EnterGameTimeView(contextEnterGameTimeViewModel);
					enterGameTimeView.ShowDialog();
					return;
				case RENTELIO.Selderex.Client.Game.Types.EventType.GKSubst:
					viewName = "GKSubstitutionView";
					break;
				case RENTELIO.Selderex.Client.Game.Types.EventType.Goal:
					viewName = "GoalView";
					break;
				case RENTELIO.Selderex.Client.Game.Types.EventType.Penalty:
					viewName = "PenaltyView";
					// Clearing these flags means the next updateWarningText no longer reports an
					// unended penalty.
					_HasUnendedPenalties = false;
					_TeamWithUnendedPenalty = string.Empty;
					break;
				case RENTELIO.Selderex.Client.Game.Types.EventType.PenaltyShot:
					viewName = "PenaltyShotView";
					break;
				case RENTELIO.Selderex.Client.Game.Types.EventType.GameBreak:
					MainMenu.ViewModels.GameBreakVM contextGameBreakVM = _Container.Resolve<MainMenu.ViewModels.GameBreakVM>();
					contextGameBreakVM.Bind(gameEvent as RENTELIO.Selderex.Client.Game.Types.GameEvents.GameBreakEvent);
					var gameBreakView = new MainMenu.Views.GameBreakView(contextGameBreakVM);
					gameBreakView.ShowDialog();
					return;
				case RENTELIO.Selderex.Client.Game.Types.EventType.Timeout:
					viewName = "TimeOutView";
					break;
				default:
					break;
			}

			// Only event types that map to a view set viewName; other types go to default and lead
			// to no navigation.
			if (viewName.HasValue())
				_RegionManager.RequestNavigate("DuringGameCenterContentRegion", new Uri(viewName + param, UriKind.Relative));
		}

		public bool DelayedPenalty
		{
			get { return _DelayedPenalty; }
			set
			{
				if (_DelayedPenalty == value) return;

				_DelayedPenalty = value;
				RaisePropertyChanged(() => DelayedPenalty);
			}
		}

		private void updateInfoText()
		{
			// The text is cleared first, so a status without a message leaves the panel empty.
			InfoText = string.Empty;
			if (_GameStatusService.CurrentGameStatus == RENTELIO.Base.Enums.GameEnums.GameStatus.ReadyToStart)
				InfoText = Translator.Translate("To start the game - \nChange period status to 'Running'.");
			else if (_GameStatusService.CurrentGameStatus == RENTELIO.Base.Enums.GameEnums.GameStatus.ReadyToStart)
				InfoText = Translator.Translate("To start the game - \nChange game status to 'In Progress'.");
			else if (_GameStatusService.CurrentGameStatus == RENTELIO.Base.Enums.GameEnums.GameStatus.Official)
				InfoText = Translator.Translate("Game is Official.");
		}

		private void updateWarningText()
		{
			// The order of assignments sets precedence: the unended-penalty message beats the
			// coincidental-penalty check, and an interrupted or postponed game overrides both
			// because it is assigned last.
			WarningText = string.Empty;
			if (_HasUnendedPenalties)
				WarningText = Translator.Translate("You should end one penalty for {0}.", _TeamWithUnendedPenalty);
			else if (!_PenaltyService.EvenCoincidentalPenalties)
				WarningText = Translator.Translate("The number of Coincidental penalties are not equal!");
			
			if(_GameStatusService.IsInterrupted)
			{
				WarningText = "Game is interrupted, resume before adding events";
			}
			else if (_GameStatusService.IsPostponed)
			{
				WarningText = "Game is posponed, resume before adding events";
			}
		}

		/// <summary>
		/// The enabled properties have no backing fields and are computed on each read, so the view
		/// only sees new values when these notifications are raised.
		/// </summary>
		private void updateButtonEnabled()
		{
			RaisePropertyChanged(() => GoalEnabled);
			RaisePropertyChanged(() => PenaltyEnabled);
			RaisePropertyChanged(() => PenaltyShotEnabled);
			RaisePropertyChanged(() => DelayedPenaltyEnabled);
			RaisePropertyChanged(() => TimeOutEnabled);
			RaisePropertyChanged(() => GWSEnabled);
			RaisePropertyChanged(() => GoalieSubstitutionEnabled);
		}

		public bool GoalEnabled
		{
			get
			{
				// Goal and penalty shot follow the same rule: allowed outside a GWS period during
				// normal play, or whenever the override applies.
				return (getNotGWSButtonEnabled() || checkShouldOverrideAllow());
			}
		}

		public bool PenaltyEnabled
		{
			get { 
				return (getPenaltyButtonAvailable() || checkShouldOverrideAllow());
			}
		}

		public bool PenaltyShotEnabled
		{
			get { 
				return (getNotGWSButtonEnabled() || checkShouldOverrideAllow());
			}
		}

		public bool DelayedPenaltyEnabled
		{  
			get
			{
				// There is no override here, so even admins cannot call a delayed penalty during a
				// GWS period or outside normal play.
				return (getNotGWSButtonEnabled());
			}
		}

		public bool TimeOutEnabled
		{
			get
			{ 
				// Time outs stay disabled while a delayed penalty is pending.
				return (getNotGWSButtonEnabled() && !DelayedPenalty);
			}
		}

		public bool GWSEnabled
		{
			get { 
				return (getGWSButtonEnabled());
			}
		}

		public bool GoalieSubstitutionEnabled
		{
			get
			{
				return (getCommonButtonEnabled() || checkShouldOverrideAllow());
			}
		}

		/// <summary>
		/// True only once the game status is at or past ReadyToStart and the user
		/// has admin or old-season access. It lets those users record events outside the normal
		/// InProgress window.
		/// </summary>
		public bool checkShouldOverrideAllow()
		{
			// This relies on the GameStatus values being ordered, so >= ReadyToStart also covers
			// every later status.
			if (_GameStatusService.CurrentGameStatus >= RENTELIO.Base.Enums.GameEnums.GameStatus.ReadyToStart)
			{
				  if (_LoginContext.User.HasAdminAccess || _LoginContext.User.HasOldSeasonAccess)
				  	return true;
			}
			return false;
		}

		/// <summary>
		/// Base rule for the in-game buttons. Example: with status Official, a non-admin user gets
		/// false and an admin gets true; a GWS-only period type gives false for everyone.
		/// </summary>
		public bool getCommonButtonEnabled()
		{
			if (_IntermissionService.GamePeriodType.IsGWSOnly) return false;

			//in pre-game we do not allow inputs
			if (_GameStatusService.CurrentGameStatus < RENTELIO.Base.Enums.GameEnums.GameStatus.InProgress)
				return false;

			if (checkShouldOverrideAllow())
				return true;

			return _GameStatusService.CurrentGameStatus == RENTELIO.Base.Enums.GameEnums.GameStatus.InProgress;
		}

		public bool getNotGWSButtonEnabled()
		{
			// Adds the requirement that the current period is not the GWS period.
			return getCommonButtonEnabled() && (_IntermissionService.CurrentPeriod.Type != RENTELIO.Base.Enums.GameEnums.PeriodType.GWS);
		}

		public bool getGWSButtonEnabled()
		{
			// GWS entry is the mirror case: it is allowed only during the GWS period, and then
			// either by override or with both the game and the period in progress.
			if (_IntermissionService.CurrentPeriod.Type != RENTELIO.Base.Enums.GameEnums.PeriodType.GWS)
				return false;

			if (checkShouldOverrideAllow())
				return true;

			return _GameStatusService.CurrentGameStatus == RENTELIO.Base.Enums.GameEnums.GameStatus.InProgress && _IntermissionService.CurrentPeriod.Status == RENTELIO.Base.Enums.GameEnums.PeriodStatus.InProgress;
		}

		/// <summary>
		/// Unlike the common rule, this ignores the period type and returns true for every status
		/// from InProgress on, whether or not the override applies.
		/// </summary>
		public bool getPenaltyButtonAvailable()
		{
			//in pre-game we do not allow inputs
			if (_GameStatusService.CurrentGameStatus < RENTELIO.Base.Enums.GameEnums.GameStatus.InProgress)
				return false;

			if (checkShouldOverrideAllow())
				return true;

			return true;
		}

		public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
		{
			// Navigation away from the menu is never held back.
			continuationCallback(true);
		}

		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			// Returning true lets the region reuse this instance for every navigation request to
			// the view.
			return true;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
			// Removes the subscriptions made by subscribe, so events no longer reach the menu once
			// it is left.
			EventSubscriptionsService.Unsubscribe(_GameInformationChangedEventToken);
			EventSubscriptionsService.Unsubscribe(_GameEventsChangedEventToken);
			EventSubscriptionsService.Unsubscribe(_GameEventRequestEditEventToken);
		}

		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			// Subscribing before the texts are computed keeps them current for any later changes.
			subscribe();

			// The flag arrives as a string. Convert.ToBoolean accepts True or False in any case
			// and throws on other text. When the parameter is absent, the previous penalty state
			// is kept.
			var hasUnendedPenaltyString = navigationContext.Parameters["HasUnendedPenalties"] as string;
			if (hasUnendedPenaltyString.HasValue())
			{
				_HasUnendedPenalties = Convert.ToBoolean(hasUnendedPenaltyString);
				_TeamWithUnendedPenalty = navigationContext.Parameters["TeamWithUnendedPenalties"] as string;
			}

			updateInfoText();
			updateWarningText();
		}
	}
}
