/*
 * Runs the before-game screen: a menu of four sections (home team, guest team, game officials,
 * suspensions/penalties), each shown in the "BeforeGameMainContentRegion" through Prism
 * navigation. The constructor builds one home and one guest team view, each with its own session
 * and view model, and registers them in the container under the names that Navigate later uses as
 * URI prefixes. The menu highlight follows _CurrentlySelected, which changes only when a
 * navigation callback reports success. When the screen is entered it reopens the last section, or
 * the home team section if none has opened yet. Leaving the screen first empties the content
 * region, and the move is refused for the during-game or intermission menu items while the game
 * has not started.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Linq.Expressions;
using System.Windows;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Events;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Game.BeforeGame.Views;
using Unity;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels
{
    public class BeforeGameMainVM : ViewModelBase, IRegionMemberLifetime, IConfirmNavigationRequest
    {
        private IUnityContainer container;
        private IRegionManager regionmanager;

        private ITeamService _HomeTeamService;
        private ITeamService _GuestTeamService;
        private IEventAggregator _EventAggregator;

        private IGameInformationService _GameInformationService;
        private IGameStatusService _GameStatusService;

        public BeforeGameMainVM(IRegionManager regionmanager, IGameInformationService gameinformationservice, IGameStatusService gss, IUnityContainer container)
        {
            this.container = container;
            this.regionmanager = regionmanager;
            _GameInformationService = gameinformationservice;
            _GameStatusService = gss;

            // The event aggregator and both team services come from the container. They must be
            // assigned before createViews runs, because createViews reads both team services.
            _EventAggregator = container.Resolve<IEventAggregator>();
            _HomeTeamService = container.Resolve<IHomeTeamService>();
            _GuestTeamService = container.Resolve<IGuestTeamService>();

            createViews();

            NavigateCommand = new DelegateCommand<string>(Navigate);
        }

        public DelegateCommand<string> NavigateCommand { get; private set; }

        public string HomeTeamName { get => _HomeTeamService.Team.Name; }
        public string GuestTeamName { get => _GuestTeamService.Team.Name; }

        /// <summary>
        /// The team's display name is joined with the translated role, so a team shown as "Lions"
        /// gives "Lions (Home)".
        /// </summary>
        public string ButtonHome_Title { get => $"{_HomeTeamService.Team.DisplayNameMaxLength} ({Translator.Translate("Home")})"; }
        public string ButtonGuest_Title { get => $"{_GuestTeamService.Team.DisplayNameMaxLength} ({Translator.Translate("Guest")})"; }
        public string ButtonOfficials_Title { get => Translator.Translate("Game Officials"); }
        public string ButtonAccumulated_Title { 
            get {
                // The count is formatted in before translation, so the text passed to Translate
                // carries the number, for example "Suspensions/Penalties (3)".
                return Translator.Translate($"Suspensions/Penalties ({GMPlayersCount})");
            } }

        /// <summary>
        /// Set once in createViews from both teams' suspension or accumulation lists;
        /// ButtonAccumulated_Title reads it.
        /// </summary>
        public int GMPlayersCount { get; set; }

        private void createViews()
        {
            // Each side gets its own session, marked home or guest, and passes it to its view
            // model through SetIsHome before the view is built around that view model.
            BeforeGameSession HomeBGSession = new BeforeGameSession(true);
            BeforeGameHomeGuestTeamVM hvm = container.Resolve<BeforeGameHomeGuestTeamVM>();
            hvm.SetIsHome(true, HomeBGSession);
            var HomeTeamView = new BeforeGameHomeGuestTeamView(hvm);
            // The instance is registered as object under the same name Navigate puts in front of
            // its query string, so navigating to "BeforeGameHomeTeamView..." targets this view.
            container.RegisterInstance<object>("BeforeGameHomeTeamView", HomeTeamView);

            BeforeGameSession GuestBGSession = new BeforeGameSession(false);
            BeforeGameHomeGuestTeamVM gvm = container.Resolve<BeforeGameHomeGuestTeamVM>();
            gvm.SetIsHome(false, GuestBGSession);
            var GuestTeamView = new BeforeGameHomeGuestTeamView(gvm);
            container.RegisterInstance<object>("BeforeGameGuestTeamView", GuestTeamView);

            // A null list counts as zero, so 2 home players and a null guest list give
            // GMPlayersCount 2.
            var hap = _HomeTeamService.GetPlayersWithSuspensionOrAccumulations()?.Count ?? 0;
            var gap = _GuestTeamService.GetPlayersWithSuspensionOrAccumulations()?.Count ?? 0;
            GMPlayersCount = hap + gap;
            // Only a nonzero count raises the change notification; with 0 the bindings keep their
            // first read.
            if(GMPlayersCount > 0)
            {
                RaisePropertyChanged(() => this.GMPlayersCount);
            }
        }

        /// <summary>
        /// The four Selected flags compare _CurrentlySelected with the menu ids passed to Navigate.
        /// Before any navigation succeeds, all four are false.
        /// </summary>
        public bool HomeTeamSelected
        {
            get { return _CurrentlySelected == "NavigateHomeTeam"; }
        }

        public bool GuestTeamSelected
        {
            get { return _CurrentlySelected == "NavigateGuestTeam"; }
        }

        public bool GameOfficialsSelected
        {
            get { return _CurrentlySelected == "NavigateGameOfficials"; }
        }

        public bool AccumulatedSelected
        {
            get { return _CurrentlySelected == "NavigateGameAccumulated"; }
        }

        /// <summary>
        /// The three CanNavigate flags start false, and each setter notifies on every assignment,
        /// even when the value does not change.
        /// </summary>
        private bool cannavigatetohometeam = false;
        public bool CanNavigateToHomeTeam
        {
            get
            {
                return cannavigatetohometeam;
            }
            set
            {
                cannavigatetohometeam = value;
                RaisePropertyChanged(() => this.CanNavigateToHomeTeam);
            }
        }

        private bool cannavigatetoguestteam = false;
        public bool CanNavigateToGuestTeam
        {
            get
            {
                return cannavigatetoguestteam;
            }
            set
            {
                cannavigatetoguestteam = value;
                RaisePropertyChanged(() => this.CanNavigateToGuestTeam);
            }
        }

        private bool cannavigatetogameofficials = false;
        public bool CanNavigateToGameOfficials
        {
            get
            {
                return cannavigatetogameofficials;
            }
            set
            {
                cannavigatetogameofficials = value;
                RaisePropertyChanged(() => this.CanNavigateToGameOfficials);
            }
        }

        /// <summary>
        /// The menu id of the last navigation that did not report failure; null until one
        /// completes.
        /// </summary>
        private string _CurrentlySelected;

        public void Navigate(string target)
        {
            // Notifies the highlight flags before navigating, while _CurrentlySelected still holds
            // the previous id; the new highlight only appears in updateNavigationState.
            updateSelectedItem();

            NavigationParameters navigationParameters = new NavigationParameters();
            // The menu id travels in the query so the callback can read back which item the
            // finished navigation belongs to.
            navigationParameters.Add("SelectedMenuItemId", target);

            switch (target)
            {
                case "NavigateHomeTeam":
                    // Only the team sections get a team id. NavigationParameters.ToString renders
                    // a query string such as
                    // "?SelectedMenuItemId=NavigateHomeTeam&SelectedTeamId=5". Any target outside
                    // the four cases navigates nowhere.
                    navigationParameters.Add("SelectedTeamId", container.Resolve<IHomeTeamService>().TeamId.ToString());
                    regionmanager.RequestNavigate("BeforeGameMainContentRegion", new Uri("BeforeGameHomeTeamView" + navigationParameters.ToString(), UriKind.Relative), updateNavigationState);
                    break;
                case "NavigateGuestTeam":
                    navigationParameters.Add("SelectedTeamId", container.Resolve<IGuestTeamService>().TeamId.ToString());
                    regionmanager.RequestNavigate("BeforeGameMainContentRegion", new Uri("BeforeGameGuestTeamView" + navigationParameters.ToString(), UriKind.Relative), updateNavigationState);
                    break;
                case "NavigateGameOfficials":
                    regionmanager.RequestNavigate("BeforeGameMainContentRegion", new Uri("BeforeGameGameOfficialsView" + navigationParameters.ToString(), UriKind.Relative), updateNavigationState);
                    break;
                case "NavigateGameAccumulated":
                    regionmanager.RequestNavigate("BeforeGameMainContentRegion", new Uri("BeforeGameAccumulatedView" + navigationParameters.ToString(), UriKind.Relative), updateNavigationState);
                    break;
            }
        }

        /// <summary>
        /// With KeepAlive false, Prism removes this view from its region once it is deactivated.
        /// </summary>
        public bool KeepAlive
        {
            get { return false; }
        }

        public void updateNavigationState(NavigationResult result)
        {
            // Result is a nullable bool, so a null (undetermined) result also counts as success
            // here; only an explicit false leaves the selection unchanged.
            if (result.Result != false)
            {
                _CurrentlySelected = result.Context.Parameters["SelectedMenuItemId"] as string;
                updateSelectedItem();
            }
        }

        void updateSelectedItem()
        {
            RaisePropertyChanged(() => HomeTeamSelected);
            RaisePropertyChanged(() => GuestTeamSelected);
            RaisePropertyChanged(() => GameOfficialsSelected);
            RaisePropertyChanged(() => AccumulatedSelected);
        }

        /// <summary>
        /// Returning true makes every navigation to this view reuse the instance already in the
        /// region instead of creating a new one.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Entering the screen always navigates the content region, either to the home team
            // section or back to the last section.
            if(_CurrentlySelected.IsNullOrEmpty())
                Navigate("NavigateHomeTeam");
            else
                Navigate(_CurrentlySelected);

            // TeamSetupValidChangedEvent fires only if the home service allows a preliminary
            // roster, both team setups are valid and the game status is NotStarted.
            if (_HomeTeamService.AllowPreliminaryRoster() &&
                _HomeTeamService.SetupValid && 
                _GuestTeamService.SetupValid)
            {
                if (_GameInformationService.CurrentGameStatus == GameEnums.GameStatus.NotStarted)
                {
                    ViewModelBase.FireEvent<TeamSetupValidChangedEvent>(_EventAggregator, new TeamSetupValidChangedEvent());
                }
            }
        }

        /// <summary>
        /// Before confirming, this navigates the content region to "EmptyView" and decides inside
        /// that callback, so the current section gets the chance to handle leaving before the
        /// screen does.
        /// </summary>
        public void ConfirmNavigationRequest(NavigationContext navigationContext, Action<bool> continuationCallback)
        {
            string target = navigationContext.Parameters["SelectedMenuItemId"] as string;
            regionmanager.RequestNavigate("BeforeGameMainContentRegion", "EmptyView", (x) =>
            {
                // Moving to the during-game or intermission item before the game starts is
                // cancelled, and the previous section is reopened, because "EmptyView" has already
                // replaced it.
                if (target == "DuringGameMenuItem" || target == "IntermissionMenuItem")
                    if (_GameStatusService.CurrentGameStatus == GameEnums.GameStatus.NotStarted)
                    {
                        continuationCallback(false);
                        Navigate(_CurrentlySelected);
                        return;
                    }
                // A null result from the EmptyView navigation becomes false through
                // GetValueOrDefault, which cancels leaving the screen.
                continuationCallback(x.Result.GetValueOrDefault());
            });
        }
    }
}
