/*
 * Gathers game search criteria from a filter panel and publishes them as a SearchEvent through the
 * event aggregator for other views to act on. Choosing a season or district reloads the
 * tournaments for that pair, and choosing a tournament reloads its groups, each through the base
 * class's Call helper. Each navigation rebuilds the search command, reloads seasons and districts
 * unless the connection is a preview, and resubscribes to ViewChangedEvent, whose handler resets,
 * enables or hides the panel depending on the view shown. KeepAlive keeps one instance, so
 * selections persist between navigations.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Search;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.AdminTool.Chat.Views;
using RENTELIO.Selderex.Gui.AdminTool.PDFReports.Views;
using RENTELIO.Selderex.Gui.AdminTool.SystemData.Views;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using static RENTELIO.Types.Enums.ConnectionEnums;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;

namespace RENTELIO.Selderex.Gui.AdminTool.Main.ViewModels
{
    public class SearchVM : ViewModelBase, INavigationAware, IRegionMemberLifetime
    {
        private readonly IEventAggregator _EventAggregator;
        private readonly ISearchDataProvider _SearchDataProvider;
        private readonly ILoginContext _LoginContext;
        private readonly IRegionManager _RegionManager;
        private bool _IsEnabled;
        private bool _IsVisible = true;
        /// <summary>
        /// All four services are taken from the Unity container when the view model is built.
        /// </summary>
        public SearchVM(IUnityContainer container)
        {
            _EventAggregator = container.Resolve<IEventAggregator>();
            _SearchDataProvider = container.Resolve<ISearchDataProvider>();
            _LoginContext = container.Resolve<ILoginContext>();
            _RegionManager = container.Resolve<IRegionManager>();
        }

        /// <summary>
        /// True tells the Prism region to keep this view and its view model alive when navigation
        /// moves away, so the filters set earlier are still there on return.
        /// </summary>
        public override bool KeepAlive => true;

        /// <summary>
        /// Runs on every navigation to this view. Each call creates the search command again and
        /// replaces the ViewChangedEvent subscription.
        /// </summary>
        private void PerformInit()
        {
            subscribeCommands();
            if (_LoginContext.Type != ConnectionType.ConnectToPreview)
            {
                bind();
            }
            // Unsubscribing first keeps the handler registered once even though PerformInit runs
            // on every navigation; otherwise each visit would add one more call of onViewChanged
            // per event.
            _EventAggregator.GetEvent<ViewChangedEvent>().Unsubscribe(onViewChanged);
            _EventAggregator.GetEvent<ViewChangedEvent>().Subscribe(onViewChanged);
        }

        private void bind()
        {
            // Seasons is set before SelectedSeason so the list already holds the chosen item.
            // Setting SelectedSeason reloads tournaments only if a district is already chosen;
            // both dates become today and a first search is run with the first season. If the list
            // comes back empty, SelectedSeason becomes null and performSearch publishes nothing.
            Call(() => { return _SearchDataProvider.GetSeasons(); }, (List<Season> res) =>
            {
                Seasons = res;
                SelectedSeason = Seasons.FirstOrDefault();
                SelectedDateFrom = DateTime.Today;
                SelectedDateTo = DateTime.Today;
                performSearch();
            });
            // The panel is enabled only when at least one district comes back; an empty list
            // leaves it disabled.
            Call(() => { return _SearchDataProvider.GetDistricts(); }, (List<District> res) =>
            {
                Districts = res;
                IsEnabled = Districts.Any();
            });
        }

        /// <summary>
        /// Needs both a season and a district: if either is missing the loader returns null and
        /// Tournaments is set to null, clearing the list, instead of querying the provider.
        /// </summary>
        private void bindTournaments() 
        {
            Call(() => 
            {
                if (SelectedSeason == null || SelectedDistrict == null)
                {
                    return null;
                }
                else
                {
                    return _SearchDataProvider.GetTournaments(SelectedSeason.Id, SelectedDistrict.Id, false);
                }
            }, (List<Tournament> res) => { Tournaments = res; });
        }

        /// <summary>
        /// A null tournament clears Groups rather than querying; otherwise the groups for that
        /// tournament's Id replace the list.
        /// </summary>
        private void onTournamentChange(Tournament t)
        {
            Call(() => 
            {
                if (t == null)
                {
                    return null;
                }
                else
                {
                    return _SearchDataProvider.GetGroups(t.Id);
                }
            }, (List<Group> res) => { Groups = res; ; });
        }

        public string Season_Label => Translator.Translate("Season");
        public string District_Label => Translator.Translate("District");
        public string Tournament_Label => Translator.Translate("Tournament");
        public string Group_Label => Translator.Translate("Group");
        public string DateFrom_Label => Translator.Translate("From");
        public string DateTo_Label => Translator.Translate("To");
        public string GameNumber_Label => Translator.Translate("Gamenumber");

        private void subscribeCommands()
        {
            PerformSearchCommand = new DelegateCommand(performSearch);
            RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings
        }
        /// <summary>
        /// Throws only when every one of district, group, both dates, tournament and game number is
        /// empty.
        /// </summary>
        private void validateSearch()
        {
            if (SelectedDistrict == null &&
                SelectedGroup == null &&
                SelectedDateFrom == null &&
                SelectedDateTo == null &&
                SelectedTournament == null &&
                !GameNumber.HasValue())
            {
                throw new MessageException("You must select at least 2 searchargument");
            }
        }

        /// <summary>
        /// Validation runs inside Call, so a MessageException skips publishing. Without a selected
        /// season nothing is published either.
        /// </summary>
        private void performSearch()
        {
            Call(() => { validateSearch(); return true; }, (bool res) => 
            {
                if (SelectedSeason == null)
                {
                    return;
                }

                // Each optional filter is null when nothing is chosen. GameNo is parsed only when
                // GameNumber is non-empty and passes IsNumeric; other text gives null instead of
                // an exception. Example: a chosen district with Id 7 and no tournament gives
                // DistrictId 7 and TournamentId null.
                GameSearchCriteria sc = new GameSearchCriteria()
                {
                    DistrictId = SelectedDistrict == null ? (int?)null : SelectedDistrict.Id,
                    TournamentId = SelectedTournament == null ? (int?)null : SelectedTournament.Id,
                    SeasonId = SelectedSeason.Id,
                    From = SelectedDateFrom,
                    To = SelectedDateTo,
                    WithGamefiles = OnlyGamefiles,
                    GameNo = GameNumber.HasValue() && GameNumber.IsNumeric() ? int.Parse(GameNumber) : (int?)null,
                    GroupNo = SelectedGroup == null ? (int?)null : SelectedGroup.GroupNumber
                };

                firePerformSearch(sc);
            });
        }

        public DelegateCommand PerformSearchCommand { get; set; }
        private void firePerformSearch(GameSearchCriteria sc)
        {
            // A new SearchEvent instance carries the criteria as its payload, and subscribers
            // receive that instance.
            _EventAggregator.GetEvent<SearchEvent>().Publish(new SearchEvent() { SearchCriteria = sc });
        }

        /// <summary>
        /// Users with admin access keep their filters and enabled state on every view change. For
        /// other users, showing the chat main view clears district, group, tournament and game
        /// number, sets both dates to today, disables the panel and runs a search. Season and the
        /// gamefile flag are kept, so that view gets a search for today in the current season.
        /// </summary>
        private void onViewChanged(ViewChangedEvent obj)
        {
            if (!_LoginContext.User.HasAdminAccess)
            {
                if (obj.ViewName == typeof(MainView).FullName)
                {
                    IsEnabled = false;
                    SelectedDistrict = null;
                    SelectedGroup = null;
                    SelectedTournament = null;
                    GameNumber = String.Empty;
                    SelectedDateFrom = DateTime.Today;
                    SelectedDateTo = DateTime.Today;
                    performSearch();
                }
                else
                {
                    // Districts is null on a preview connection, so the panel stays disabled there.
                    IsEnabled = Districts != null && Districts.Any();
                }
            }

            // Views are matched by type full name; for every user the panel is hidden for the
            // entity search and system views and shown for any other view.
            IsVisible = obj.ViewName == typeof(EntitySearchView).FullName || obj.ViewName == typeof(SystemView).FullName ? false : true;
        }

        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set { _IsEnabled = value; RaisePropertyChanged(() => IsEnabled); }
        }

        public bool IsVisible
        {
            get { return _IsVisible; }
            set { _IsVisible = value; RaisePropertyChanged(() => IsVisible); }
        }

        private List<Season> _Seasons;
        public List<Season> Seasons
        {
            get { return _Seasons; }
            set { _Seasons = value; RaisePropertyChanged(() => Seasons); }
        }

        /// <summary>
        /// The equality guard stops a reselection of the same season from reloading tournaments.
        /// Tournaments are reloaded before the change is raised, and only when a district is set,
        /// since bindTournaments needs both.
        /// </summary>
        private Season _SelectedSeason;
        public Season SelectedSeason
        {
            get { return _SelectedSeason; }
            set 
            {
                if (_SelectedSeason == value)
                {
                    return;
                }
                _SelectedSeason = value; 
                if (SelectedDistrict != null)
                {
                    bindTournaments();
                }
                RaisePropertyChanged(() => SelectedSeason);
            }
        }

        private District _SelectedDistrict;
        /// <summary>
        /// Has no equality guard, so setting even the same district reloads tournaments; setting
        /// null clears them through bindTournaments.
        /// </summary>
        public District SelectedDistrict
        {
            get { return _SelectedDistrict; }
            set 
            { 
                _SelectedDistrict = value;
                RaisePropertyChanged(() => SelectedDistrict);
                bindTournaments();
            }
        }

        private List<District> _Districts;
        public List<District> Districts
        {
            get { return _Districts; }
            set { _Districts = value; RaisePropertyChanged(() => Districts); }
        }

        private Tournament _SelectedTournament;
        /// <summary>
        /// Guarded like SelectedSeason; a real change raises the notification, then reloads Groups
        /// or, for null, clears them.
        /// </summary>
        public Tournament SelectedTournament
        {
            get { return _SelectedTournament; }
            set 
            {
                if (_SelectedTournament == value)
                {
                    return;
                }
                _SelectedTournament = value;
                RaisePropertyChanged(() => SelectedTournament);
                onTournamentChange(_SelectedTournament);
            }
        }

        private List<Tournament> _Tournaments;
        public List<Tournament> Tournaments
        {
            get { return _Tournaments; }
            set { _Tournaments = value; RaisePropertyChanged(() => Tournaments); }
        }

        private Group _SelectedGroup;
        public Group SelectedGroup
        {
            get { return _SelectedGroup; }
            set { _SelectedGroup = value; RaisePropertyChanged(() => SelectedGroup); }
        }

        private List<Group> _Groups;
        public List<Group> Groups
        {
            get { return _Groups; }
            set { _Groups = value; RaisePropertyChanged(() => Groups); }
        }

        /// <summary>
        /// Nullable dates pass straight into the criteria's From and To.
        /// </summary>
        private DateTime? _SelectedDateFrom;
        public DateTime? SelectedDateFrom
        {
            get { return _SelectedDateFrom; }
            set { _SelectedDateFrom = value; RaisePropertyChanged(() => SelectedDateFrom); }
        }

        private DateTime? _SelectedDateTo;
        public DateTime? SelectedDateTo
        {
            get { return _SelectedDateTo; }
            set { _SelectedDateTo = value; RaisePropertyChanged(() => SelectedDateTo); }
        }

        /// <summary>
        /// Kept as text from the view; performSearch turns it into a number only when it is
        /// numeric.
        /// </summary>
        private string _GameNumber;
        public string GameNumber
        {
            get { return _GameNumber; }
            set { _GameNumber = value; RaisePropertyChanged(() => GameNumber); }
        }

        private bool _OnlyGamefiles;
        public bool OnlyGamefiles
        {
            get { return _OnlyGamefiles; }
            set { _OnlyGamefiles = value; RaisePropertyChanged(() => OnlyGamefiles); }
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {

        }

        /// <summary>
        /// Because IsNavigationTarget returns true the same instance is reused, so every navigation
        /// here reruns PerformInit: seasons and districts are fetched again and, once seasons
        /// arrive, the dates are set to today and a search is published.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            PerformInit();
        }
    }
}
