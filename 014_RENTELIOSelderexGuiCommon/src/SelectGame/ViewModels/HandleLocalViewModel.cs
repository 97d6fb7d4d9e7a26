/*
 * Lets the user browse the game files cached locally for a season, and delete, import or export
 * them. The constructor resolves the file handler and game service from the container and runs
 * init, which loads the seasons and picks the current one. Only then does init subscribe to its
 * own PropertyChanged, so later changes to season, date or home-team selection each rerun
 * searchGames. searchGames asks the service for cached games, flattens them and stores the sorted
 * list in LocalFiles. Each command runs its work through Call, whose second delegate receives the
 * first's result, and the list is refreshed after a delete or an accepted import.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using Prism.Commands;
using Prism.Regions;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.Common.SelectGame.Views;
using RENTELIO.Selderex.Gui.Infrastructure;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Types.Base;
using RENTELIO.Selderex.Types.Utility;
using RENTELIO.Base.Enums;
using Unity;
using RENTELIO.Types;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;


namespace RENTELIO.Selderex.Gui.Common.SelectGame.ViewModels
{
    public class HandleLocalViewModel : ViewModelBase
    {
        /// <summary>
        /// Kept so IGuiSetup and the compare dialog's view model can be resolved after
        /// construction.
        /// </summary>
        private IUnityContainer _Container;
        private IClientConfiguration _ClientConfig;
        private ILocalGameFileHandler _LocalGameFileHandler;
        private ISelectGameService _SelectGameService;

        private IdName _SelectedSeason;
        private IList<IdName> _Seasons;
        DateTime? _SelectedDate;
        private IList<GameLookup> _LocalFiles;
        GameLookup _SelectedLocalFile;
        bool _HomeTeamSelected;

        #region Command
        public DelegateCommand DeleteCommand { get; private set; }
        public DelegateCommand ImportCommand { get; private set; }
        public DelegateCommand ExportCommand { get; private set; }
        public DelegateCommand<Window> CloseCommand { get; private set; }

        #endregion


        public HandleLocalViewModel(IUnityContainer container, IClientConfiguration cc)
        {
            _Container = container;
            _ClientConfig = cc;
            _LocalGameFileHandler = container.Resolve<ILocalGameFileHandler>();
            _SelectGameService = container.Resolve<ISelectGameService>();
            
            init();

            DeleteCommand = new DelegateCommand(deleteFile);
            ImportCommand = new DelegateCommand(importFile);
            ExportCommand = new DelegateCommand(exportFile);
            CloseCommand = new DelegateCommand<Window>(close);
        }
        /// <summary>
        /// Resolved from the container on every read rather than cached.
        /// </summary>
        public string Title { get { return _Container.Resolve<IGuiSetup>().ApplicationName; } }
        public BitmapFrame Icon { get { return _Container.Resolve<IGuiSetup>().ApplicationIcon; } }

        #region Translations
        /// <summary>
        /// Each label calls Translator.Translate on every read; nothing is cached here.
        /// </summary>
        public string Date_Header { get { return Translator.Translate("Date"); } }
        public string Date_WM { get { return Translator.Translate("Select Date..."); } }
        public string Season_Label { get { return Translator.Translate("Season"); } }
        public string HomeTeam_Label { get { return Translator.Translate("Home"); } }
        public string GuestTeam_Label { get { return Translator.Translate("Guest"); } }
        public string DeleteFile_ToolTip { get { return Translator.Translate("Delete a game file..."); } }
        public string ImportFile_ToolTip { get { return Translator.Translate("Import a game file..."); } }
        public string ExportFile_ToolTip { get { return Translator.Translate("Export game file..."); } }
        public string GameDate_Label { get { return Translator.Translate("Date"); } }
        public string GameTime_Label { get { return Translator.Translate("Time"); } }
        public string GameNumber_Label { get { return Translator.Translate("Game Number"); } }
        public string Teams_Label { get { return Translator.Translate("Teams"); } }
        public string Close_Label { get { return Translator.Translate("Close"); } }
        #endregion

        #region init
        private void init()
        {
            Call(
                ()=>
                {
                    // These assignments run before PropertyChanged is subscribed, so the setters
                    // notify bindings but start no search.
                    Seasons = _SelectGameService.GetValidSeasons();
                    // Single requires exactly one season whose Id equals CurrentSeasonId; it
                    // throws if there are none or several.
                    SelectedSeason = Seasons.Single(x => x.Id == _SelectGameService.CurrentSeasonId);
                    HomeTeamSelected = true;
                    return true;
                },
                (tl)=>
                {
                    // Subscribing only now makes the searchGames call below the single initial
                    // search.
                    PropertyChanged += Me_PropertyChanged;
                    searchGames();
                });
        }

        private void searchGames()
        {
            // SelectedSeason.Id must have a value, and SelectedTeam passes null for clients that
            // aren't team specific.
            Call(
                () => _SelectGameService.GetAllCachedGames(SelectedSeason.Id.Value, SelectedTeam),
                (tl)=>
                {
                    // Re-sorts ascending by date, then by time. Enumerable.OrderBy is stable, so
                    // when no date is selected, games with equal date and time keep the
                    // game-number order set in expandGames.
                    LocalFiles = expandGames(tl).OrderBy(x => x.GameDate).ThenBy(x => x.GameTime).ToList();
                });
        }

        /// <summary>
        /// Flattens every district's tournaments' games into one list, in input order.
        /// </summary>
        private List<GameLookup> expandGames(IList<DistrictLookup> tlist)
        {
            List<GameLookup> gl=new List<GameLookup>();
            tlist.ToList().ForEach(x =>
            {
                x.Tournaments.ToList().ForEach(y =>
                {
                    y.Games.ToList().ForEach(g =>
                    {
                        gl.Add(g);
                    });
                });
            });

            // Filtering uses exact DateTime equality, so a time part on either value prevents a
            // match.
            if (SelectedDate != null)
            {
                return gl.Where(x => x.GameDate == SelectedDate.Value).ToList();
            }
            else
            {
                // Without a date, newest comes first and game number breaks ties; searchGames then
                // reverses the date and time order.
                return gl.OrderByDescending(x => x.GameDate)
                    .ThenByDescending(x => x.GameTime)
                    .ThenBy(x => x.GameNumber).ToList();
            }
        }

        /// <summary>
        /// Only the three filter properties rerun the search. LocalFiles, which searchGames itself
        /// sets, is not among them, so a search never triggers another.
        /// </summary>
        protected override void Me_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => SelectedSeason))
            {
                searchGames();
            }
            else if (e.PropertyName == PropertySupport.ExtractPropertyName(() => SelectedDate))
            {
                searchGames();
            }
            else if (e.PropertyName == PropertySupport.ExtractPropertyName(() => HomeTeamSelected))
            {
                searchGames();
            }
        }

        #endregion

        #region Button commands
        public bool DeleteEnabled
        {
            get { return false; }
        }


        private void deleteFile()
        {
            // With nothing selected there is no game to identify, so no delete happens.
            if (SelectedLocalFile == null) { return; }

            Call(
                () =>
                {
                    var game = new GameIdentification(SelectedLocalFile.Id, SelectedLocalFile.SeasonId, SelectedLocalFile.GameNumber);
                    _LocalGameFileHandler.Delete(game, null);
                    return true;
                },
                (x) =>
                {
                    // Reloads LocalFiles so the deleted entry leaves the list.
                    searchGames();
                    MessageBoxService.ShowInformation($"Successfully deleted game {SelectedLocalFile.GameNumber}");
                });
        }

        public void importFile()
        {
            var filter = string.Empty;

            var ext = _LocalGameFileHandler.GameFileExtension;
            // Returns without validating when no path comes back.
            var importPath = MessageBoxService.OpenFile(filter, ext);
            if (importPath.IsNullOrEmpty()) { return; }

            Call(
                () => _LocalGameFileHandler.ValidateImport(importPath)
                , (result) =>
                {
                    // A fresh view model is resolved for each import and given the validation
                    // result in ImportLocal mode.
                    var x = _Container.Resolve<CompareGameFilesVM>();
                    x.SetResult(result, CompareMode.ImportLocal);
                    var fr = new CompareGameFilesView(x);
                    // ShowDialog blocks until the compare window closes, so SelectedFileVersion is
                    // read only after the user has chosen.
                    fr.ShowDialog();

                    // With no choice made, or any choice other than New, the local files stay
                    // untouched.
                    if (x.SelectedFileVersion.HasValue)
                    {
                        // user selected to use the new version -- so save it
                        if (x.SelectedFileVersion.Value==FileVersion.New)
                        {
                            // Import runs only after validation and the user's choice, and its
                            // result supplies the game number for the message.
                            Call(
                                 () => _LocalGameFileHandler.Import(importPath),
                                     (gameinfo) =>
                                     {
                                         searchGames();
                                         MessageBoxService.ShowInformation($"Successfully imported game {gameinfo.GameNumber}");
                                     });
                        }
                    }
                }
            );
        }


        private void exportFile()
        {
            if (SelectedLocalFile == null) { return; }
            var game = new GameIdentification(SelectedLocalFile.Id, SelectedLocalFile.SeasonId, SelectedLocalFile.GameNumber);
            // The handler builds the suggested file name from the game, a true flag and the
            // selected side.
            var filename = _LocalGameFileHandler.GetFileName(game, true, SelectedTeam);
            var ext = _LocalGameFileHandler.GameFileExtension;

            var exportPath = MessageBoxService.SaveFile(filename, ext);
            // No path returned means no export is attempted.
            if (exportPath.IsNullOrEmpty()) { return; }

            Call(
                ()=>
                {
                    _LocalGameFileHandler.Export(game, exportPath, SelectedTeam);
                    return true;
                },
                (x)=>
                {
                    MessageBoxService.ShowInformation($"Successfully exported game {SelectedLocalFile.GameNumber}");
                });


        }

        /// <summary>
        /// DialogResult may only be set on a window opened with ShowDialog; WPF throws
        /// InvalidOperationException otherwise.
        /// </summary>
        private void close(Window currentWindow)
        {
            currentWindow.DialogResult = false;
            currentWindow.Close();
        }

        #endregion

        #region Properties
        public IdName SelectedSeason
        {
            get { return _SelectedSeason; }
            set
            {
                // The equality guard keeps a repeated assignment from raising a change, and so
                // from rerunning the search.
                if (_SelectedSeason == value)
                    return;

                _SelectedSeason = value;
                RaisePropertyChanged(() => SelectedSeason);
            }
        }

        /// <summary>
        /// Unlike the other setters this one has no equality guard, so every assignment raises a
        /// change.
        /// </summary>
        public IList<IdName> Seasons
        {
            get { return _Seasons; }
            set
            {
                _Seasons = value;
                RaisePropertyChanged(() => Seasons);
            }
        }

        public DateTime? SelectedDate
        {
            get { return _SelectedDate; }
            set
            {
                if (_SelectedDate == value)
                    return;

                _SelectedDate = value;
                RaisePropertyChanged(() => SelectedDate);
            }
        }

        public IList<GameLookup> LocalFiles
        {
            get { return _LocalFiles; }
            set
            {
                // Compared by reference; searchGames builds a new list each time, so every search
                // raises a change.
                if (_LocalFiles == value)
                    return;

                _LocalFiles = value;
                RaisePropertyChanged(() => LocalFiles);
            }
        }

        public GameLookup SelectedLocalFile
        {
            get { return _SelectedLocalFile; }
            set
            {
                if (_SelectedLocalFile == value)
                    return;

                _SelectedLocalFile = value;
                RaisePropertyChanged(() => SelectedLocalFile);
            }
        }

        public bool TeamSpecificClient { get { return _ClientConfig.TeamSpecific; } }

        /// <summary>
        /// Null for clients that aren't team specific; otherwise HomeTeamSelected maps true to Home
        /// and false to Guest.
        /// </summary>
        public GameEnums.HomeGuest? SelectedTeam
        { 
            get
            {
                if (TeamSpecificClient)
                    return HomeTeamSelected ? GameEnums.HomeGuest.Home : GameEnums.HomeGuest.Guest;
                else
                    return null;
            } 
        }

        /// <summary>
        /// Set to true during init, so team-specific clients start on the home side.
        /// </summary>
        public bool HomeTeamSelected 
        {
            get { return _HomeTeamSelected; }
            set
            {
                if (_HomeTeamSelected == value)
                    return;

                _HomeTeamSelected = value;
                RaisePropertyChanged(() => HomeTeamSelected);
            }
        }


        #endregion
    }
}
