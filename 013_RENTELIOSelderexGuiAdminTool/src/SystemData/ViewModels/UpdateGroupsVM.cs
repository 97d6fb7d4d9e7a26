/*
 * Lets an administrator queue update jobs for tournament groups. Choices cascade: picking a season
 * or district reloads tournaments, picking a tournament reloads its groups, and picking a group
 * searches its games. UpdateTypesList holds one checkable UpdateItem per kind of job.
 * PerformUpdateGroups has each checked item set its flag on a GroupUpdateParameter, adds the
 * chosen group ids and the optional game id, and passes the parameter to the group update service.
 * Lookups and the update go through Call, whose second delegate receives what the first returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Search;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Update;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.AdminTool.SystemData.ViewModels {
    public class UpdateGroupsVM : ViewModelBase, INavigationAware {
        public UpdateGroupsVM( ISearchDataProvider sdp, IGroupUpdateService gus ) {
            _SearchDataProvider = sdp;
            _GroupUpdateService = gus;
        }

        public string Season_Label => Translator.Translate( "Season" );

        public string District_Label => Translator.Translate( "District" );

        public string Tournament_Label => Translator.Translate( "Tournament" );

        public string Group_Label => Translator.Translate( "Group" );

        public string Update_Label => Translator.Translate( "Update" );

        public string Types_Label => Translator.Translate( "Data att uppdatera" );

        public string LoadGames_ToolTip => Translator.Translate( "Ladda matcher ifrån vald grupp" );


        private void Bind() {
            // Seasons and districts load at the same time, and Bind waits for both. Picking the
            // first season fires bindTournaments through the setter, while an empty season list
            // leaves the season null. Tournaments arrive only once a district is also set.
            Parallel.Invoke(
                () => {
                    Seasons = _SearchDataProvider.GetSeasons();
                    SelectedSeason = Seasons.FirstOrDefault();
                },
                () => { Districts = _SearchDataProvider.GetDistricts(); } );

            // Each entry pairs a label with the one GroupUpdateParameter flag it turns on, so
            // adding a job type needs only a new entry here.
            UpdateTypesList = new List<UpdateItem> {
                new UpdateItem(
                    Translator.Translate( "Schedule And Results" ),
                    x => x.RecalculateGroupStandings = true ),
                new UpdateItem(
                    Translator.Translate( "Recreate Official Statistics" ),
                    x => x.UpdateOfficialStatistics = true ),
                new UpdateItem(
                    Translator.Translate( "Update Team Rosters" ),
                    x => x.UpdateTeamRosters = true ),
                new UpdateItem(
                    Translator.Translate( "Update Todays Games" ),
                    x => x.RecreateTodaysGames = true ),
                new UpdateItem(
                    Translator.Translate( "Update Game Previews" ),
                    x => x.RecreateGamePreviews = true )
            };
        }

        /// <summary>
        /// Throws MessageException when no tournament is chosen. A selected group narrows the
        /// update to that group; otherwise every loaded group of the tournament is used, so groups
        /// with ids 4 and 7 and no group chosen give [4, 7].
        /// </summary>
        private List<int> GetSelectedGroups() {
            if( SelectedTournament == null ) {
                throw new MessageException( "You need to choose a tournament" );
            }

            return SelectedGroup != null
                       ? new List<int> { SelectedGroup.Id }
                       : Groups.Select( x => x.Id ).ToList();
        }

        #region Commands

        public DelegateCommand UpdateCommand { get; set; }

        public DelegateCommand LoadGames { get; set; }

        public void SubscribeCommands() {
            UpdateCommand = new DelegateCommand( PerformUpdateGroups );
            LoadGames = new DelegateCommand( () => GetGames( SelectedGroup ) );
            RaisePropertyChanged( string.Empty ); // the view was bound before these were built: an empty name refreshes all its bindings
        }

        private void PerformUpdateGroups() {
            Call( () => {
                    // With nothing checked there is no job to send, so this returns before the
                    // tournament check and the service call.
                    if( !UpdateTypesList.Any( x => x.Update ) ) {
                        return false;
                    }

                    // Runs before the parameter is built, so a missing tournament stops the update
                    // before the service is reached.
                    var selectedGroups = GetSelectedGroups();

                    var UpdateParameter = new GroupUpdateParameter();
                    UpdateTypesList.Where( x => x.Update ).ToList().ForEach(
                        x => { x.ApplyToParamCommand( UpdateParameter ); } );

                    UpdateParameter.GroupIds = selectedGroups;
                    // With no game selected, an empty list is sent rather than null.
                    UpdateParameter.GameIds = SelectedGame == null
                                                  ? new List<int>()
                                                  : new List<int> { SelectedGame.Id };

                    _GroupUpdateService.UpdateGroups( UpdateParameter );

                    return true;
                }, res => {
                    // Only an update that was actually sent clears the checkboxes, ready for the
                    // next selection.
                    if( res ) {
                        UpdateTypesList.ForEach( x => x.Update = false );
                    }

                    MessageBoxService.ShowInformation(
                        Translator.Translate( "Groups will be updated as soon as possible!" ) );
                } );
        }

        #endregion

        #region Event Handlers

        private void bindTournaments() {
            Call( () => {
                    // Both season and district are needed; if either is missing, the null result
                    // clears Tournaments.
                    if( SelectedSeason == null || SelectedDistrict == null ) {
                        return null;
                    }

                    return _SearchDataProvider.GetTournaments( SelectedSeason.Id, SelectedDistrict.Id, false );
                },
                ( res ) => { Tournaments = res; } );
        }

        private void onTournamentChange( Tournament t ) {
            Call( () => {
                    // A null tournament yields null groups. The game list is dropped in every
                    // case, because its games belong to the previous selection.
                    if( t == null ) {
                        return null;
                    }

                    return _SearchDataProvider.GetGroups( t.Id );
                },
                ( res ) => {
                    Groups = res;
                    GameDisplays = null;
                } );
        }

        private void GetGames( Group g ) {
            // Without a group, no search is made at all.
            if( g == null ) {
                return;
            }

            Call( () => {
                    // A missing district, tournament or group number goes into the criteria as
                    // null.
                    var c = new GameSearchCriteria {
                        DistrictId = SelectedDistrict?.Id,
                        TournamentId = SelectedTournament?.Id,
                        SeasonId = SelectedSeason.Id,
                        GroupNo = SelectedGroup?.GroupNumber
                    };

                    // Results nest games inside tournaments inside each result, and the callback
                    // flattens them into one list: two results, each with two tournaments of three
                    // games, give twelve games.
                    return _SearchDataProvider.SearchGames( c );
                },
                ( res ) => { GameDisplays = res.SelectMany( x => x.Tournaments.SelectMany( t => t.Games ) ).ToList(); } );
        }

        #endregion

        #region Properties

        private ISearchDataProvider _SearchDataProvider;

        private IGroupUpdateService _GroupUpdateService;

        private List<UpdateItem> _UpdateTypesList;

        public List<UpdateItem> UpdateTypesList {
            get => _UpdateTypesList;
            set {
                _UpdateTypesList = value;
                RaisePropertyChanged( () => UpdateTypesList );
            }
        }

        private List<Season> _Seasons;

        public List<Season> Seasons {
            get => _Seasons;
            set {
                _Seasons = value;
                RaisePropertyChanged( () => Seasons );
            }
        }

        private Season _SelectedSeason;

        public Season SelectedSeason {
            get => _SelectedSeason;
            set {
                // Reassigning the same season is ignored, so tournaments are not fetched again.
                if( _SelectedSeason == value ) {
                    return;
                }

                _SelectedSeason = value;
                RaisePropertyChanged( () => SelectedSeason );
                bindTournaments();
            }
        }

        private District _SelectedDistrict;

        public District SelectedDistrict {
            get => _SelectedDistrict;
            set {
                // Unlike the season setter, there is no equality check here, so setting the same
                // district again fetches tournaments again.
                _SelectedDistrict = value;
                RaisePropertyChanged( () => SelectedDistrict );
                bindTournaments();
            }
        }

        private List<District> _Districts;

        public List<District> Districts {
            get => _Districts;
            set {
                _Districts = value;
                RaisePropertyChanged( () => Districts );
            }
        }

        private Tournament _SelectedTournament;

        public Tournament SelectedTournament {
            get => _SelectedTournament;
            set {
                // Reassigning the same tournament is ignored, so its groups and the game list are
                // not reloaded.
                if( _SelectedTournament == value ) {
                    return;
                }

                _SelectedTournament = value;
                RaisePropertyChanged( () => SelectedTournament );
                onTournamentChange( _SelectedTournament );
            }
        }

        private List<Tournament> _Tournaments;

        public List<Tournament> Tournaments {
            get => _Tournaments;
            set {
                _Tournaments = value;
                RaisePropertyChanged( () => Tournaments );
            }
        }

        private Group _SelectedGroup;

        public Group SelectedGroup {
            get => _SelectedGroup;
            set {
                // Reassigning the same group returns early. A new group starts a game search for
                // it, and then GameDisplays is set to null.
                if( _SelectedGroup == value ) {
                    return;
                }

                _SelectedGroup = value;
                RaisePropertyChanged( () => SelectedGroup );
                GetGames( _SelectedGroup );
                GameDisplays = null;
            }
        }

        private List<Group> _Groups;

        public List<Group> Groups {
            get => _Groups;
            set {
                _Groups = value;
                RaisePropertyChanged( () => Groups );
            }
        }

        private GameLookup _SelectedGame;

        public GameLookup SelectedGame {
            get => _SelectedGame;
            set {
                _SelectedGame = value;
                RaisePropertyChanged( () => SelectedGame );
            }
        }

        private List<GameLookup> _GameDisplays;

        public List<GameLookup> GameDisplays {
            get => _GameDisplays;
            set {
                _GameDisplays = value;
                RaisePropertyChanged( () => GameDisplays );
            }
        }

        #endregion

        #region Ovverided Methods

        /// <summary>
        /// Bind runs before SubscribeCommands, so on every arrival the lists are reloaded and the
        /// job checkboxes are rebuilt unchecked before the commands are created.
        /// </summary>
        public void OnNavigatedTo( NavigationContext navigationContext ) {
            Bind();
            SubscribeCommands();
        }

        /// <summary>
        /// True lets Prism reuse this instance, so selections such as the district stay set between
        /// visits.
        /// </summary>
        public bool IsNavigationTarget( NavigationContext navigationContext ) {
            return true;
        }

        public void OnNavigatedFrom( NavigationContext navigationContext ) {
        }

        #endregion
    }
}
