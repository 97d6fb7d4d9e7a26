/*
 * View model for choosing the referee of one official slot of a game, identified by type and an
 * optional sort. Setting SearchText runs PerformSearch, which asks the game official service for
 * matches and publishes them in SearchResult. Initialize sets the slot, clears the results and
 * preselects the referee the service reports for that slot, making it the only result.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using System.Collections.Generic;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.Types
{
    public class SearchReferee : ViewModelBase
    {
        private readonly IGameOfficialService _GameOfficialService;

        public bool SearchAll { get; set; }

        public int? SortInGame { get; set; }

        public RefereeEnums.Type TypeInGame { get; set; }

        private IList<RefereeDTO> _SearchResult;

        public IList<RefereeDTO> SearchResult
        {
            get => _SearchResult;
            private set
            {
                if (_SearchResult == value)
                    return;
                _SearchResult = value;
                RaisePropertyChanged(() => SearchResult);
            }
        }

        private RefereeDTO _SelectedReferee;
        public RefereeDTO SelectedReferee
        {
            get => _SelectedReferee;
            set
            {
                if (_SelectedReferee == value)
                    return;
                _SelectedReferee = value;
                RaisePropertyChanged(() => SelectedReferee);
            }
        }

        private string _SearchText;

        public string SearchText
        {
            get => _SearchText;
            set
            {
                if (_SearchText == value)
                    return;
                // The old length is read before the assignment so PerformSearch can tell when the
                // text shrinks below two characters.
                var lastLength = _SearchText?.Length ?? 0;
                _SearchText = value;
                RaisePropertyChanged(() => SearchText);
                PerformSearch(lastLength);
            }
        }

        /// <summary>
        /// A search runs only at exactly two characters or for numeric text. For example, Sm
        /// searches, Smi keeps the Sm results and 123 searches again. Shrinking from two or more
        /// characters to fewer clears the list.
        /// </summary>
        public void PerformSearch(int lastLength)
        {
            const int minLength = 2;
            if (lastLength >= minLength)
            {
                if (SearchText == null || SearchText.Length < minLength)
                {
                    SearchResult = new List<RefereeDTO>();
                    return;
                }
            }

            if (SearchText != null && SearchText.Length >= minLength)
            {
                if (int.TryParse(SearchText, out _) || SearchText.Length == minLength)
                {
                    // The service call and a callback that stores the returned list in
                    // SearchResult are handed to the base class Call.
                    Call(() => _GameOfficialService.Search(SearchText, SearchAll), result => SearchResult = result);
                }
            }
        }

        /// <summary>
        /// A referee equal to the current selection leaves everything untouched, and a null referee
        /// clears the selection but keeps the list.
        /// </summary>
        private void setReferee(RefereeDTO referee)
        {
            if (SelectedReferee == referee)
                return;
            SelectedReferee = referee;
            if (SelectedReferee != null)
            {
                SearchResult = new List<RefereeDTO>();
                SearchResult.Add(SelectedReferee);
            }
        }

        public void SetCurrentReferee()
        {
            setReferee(_GameOfficialService.GetRefereeInGame(SortInGame, TypeInGame));
        }
        public SearchReferee(IGameOfficialService gos)
        {
            _GameOfficialService = gos;
        }

        public void Initialize(RefereeEnums.Type type, int? sort)
        {
            SortInGame = sort;
            TypeInGame = type;
            // Sort and type are set before this because the service lookup reads them. The list is
            // cleared first, so it stays empty when no referee gets selected.
            SearchResult = new List<RefereeDTO>();
            SetCurrentReferee();
        }

    }
}
