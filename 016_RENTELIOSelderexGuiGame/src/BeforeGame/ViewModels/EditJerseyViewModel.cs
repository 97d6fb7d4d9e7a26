/*
 * Edits one player's jersey number in a modal window. SetPlayer fills the header and the text
 * field from the player and clears JerseyResult. OK parses the text and asks the team service to
 * validate the change, then closes the window with DialogResult true and sets JerseyResult. That
 * happens only when validation has no errors and any warnings are confirmed with Yes. Cancel
 * closes with false and leaves JerseyResult null, so callers read JerseyResult after the dialog
 * closes.
 */
using System.Windows;
using Prism.Commands;
using Prism.Regions;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels
{
    public class EditJerseyViewModel : ViewModelBase, IRegionMemberLifetime
    {
        public override bool KeepAlive => false;

        private IUnityContainer _Container;
        private ITeamService _TeamService;

        private PlayerDTO player;
        private bool _IsNewPlayer;
        public DelegateCommand<Window> CancelCommand { get; private set; }

        public string Title { get { return Translator.Translate("Edit Jersey Number"); } }
        public string LabelJerseyNumber { get { return Translator.Translate("Jersey Number: "); } }
        public string LabelOKButton { get { return Translator.Translate("OK"); } }
        public string LabelCancelButton { get { return Translator.Translate("Cancel"); } }


        private string _Header;
        public string Header
        {
            get { return _Header; }
            set
            {
                if (_Header == value) return;
                _Header = value;

                RaisePropertyChanged(() => this.Header);
            }
        }

        private string _JerseyNumber;

        public EditJerseyViewModel(IUnityContainer container)
        {
            _Container = container;

            CreateOkWindowCommand(save);
            CancelCommand = new DelegateCommand<Window>(cancel);
        }
        

        /// <summary>
        /// The team service is stored even when player is null, but a null player leaves the
        /// previous player, header, text and JerseyResult untouched.
        /// </summary>
        public void SetPlayer(PlayerDTO player, ITeamService ts, bool isNewPlayer)
        {
            _TeamService = ts;
            if (player == null) return;
            _IsNewPlayer = isNewPlayer;
            this.player = player;
            Header = $"{player.DisplayName} ({player.JerseyNumber})";
            JerseyNumber = player.JerseyNumber.ToString();
            // Cleared on each load so a number from an earlier run of the dialog is not returned.
            JerseyResult = null;

            SetFocus("JerseyInput");
        }

        public string JerseyNumber { get => _JerseyNumber; set {
                if (_JerseyNumber == value) return;
                // The stored text is value passed through StrKeepNumbers, so it can differ from
                // what was typed. The equality check above compares the raw value, not the
                // processed one.
                _JerseyNumber = value.StrKeepNumbers();
                RaisePropertyChanged(() => JerseyNumber);
            }
        }

        public int? JerseyResult { get; private set; }


        /// <summary>
        /// Validation errors are shown and block the save. A result with no messages saves
        /// directly. A result with messages saves only when the user answers Yes to the
        /// confirmation.
        /// </summary>
        private bool checkShouldSave(ExecutionResult er)
        {
            if (er.HasError)
            {
                MessageBoxService.ShowResult(er);
                return false;
            }
            if (!er.HasMessages)
                return true;
            else
                return MessageBoxService.Confirm(er, "Do you really want to change jersey number?", false) == RENTELIO.Selderex.Gui.Infrastructure.Constants.YesNoCancelResult.Yes;
        }

        private void save(Window currentWindow)
        {
            // The parsed number is captured by both lambdas: the first assigns it and the second
            // reads it into JerseyResult.
            int jerseyNo = 0;
            Call(() =>
            {
                // Text that is not an integer, such as an empty field, raises a MessageException
                // before the service is asked.
                if (!int.TryParse(JerseyNumber, out jerseyNo))
                    throw new MessageException("Please enter a valid number");
                return _TeamService.ValidateChangeJersey(player, jerseyNo, _IsNewPlayer);
            }, result =>
              {
                  if (checkShouldSave(result))
                  {
                      JerseyResult = jerseyNo;
                      // DialogResult can only be set on a window opened with ShowDialog; WPF
                      // throws otherwise, so this view model expects modal use.
                      currentWindow.DialogResult = null;
                      currentWindow.DialogResult = true;
                      currentWindow.Close();
                  }
              });
        }

        private void cancel(Window currentWindow)
        {
            currentWindow.DialogResult = null;
            currentWindow.DialogResult = false;
            currentWindow.Close();
        }
    }
}
