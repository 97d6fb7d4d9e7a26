/*
 * Edits the jersey numbers of one team in a dialog. SetTeam must be called first: it loads every
 * player of the team service into an editable wrapper and creates the undo command. Undo reloads
 * the list from the service and drops all edits. Saving rejects duplicate numbers, then hands
 * every player's id and number to ChangeJerseys.
 */
using Prism.Commands;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Infrastructure.Messages;


namespace RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels
{
    public class ChangeJerseysVM : DialogVMBase
    {
        private ITeamService _TeamService;
        private string _TeamName;
        private IList<PlayerEditDto> _TeamPlayers;

        public ChangeJerseysVM()
        {
            
        }

        /// <summary>
        /// PerformUndoCommand stays null until this runs, so a binding to it before SetTeam finds
        /// no command.
        /// </summary>
        public void SetTeam(ITeamService TeamService)
        {
            _TeamService = TeamService;

            Bind();

            PerformUndoCommand = new DelegateCommand(performUndo);
        }
        
        private void Bind()
        {
            // Each call builds new wrappers from the service, so the new list reference always
            // passes the setter's equality check and notifies the view.
            TeamPlayers = _TeamService.GetAllPlayers().Select(d => new PlayerEditDto(d)).ToList();
            TeamName = _TeamService.Team.Name;
        }

        public string LabelSaveButton
        {
            get
            {
                return Translator.Translate("Save");
            }
        }

        public string LabelUndoButton
        {
            get
            {
                return Translator.Translate("Undo");
            }
        }

        public string LabelCancelButton
        {
            get
            {
                return Translator.Translate("Cancel");
            }
        }

        public DelegateCommand PerformUndoCommand { get; set; }

        void performUndo()
        {
            Bind();
        }

        protected override void ValidateSave()
        {
            // Throws if any number occurs more than once; with numbers 7, 7 and 10, the group for
            // 7 has count 2.
            if (TeamPlayers.Select(d => d.JerseyNumber).GroupBy(d => d).Any(j => j.Count() > 1))
                throw new MessageException("Multiple players cannot have the same jersey number");
        }

        protected override void performSave()
        {
            // Every player is sent, unchanged ones included; HasChanged is not consulted here.
            List<(int playerId, int newJerseyNumber)> changes = TeamPlayers.Select(d => (d.Dto.Id, d.JerseyNumber)).ToList();
            _TeamService.ChangeJerseys(changes);
        }

        public string TeamName { 
            get => _TeamName;
            set
            {
                if (_TeamName == value) return;
                _TeamName = value;

                RaisePropertyChanged(() => TeamName);
            }
        }

        public IList<PlayerEditDto> TeamPlayers {
            get => _TeamPlayers;
            set {
                if (_TeamPlayers == value) return;
                _TeamPlayers = value;
                RaisePropertyChanged(() => TeamPlayers);
            }
        }

        /// <summary>
        /// Holds the PlayerDTO as it was loaded, so the edited number can always be compared with
        /// the stored one.
        /// </summary>
        public class PlayerEditDto : NotificationObject
        {

            private int _JerseyNumber;

            public PlayerEditDto(PlayerDTO dto)
            {
                Dto = dto;
                JerseyNumber = dto.JerseyNumber;
            }

            public PlayerDTO Dto { get; private set; }

            public int JerseyNumber { 
                get => _JerseyNumber;
                set
                {
                    if (_JerseyNumber == value) return;
                    _JerseyNumber = value;
                    RaisePropertyChanged(() => JerseyNumber);
                    // HasChanged is computed, so it has no setter and needs its own notification
                    // whenever JerseyNumber changes.
                    RaisePropertyChanged(() => HasChanged);
                }
            }

            /// <summary>
            /// With a loaded number of 9, editing to 12 gives true, and editing back to 9 gives
            /// false again.
            /// </summary>
            public bool HasChanged => JerseyNumber != Dto.JerseyNumber;


        }


    }
}
