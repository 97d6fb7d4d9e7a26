/*
 * Drives a cascading search form. It loads seasons and districts first, then tournaments for the
 * chosen season and district, then groups for the chosen tournament, and finally publishes a
 * SearchEntityEvent carrying the chosen group through the event aggregator. Each selection setter
 * triggers the next load, so a change high in the chain refreshes the lists below it.
 * OnNavigatedTo starts everything: it announces the view, reads whether groups are sent
 * automatically, builds the command and then loads the top-level lists.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Search;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.AdminTool.PDFReports.Views;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.AdminTool.PDFReports.ViewModels
{
    public class EntitySearchVM : ViewModelBase, INavigationAware
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly ILoginContext _loginContext;
        /// <summary>
        /// Source of seasons, districts, tournaments and groups; every list in this view model
        /// comes from it.
        /// </summary>
        private readonly ISearchDataProvider _searchDataProvider;

        public EntitySearchVM(ILoginContext lc, IEventAggregator eag, ISearchDataProvider sdp)
        {
            _loginContext = lc;
            _eventAggregator = eag;
            _searchDataProvider = sdp;
        }

        void Init()
        {
            SubscribeCommands();
        }

        /// <summary>
        /// Fetches both top-level lists, then picks the first entry of each. The season is set
        /// before the district because the district setter calls LoadTournaments, which reads
        /// SelectedSeason.Id. On a first load _selectedDistrict is still null, so the season setter
        /// loads nothing and only the district setter loads tournaments.
        /// </summary>
        void Bind()
        {
            Call(() =>
            {
                // Parallel.Invoke returns only after both lookups finish, so both lists are set
                // before the result callback reads them.
                Parallel.Invoke(
                    () => { Seasons = _searchDataProvider.GetSeasons(); },
                    () => { Districts = _searchDataProvider.GetDistricts(); }
                    );
                return true;
            }, res =>
            {
                // FirstOrDefault yields null for an empty list. The season setter ignores null,
                // while a null district makes LoadTournaments set Tournaments to null.
                SelectedSeason = Seasons.FirstOrDefault();
                SelectedDistrict = Districts.FirstOrDefault();
            });
        }

        void SubscribeCommands()
        {
            // Rebuilt on each navigation, replacing the command from any earlier visit.
            GetReportsCommand = new DelegateCommand(FireGetEvent);
            RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings
        }

        /// <summary>
        /// Publishes only when a group is chosen; without one it shows a message and returns.
        /// </summary>
        void FireGetEvent()
        {
            if (SelectedGroup == null)
            {
                MessageBoxService.ShowException(new MessageException("You need to choose group"));
                return;
            }
            _eventAggregator.GetEvent<SearchEntityEvent>().Publish(new SearchEntityEvent {Group = SelectedGroup});
        }

        public DelegateCommand GetReportsCommand { get; set; }

        #region SearchForm Membershipserver

        /// <summary>
        /// The first delegate's result reaches the second as res, so a null district clears
        /// Tournaments instead of querying.
        /// </summary>
        void LoadTournaments(District d)
        {
            Call(() =>
            {
                if (d == null) return null;
                return _searchDataProvider.GetTournaments(SelectedSeason.Id, d.Id, true);
            },
                res => { Tournaments = res; });
        }

        /// <summary>
        /// Same pattern as LoadTournaments: a null tournament sets Groups to null without a query.
        /// </summary>
        void LoadGroups(Tournament t)
        {
            Call(() =>
            {
                if (t == null) return null;
                return _searchDataProvider.GetGroups(t.Id);
            }, res => { Groups = res; });
        }

        #endregion

        #region literals

        public string Districts_Label
        {
            get { return Translator.Translate("Districts"); }
        }

        public string Tournaments_Label
        {
            get { return Translator.Translate("Tournaments"); }
        }

        public string Groups_Label
        {
            get { return Translator.Translate("Groups"); }
        }

        public string Seasons_Label
        {
            get { return Translator.Translate("Seasons"); }
        }

        public string GetReports_Label
        {
            get { return Translator.Translate("Search"); }
        }

        #endregion

        #region Membershipserver properties

        private Season _SelectedSeason;

        public Season SelectedSeason
        {
            get { return _SelectedSeason; }
            set
            {
                // A null value is ignored, so once set the season can never be cleared; changing
                // it reloads tournaments when a district is chosen.
                if (_SelectedSeason == value || value == null) return;
                _SelectedSeason = value;
                RaisePropertyChanged(() => SelectedSeason);
                if (_selectedDistrict != null) LoadTournaments(_selectedDistrict);
            }
        }

        private List<Season> _seasons;

        public List<Season> Seasons
        {
            get { return _seasons; }
            set
            {
                _seasons = value;
                RaisePropertyChanged(() => Seasons);
            }
        }

        private District _selectedDistrict;

        /// <summary>
        /// Unlike the season, null is accepted here and, through LoadTournaments, empties the
        /// tournament list.
        /// </summary>
        public District SelectedDistrict
        {
            get { return _selectedDistrict; }
            set
            {
                if (value == _selectedDistrict) return;
                _selectedDistrict = value;
                RaisePropertyChanged(() => SelectedDistrict);
                LoadTournaments(_selectedDistrict);
            }
        }

        private List<District> _Districts;

        public List<District> Districts
        {
            get { return _Districts; }
            set
            {
                _Districts = value;
                RaisePropertyChanged(() => Districts);
            }
        }

        private Tournament _selectedTournament;

        /// <summary>
        /// There is no equality check, so assigning the same tournament again still reloads its
        /// groups.
        /// </summary>
        public Tournament SelectedTournament
        {
            get { return _selectedTournament; }
            set
            {
                _selectedTournament = value;
                RaisePropertyChanged(() => SelectedTournament);
                LoadGroups(SelectedTournament);
            }
        }

        private List<Tournament> _Tournaments;

        public List<Tournament> Tournaments
        {
            get { return _Tournaments; }
            set
            {
                _Tournaments = value;
                RaisePropertyChanged(() => Tournaments);
            }
        }

        private Group _selectedGroup;

        /// <summary>
        /// While ManualSearch is false, every assignment publishes the search at once through
        /// FireGetEvent.
        /// </summary>
        public Group SelectedGroup
        {
            get { return _selectedGroup; }
            set
            {
                _selectedGroup = value;
                RaisePropertyChanged(() => SelectedGroup);
                if (!ManualSearch)
                {
                    FireGetEvent();
                }
            }
        }

        private List<Group> _Groups;

        public List<Group> Groups
        {
            get { return _Groups; }
            set
            {
                _Groups = value;
                RaisePropertyChanged(() => Groups);
            }
        }

        #endregion

        private bool _ManualSearch;

        /// <summary>
        /// True means the user must press the search command; OnNavigatedTo sets it from the
        /// navigation parameter.
        /// </summary>
        public bool ManualSearch
        {
            get { return _ManualSearch; }
            set
            {
                _ManualSearch = value;
                RaisePropertyChanged(() => ManualSearch);
            }
        }

        #region Navigation

        /// <summary>
        /// Returning true lets navigation to this view reuse this instance.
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
            _eventAggregator.GetEvent<ViewChangedEvent>().Publish(new ViewChangedEvent
            {
                ViewName = typeof (EntitySearchView).FullName
            });
            // Example: "true" or "True" parses to true, so ManualSearch becomes false and choosing
            // a group publishes immediately. A missing value gives null, TryParse fails and leaves
            // false, so the search stays manual.
            var sGroup = navigationContext.Parameters["AutoSendGroup"] as string;
            bool bGroup = false;
            bool.TryParse(sGroup, out bGroup);

            ManualSearch = !bGroup;
            Init();
            Bind();
        }

        #endregion
    }
}
