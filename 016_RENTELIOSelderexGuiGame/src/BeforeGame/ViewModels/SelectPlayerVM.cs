/*
 * Backs a modal dialog for choosing one player from a given list. The caller passes the list
 * through SetPlayers, shows the window and then reads SelectedPlayer. OK sets DialogResult to true
 * and keeps the selection; cancel clears the selection and sets DialogResult to false.
 */
using Prism.Commands;
using Prism.Regions;
using System.Windows;
using RENTELIO.Selderex.Client.Common;
using CommonTypes = RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using System.Collections.Generic;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels
{
    public class SelectPlayerVM : ViewModelBase, IRegionMemberLifetime
    {
        #region Constructor

        public SelectPlayerVM()
        {
            // ok
            CreateOkWindowCommand(PerformSave);

            // cancel
            CancelCommand = new DelegateCommand<Window>(PerformCancel);
        }

        #endregion

        #region Commands

        public DelegateCommand<Window> CancelCommand { get; private set; }

        #endregion

        #region Texts

        /// <summary>
        /// Unlike the button labels, the title is not translated.
        /// </summary>
        public string Title { get { return "Select Player"; } }
        public virtual string OK_Label { get { return Translator.Translate("OK"); } }
        public virtual string Cancel_Label { get { return Translator.Translate("Cancel"); } }

        #endregion

        #region Init

        public void SetPlayers(List<CommonTypes.PlayerDTO> players)
        {
            // Clears any earlier choice. The list is written to the field directly, so no
            // AvailablePlayers change notification is raised.
            SelectedPlayer = null;
            _AvailablePlayers = players;
        }

        #endregion

        #region Private methods

        public void PerformSave(Window currentWindow)
        {
            // WPF allows DialogResult to be set only on a window opened with ShowDialog, so this
            // dialog must be shown modally.
            currentWindow.DialogResult = true;

            // CLose the window
            currentWindow.Close();
        }

        private void PerformCancel(Window currentWindow)
        {
            // The selection is cleared before closing, so the caller sees no player after a
            // cancel.
            SelectedPlayer = null;

            currentWindow.DialogResult = false;

            // CLose the window
            currentWindow.Close();
        }

        #endregion

        #region Public properties

        private CommonTypes.PlayerDTO _SelectedPlayer;
        private List<CommonTypes.PlayerDTO> _AvailablePlayers;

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

        public List<CommonTypes.PlayerDTO> AvailablePlayers
        {
            get { return _AvailablePlayers; }
            set
            {
                // The comparison is by reference, so assigning a new list always notifies.
                if (_AvailablePlayers == value) { return; }
                _AvailablePlayers = value;
                RaisePropertyChanged(() => AvailablePlayers);
            }
        }

        #endregion
    }
}
