/*
 * Loads the offence categories, plus the home and guest players who have suspensions or
 * accumulations, once when the view model is built. It exposes them to a view through
 * property-change notifications. Choosing a player in either team rebuilds that team's penalty
 * summary. The summary matches the player's accumulated counts to categories by Id and sorts the
 * result by category name. Both teams follow the same pattern, with separate list, selection and
 * summary properties.
 */
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Gui.Game.BeforeGame.Types;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using Prism.Events;
using Prism.Regions;
using System.Collections.Generic;
using System.Linq;
using Unity;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels
{
    public class BeforeGameAccumulatedVM : ViewModelBase, IRegionMemberLifetime
    {
        private const int charactersToSearch = 2;
        private IUnityContainer _Container;
        private readonly ITeamService _TeamService;
        private readonly IHomeTeamService _HomeTeamService;
        private readonly IPenaltyService _PenaltyService;
        private readonly IGuestTeamService _GuestTeamService;
        private IEventAggregator _EventAggregator;
        private IGameOfficialService _GameOfficialService;
        private IGameStatusService _GameStatusService;

        /// <summary>
        /// Backing fields for the bindable properties below; each setter raises its own
        /// notification plus those of any property computed from it.
        /// </summary>
        private List<AccumulatedOffenceCateCategory> _OffenceCategories;
        private List<PlayerDTO> _HomePlayers;
        private List<PlayerDTO> _GuestPlayers;
        private PlayerDTO _SelectedGuestPlayer;
        private PlayerDTO _SelectedHomePlayer;

        /// <summary>
        /// Services are stored before init runs, because init reads the penalty and team services;
        /// the event aggregator is resolved from the container rather than injected directly.
        /// </summary>
        public BeforeGameAccumulatedVM(IUnityContainer container, IHomeTeamService HomeTeamService, IPenaltyService PenaltyService, IGuestTeamService GuestTeamService, IGameStatusService gss)
        {
            _HomeTeamService = HomeTeamService;
            _PenaltyService = PenaltyService;
            _GuestTeamService = GuestTeamService;
            _Container = container;
            _EventAggregator = container.Resolve<IEventAggregator>();
            _GameStatusService = gss;
            init();
        }


        /// <summary>
        /// With KeepAlive false, Prism removes the view from its region when it is deactivated, so
        /// navigating back creates a new instance and reloads all data through init.
        /// </summary>
        public override bool KeepAlive => false;


        public string SearchAll_Label => Translator.Translate("Search All");

        /// <summary>
        /// A single load: the lists are set through their properties so the view and the Has flags
        /// are notified, and nothing here refreshes them later.
        /// </summary>
        private void init()
        {
            OffenceCategories = _PenaltyService.GetOffenceCategories();
            HomePlayers = _HomeTeamService.GetPlayersWithSuspensionOrAccumulations();
            GuestPlayers = _GuestTeamService.GetPlayersWithSuspensionOrAccumulations();
        }

        public List<AccumulatedOffenceCateCategory> OffenceCategories
        {
            get => _OffenceCategories;
            set
            {
                _OffenceCategories = value;
                RaisePropertyChanged(() => OffenceCategories);
            }
        }

        public List<PlayerDTO> HomePlayers
        {
            get => _HomePlayers;
            set
            {
                _HomePlayers = value;
                RaisePropertyChanged(() => HomePlayers);
                RaisePropertyChanged(() => HasHomePlayers);
            }
        }

        /// <summary>
        /// False both for a null list and for an empty one, so the view can treat "not loaded" and
        /// "no players" the same way.
        /// </summary>
        public bool HasHomePlayers
        {
            get => HomePlayers != null && HomePlayers.Any();
        }
        public bool HasGuestPlayers
        {
            get => GuestPlayers != null && GuestPlayers.Any();
        }

        public List<PlayerDTO> GuestPlayers
        {
            get => _GuestPlayers;
            set
            {
                _GuestPlayers = value;
                RaisePropertyChanged(() => GuestPlayers);
                RaisePropertyChanged(() => HasGuestPlayers);
            }
        }
        public PlayerDTO SelectedGuestPlayer
        {
            get => _SelectedGuestPlayer;
            set
            {
                // Raising SelectedGuestPenalties is needed because that property is computed on
                // every read; without it the view would keep the previous player's summary.
                _SelectedGuestPlayer = value;
                RaisePropertyChanged(() => SelectedGuestPlayer);
                RaisePropertyChanged(() => SelectedGuestPenalties);
            }
        }

        /// <summary>
        /// Null when no guest player is selected or categories are not loaded. Otherwise one entry
        /// per category whose Id is a key in the player's AccumulatedPenalties. For example, with
        /// categories Id 1 "Foul" and Id 2 "Bench", and counts {2: 3, 9: 1}, the result is one
        /// entry, Bench with Count 3. Key 9 has no category and is dropped.
        /// </summary>
        public List<PlayerAccumulatedGM> SelectedGuestPenalties
        {
            get
            {
                if (SelectedGuestPlayer == null)
                {
                    return null;
                }

                if (OffenceCategories == null)
                {
                    return null;
                }

                return OffenceCategories.Where(x => SelectedGuestPlayer.AccumulatedPenalties.ContainsKey(x.Id)).Select(x =>
                    new PlayerAccumulatedGM
                    {
                        Count = SelectedGuestPlayer.AccumulatedPenalties[x.Id],
                        Name = x.Name,
                        Allowed = x.Allowed
                    }).OrderBy(x => x.Name).ToList();
            }
        }
        /// <summary>
        /// Same construction as SelectedGuestPenalties, but it reads the selected home player.
        /// </summary>
        public List<PlayerAccumulatedGM> SelectedHomePenalties
        {
            get
            {
                if (SelectedHomePlayer == null)
                {
                    return null;
                }

                if (OffenceCategories == null)
                {
                    return null;
                }

                return OffenceCategories.Where(x => SelectedHomePlayer.AccumulatedPenalties.ContainsKey(x.Id)).Select(x =>
                    new PlayerAccumulatedGM
                    {
                        Count = SelectedHomePlayer.AccumulatedPenalties[x.Id],
                        Name = x.Name,
                        Allowed = x.Allowed
                    }).OrderBy(x => x.Name).ToList();
            }
        }
        public PlayerDTO SelectedHomePlayer
        {
            get => _SelectedHomePlayer;
            set
            {
                _SelectedHomePlayer = value;
                RaisePropertyChanged(() => SelectedHomePlayer);
                RaisePropertyChanged(() => SelectedHomePenalties);
            }
        }



        /// <summary>
        /// Returning true accepts every navigation request as targeting this instance, regardless
        /// of the context's parameters.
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
        }
    }
}
