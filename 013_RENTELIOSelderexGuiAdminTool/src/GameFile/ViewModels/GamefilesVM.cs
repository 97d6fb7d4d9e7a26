/*
 * Drives the game-file screen: the user picks one game, then either fetches its file for a chosen
 * client type and saves it to disk, or imports a file from disk for it. Navigating to the view
 * runs bind, which announces the view and fills the type list, then SubscribeCommands, which
 * builds the commands and hooks OnDataProvided onto Commands.PushData so tournament lists pushed
 * from elsewhere set the selected game. Leaving the view unhooks it. Service work goes through
 * Call with a work delegate, a result handler and HandleException.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.AdminTool.Contracts.GameFile;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Gui.AdminTool.DTO;
using RENTELIO.Selderex.Gui.AdminTool.GameFile.Views;
using RENTELIO.Selderex.Gui.Common;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.AdminTool.GameFile.ViewModels
{
    public class GamefilesVM : ViewModelBase, INavigationAware
    {
        IEventAggregator _eventAggregator;
        IGameFileService _gameFileService;

        public DelegateCommand OnDataRequest { get; set; }
        public DelegateCommand LoadSaveCommand { get; set; }        
        public DelegateCommand ChooseFileCommand { get; set; }

        #region Backing Fields

        /// <summary>
        /// This is the type sent with an import; this class only reads it, so its value comes
        /// through the property's binding or stays the enum default.
        /// </summary>
        Base.Enums.ClientEnums.Type _selectedImportType;
        string _importGameId;
        GameDisplay _SelectedGame;
        /// <summary>
        /// This type is used for fetching a file and for both suggested file names; bind sets it to
        /// the first offered type.
        /// </summary>
        Base.Enums.ClientEnums.Type _selectedType;
        List<Base.Enums.ClientEnums.Type> _availableClientTypes;

        #endregion

        #region Properties

        public Base.Enums.ClientEnums.Type selectedImportType
        {
            get
            {
                return _selectedImportType;
            }
            set
            {
                _selectedImportType = value;
                RaisePropertyChanged(() => selectedImportType);
            }
        }

        public string ImportGameId
        {
            get
            {
                return _importGameId;
            }
            set
            {
                _importGameId = value;
                RaisePropertyChanged(() => ImportGameId);
            }
        }

        public GameDisplay SelectedGame
        {
            get
            {
                return _SelectedGame;
            }
            set
            {
                _SelectedGame = value;
                RaisePropertyChanged(() => SelectedGame);
            }
        }

        public Base.Enums.ClientEnums.Type selectedType
        {
            get
            {
                return _selectedType;
            }
            set
            {
                _selectedType = value;
                RaisePropertyChanged(() => selectedType);
            }
        }

        public List<Base.Enums.ClientEnums.Type> availableClientTypes
        {
            get
            {
                return _availableClientTypes;
            }
            set
            {
                _availableClientTypes = value;
                RaisePropertyChanged(() => availableClientTypes);
            }
        }

        #endregion

        #region Translation Strings

        public string SelectedGame_Label { get { return Translator.Translate("Selected game"); } }
        public string GamefileType_Label { get { return Translator.Translate("Gamefile type"); } }
        public string LoadGamefile_Label { get { return Translator.Translate("Load file"); } }
        public string ImportGamefile_Label { get { return Translator.Translate("Import file"); } }        

        #endregion


        public GamefilesVM(IGameFileService gfs, IEventAggregator eag)
        {
            _gameFileService = gfs;
            _eventAggregator = eag;
        }

        #region private functions

        private void bind()
        {
            _eventAggregator.GetEvent<ViewChangedEvent>().Publish(new ViewChangedEvent { ViewName = typeof(GamefilesView).FullName });

            // Every client type is offered except the one with value 0, TR and TA; the literal 0
            // in Remove converts to the enum, and removing a value that isn't there does nothing.
            var allTypes = Enum.GetValues(typeof(Base.Enums.ClientEnums.Type)).Cast<Base.Enums.ClientEnums.Type>().ToList();
            allTypes.Remove(0);
            allTypes.Remove(Base.Enums.ClientEnums.Type.TR);
            allTypes.Remove(Base.Enums.ClientEnums.Type.TA);
            availableClientTypes = allTypes;
            // If every type was removed, FirstOrDefault gives the enum default.
            selectedType = availableClientTypes.FirstOrDefault();
        }

        private void SubscribeCommands()
        {
            this.LoadSaveCommand = new DelegateCommand(this.PerformLoadAndSave);
            // Pushed tournament lists reach OnDataProvided until OnNavigatedFrom sets PushData
            // back to null.
            Commands.PushData = new DelegateCommand<List<RENTELIO.Selderex.Gui.AdminTool.DTO.TournamentDTO>>(this.OnDataProvided);
            ChooseFileCommand = new DelegateCommand(PerformChooseFile);
            RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings
        }

        private void PerformChooseFile()
        {

            // A missing game is reported through HandleException before any file dialog opens.
            if (SelectedGame == null)
            {
                HandleException(new MessageException("No game is selected"));
                return;
            }

            // The suggested name is the game number, an underscore and the lower-cased type; game
            // 12 gives "12_" followed by the type name in lower case.
            var path = MessageBoxService.OpenFile(string.Format("{0}_{1}",
                                                        SelectedGame.GameNumber,
                                                        selectedType.ToString().ToLower()),
                                                       "selderex");

            // When the dialog yields no usable path, nothing is imported.
            if (!path.HasValue())
                return;

            // The work delegate returns true only so Call has a result; the success handler has
            // nothing to do.
            Call(() =>
            {
                _gameFileService.ImportGameFile(SelectedGame.GameId, selectedImportType.ToId(),path);
                return true;
            },
                (res) =>
                {
                }
                , HandleException);
        }

        private void OnDataProvided(List<TournamentDTO> data)
        {
            // Every game of every pushed tournament is flattened into one list; two tournaments
            // with one game each give two rows, which is refused.
            var displays = data.SelectMany(x => x.Games.Select(g => g.Translate())).ToList();
            // More than one game leaves the current selection unchanged.
            if (displays.Count > 1)
            {
                MessageBoxService.ShowInformation("You can only select one game at time");
                return;
            }

            // An empty push sets SelectedGame to null.
            SelectedGame = displays.FirstOrDefault();
        }

        private void PerformLoadAndSave()
        {
            Call(() =>
            {
                // The missing-game check runs inside the work delegate, so it is raised the same
                // way as a failing fetch.
                if (SelectedGame == null)
                    throw new MessageException("No game is selected");

                var res = _gameFileService.FetchGameFile(SelectedGame.GameId, selectedType);
                return res;
            }, (res) =>
            {
                // A null file means there is nothing to save, so no save dialog is shown.
                if (res == null)
                    return;

                // This name keeps the type's case, unlike the lower-cased name suggested for
                // importing.
                var path = MessageBoxService.SaveFile(string.Format("{0}_{1}",
                                                        SelectedGame.GameNumber,
                                                        selectedType.ToString()),
                                                       ".selderex");

                // The file is saved only when the dialog yields a path.
                if (path.HasValue())
                    res.Save(path);

            }, HandleException);
        }


        #endregion

        #region interface implementations

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            bind();
            SubscribeCommands();
        }

        /// <summary>
        /// Returning true makes Prism reuse this instance for every navigation to the view, so
        /// OnNavigatedTo rebuilds the type list and commands on each visit.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            // Unhooking stops tournament lists pushed while another view is shown from changing
            // this selection.
            Commands.PushData = null;
        }


        #endregion
    }
}
