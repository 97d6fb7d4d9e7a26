/*
 * Drives a dialog that searches a team's available players and adds the selected one to the team.
 * SetTeam must be called first: it stores the team service and resets the search criteria to that
 * team's id. A search validates the criteria, fetches players through the service and marks
 * suspended ones. Save then refuses suspended players, lets the user pick another jersey number
 * when the current one is taken or invalid, blocks additions for non-admins once the game status
 * passes a threshold, and closes the window after AddPlayer succeeds.
 */
using Unity;
using Telerik.Windows.Data;
using System.Linq.Expressions;
using Prism.Commands;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Client.Common;
using CommonTypes = RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Base.Enums;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using System.Windows.Media.Imaging;
using System.Windows;
using RENTELIO.Selderex.Client.Common.Contracts;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels
{
    public class NewPlayerViewModel : ViewModelBase
    {
        #region Constructor

        public NewPlayerViewModel(IUnityContainer container, IGuiSetup gs, IGameInformationService gis, ILoginContext lc)
        {
            // Only stores dependencies and wires commands; the team service arrives later through
            // SetTeam. The OK command is created by the base class around Save.
            _Container = container;
            _GuiSetup = gs;
            _LoginContext = lc;
            _GameInformationService = gis;

            ClearCommand = new DelegateCommand(performClearCommand);
            SearchCommand = new DelegateCommand(performSearchCommand);
            
            // ok
            CreateOkWindowCommand(Save);

            // cancel
            CancelCommand = new DelegateCommand<Window>(cancel);
        }

        #endregion

        #region Commands

        public DelegateCommand ClearCommand { get; set; }
        public DelegateCommand SearchCommand { get; set; }
        public DelegateCommand<Window> CancelCommand { get; private set; }

        #endregion

        #region Texts

        public string Title { get { return Translator.Translate("Add Player"); } }
        public string Header { get { return Translator.Translate("Add Player"); } }
        public string Birthdate_Label { get { return Translator.Translate("Birthdate"); } }
        public string Lastname_Label { get { return Translator.Translate("Lastname"); } }
        public string ClearButton_ToolTip { get { return Translator.Translate("Clear search"); } }
        public string Search_Label { get { return Translator.Translate("Search"); } }
        public virtual string OK_Label { get { return Translator.Translate("OK"); } }
        public virtual string Cancel_Label { get { return Translator.Translate("Cancel"); } }

        #endregion

        #region Init

        /// <summary>
        /// Must precede clear and search, which read TeamId and query this service.
        /// </summary>
        public void SetTeam(ITeamService teamService)
        {
            _TeamService = teamService;
            clear();
        }

        #endregion

        #region Private fields
        private Unity.IUnityContainer _Container;
        private IGuiSetup _GuiSetup;
        private ITeamService _TeamService;
        private IGameInformationService _GameInformationService;
        private ILoginContext _LoginContext;

        private SearchCriteriaPlayer _SearchCriteria;
        private QueryableCollectionView _AvailablePlayers;
        private CommonTypes.PlayerDTO _SelectedPlayer;

        #endregion

        #region Private methods

        private void clear()
        {
            // Fresh criteria are bound to the current team, and the previous results are dropped,
            // so the list empties.
            SearchCriteria = new SearchCriteriaPlayer(_TeamService.TeamId);
            AvailablePlayers = null;
        }

        private void performClearCommand()
        {
            clear();
        }

        private void performSearchCommand()
        {
            search();
        }

        private void search()
        {
            // Call is given the work, a result handler and an exception handler; invalid criteria
            // throw MessageException before any query is made.
            Call(
            () =>
            {
                if (!SearchCriteria.IsValid)
                {
                    throw new MessageException("Ange minst ett sökvillkor");
                }
                return _TeamService.GetAvailablePlayers(SearchCriteria);
            },
            (res) =>
            {
                res.ForEach(x =>
                {
                    // Suspended players get a translated marker in InfoDisplay, and all others get
                    // an empty string, which clears any earlier marker.
                    x.InfoDisplay = x.Suspended ? Translator.Translate("Avstängd") : string.Empty;
                });

                AvailablePlayers = new QueryableCollectionView(res);
            },
            (ex) =>
            {
                // The old results are cleared before the error is handled, so they are not left on
                // screen after a failure.
                AvailablePlayers = null;
                HandleException(ex);
            });
        }

        public void Save(Window currentWindow)
        {
            // With no selection, OK does nothing and the window stays open.
            if (SelectedPlayer == null)
            {
                return;
            }
            
            // A suspended player is refused before any service call.
            if (SelectedPlayer.Suspended)
            {
                MessageBoxService.ShowInformation("Du kan inte lägga till en spelare som är avstängd.", null);
                return;
            }

            Call(() => _TeamService.JerseyIsTaken(SelectedPlayer),
            (jerseyTaken) =>
            {
                // Starts as the player's own number and is replaced only by a confirmed result
                // from the jersey dialog.
                var jerseyNo = SelectedPlayer.JerseyNumber;

                if (jerseyTaken || !SelectedPlayer.ValidJerseyNumber)
                {
                    // The dialog is modal; closing it without a true result, or with no
                    // JerseyResult, aborts the whole add and leaves this window open.
                    var vdm = _Container.Resolve<EditJerseyViewModel>();
                    vdm.SetPlayer(SelectedPlayer, _TeamService, true);

                    Window jerseyEdit = new Views.EditJerseyView(vdm);
                    jerseyEdit.ShowDialog();

                    if (jerseyEdit.DialogResult == true && vdm.JerseyResult != null)
                    {
                        jerseyNo = vdm.JerseyResult.Value;
                    }
                    else
                    {
                        return;
                    }
                }

                // This second Call runs only after the jersey is settled, so the status check and
                // AddPlayer use the final number.
                Call(() =>
                {
                    var gameStatus = _GameInformationService.CurrentGameStatus;
                    var isAdmin = _LoginContext.User.HasAdminAccess;

                    // For example, a status whose numeric value is 3 blocks a non-admin user,
                    // while an admin, or a null status, goes on to AddPlayer.
                    if (gameStatus != null && (int)gameStatus.Value > 2 && !isAdmin)
                    {
                        throw new MessageException("Game is started, you are not allowed to add players.");
                    }

                    _TeamService.AddPlayer(SelectedPlayer, jerseyNo);

                    return true;
                },
                (x) =>
                {
                    // Player was successfully added
                    currentWindow.Close();
                });

            });
        }

        private void cancel(Window currentWindow)
        {
            // Closes without adding anything and sets no DialogResult.
            currentWindow.Close();
        }

        #endregion

        #region Public properties

        public BitmapFrame Icon { get { return _GuiSetup.ApplicationIcon; } }

        public SearchCriteriaPlayer SearchCriteria
        {
            get { return _SearchCriteria; }
            set
            {
                // The comparison is by reference, so assigning a new criteria object always
                // notifies.
                if (_SearchCriteria == value) { return; }
                _SearchCriteria = value;
                RaisePropertyChanged(() => SearchCriteria);
            }
        }

        public QueryableCollectionView AvailablePlayers
        {
            get { return _AvailablePlayers; }
            set
            {
                if (_AvailablePlayers == value) { return; }
                _AvailablePlayers = value;
                RaisePropertyChanged(() => AvailablePlayers);
            }
        }

        public CommonTypes.PlayerDTO SelectedPlayer
        {
            get { return _SelectedPlayer; }
            set
            {
                if (_SelectedPlayer == value) { return; }
                _SelectedPlayer = value;
                RaisePropertyChanged(() => SelectedPlayer);
            }
        }

        #endregion

    }
}
