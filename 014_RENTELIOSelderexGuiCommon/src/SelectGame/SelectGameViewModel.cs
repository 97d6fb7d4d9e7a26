/*
 * Drives the screen where a user picks a season, date, venue or game number, browses matching
 * games in a district, tournament and game tree, and opens one for reporting or for chat.
 * Navigating to the view runs PerformInit, which loads seasons and the last reported game with
 * change handling detached, then sets today's date and attaches Me_PropertyChanged. From then on,
 * edits to date, season, venue or game number go through that handler into performSearch.
 * performSearch asks ISelectGameService for lookups, turns them into DTOs for the tree, and
 * preselects a game. Opening a game goes through SelectGame, and its error path handles file
 * mismatches and repeated unauthorised attempts.
 */
#region Using Directives
using Prism.Commands;
using Prism.Regions;
using System.Collections.Generic;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using Unity;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Selderex.Types.Utility;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using System.Linq;
using System;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using Unity.Resolution;
using Prism.Ioc;
using Prism.Events;
using RENTELIO.Selderex.Client.Common.CommonTypes.Support;
using RENTELIO.Selderex.Client.Common.Contracts.Support;
using RENTELIO.Selderex.Types.Base;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Gui.Common.SelectGame.Views;
using RENTELIO.Selderex.Gui.Common.SelectGame.ViewModels;
using RENTELIO.Selderex.Client.Infrastructure.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Logging;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Common.Chat.Views;
using RENTELIO.Selderex.Gui.Common.Chat.ViewModels;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Types.Enums;
#endregion Using Directives

namespace RENTELIO.Selderex.Gui.Common.SelectGame
{
	public class SelectGameViewModel : ViewModelBase, INavigationAware
	{
		#region Fields
		/// <summary>
		/// Threshold for expanding tree nodes: if the search returns 13 games or fewer, every node
		/// starts expanded; with 14 or more, all start collapsed.
		/// </summary>
		private const int maxExpandedCnt = 13;
		private bool _IsTestMode;
		private IUnityContainer container;
		private IClientConfiguration _ClientConfig;
		private IGuiSetup _GuiSetup;
		private ISelectGameService _SelectGameService;
		private IRegionManager _RegionManager;
		private ISupportService _SupportService;
		/// <summary>
		/// Id returned by the service during loadSeasons; selectLastReportedOrNone uses it to
		/// preselect that game after each search.
		/// </summary>
		private int _LastReportedGameId;
		private DateTime? _SelectedDate;
		private IdName _SelectedVenue;
		private IList<IdName> _Venues;
		private string _GameNumber;
		private bool _IsGameNumberEntered;
		private IdName _SelectedSeason;
		private IList<IdName> _Seasons;
		#endregion Fields

		/// <summary>
		/// Upper bound for the date picker, computed on each read so it follows the current day.
		/// </summary>
		public DateTime MaxSelectableDate => DateTime.Today;

		public SelectGameViewModel(
			IUnityContainer container,
			IRegionManager rm,
			IStartupArgumentsProvider sas,
			IGuiSetup gs,
			IClientConfiguration cc,
			ISelectGameService sgs,
			ISupportService supportService
		)
		{
			this.container = container;
			this._GuiSetup = gs;
			_ClientConfig = cc;
			_SelectGameService = sgs;
			_SupportService = supportService;
			_RegionManager = rm;
			_IsTestMode = sas.IsTestMode;
			ShowLocalCommand = new DelegateCommand(showLocal);
			SelectGameCommand = new DelegateCommand(SelectGame);
			SearchCommand = new DelegateCommand(() => performSearch());
			ToggleHelpCommand = new DelegateCommand(ToggleHelp);
			OpenChatCommand = new DelegateCommand(performOpenChatCommand);
			HandleLocalFilesCommand = new DelegateCommand(handleLocal);
		}

		public DelegateCommand ToggleHelpCommand { get; private set; }
		public DelegateCommand SearchCommand { get; private set; }
		public DelegateCommand ShowLocalCommand { get; private set; }
		public DelegateCommand HandleLocalFilesCommand { get; private set; }
		public DelegateCommand OpenChatCommand { get; private set; }
		public DelegateCommand SelectGameCommand { get; private set; }

		#region Strings
		/// <summary>
		/// Translated UI texts; the team labels further down switch to the selected game's short
		/// team names, and Me_PropertyChanged raises them again when the selection changes.
		/// </summary>
		public string HeaderText => Translator.Translate("Welcome to {0}", _GuiSetup.ApplicationName);

		public string Header2 => Translator.Translate("TeamSport Management - On Venue Results {0}", _GuiSetup.ApplicationName);

		public string Date_Header => Translator.Translate("Date");

		public string Date_WM => Translator.Translate("Select Date...");

		public string Venue_Header => Translator.Translate("Venue");

		public string Venue_WM => Translator.Translate("Venue");

		public string GameNumber_Header => Translator.Translate("Game Number");

		public string GameNumber_WM => Translator.Translate("Game Number");

		public string Season_Header => Translator.Translate("Season");

		public string Tournaments_Header => Translator.Translate("Tournaments");

		public string ShowLocal_Header => Translator.Translate("Show Local");

		public string ShowLocal_ToolTip => Translator.Translate("Show all game files on local computer");

		public string HandleLocalFiles_Label => Translator.Translate("Local Files...");

		public string HandleLocalFiles_ToolTip => Translator.Translate("Import, export and control local game files on computer");

		public string HomeTeam_Label => SelectedGame == null ? Translator.Translate("Home") : SelectedGame.HomeTeamName;

		public string NoneTeam_Label => Translator.Translate("None");

		public string GuestTeam_Label => SelectedGame == null ? Translator.Translate("Guest") : SelectedGame.GuestTeamName;

		public string OpenChat_Label => Translator.Translate("Open Chat");

		public string HelpTextHeader => Translator.Translate("Help");

		public string OpenAsNew_Label => Translator.Translate("Open as a new game");

		public string LabelOpenGameButton => Translator.Translate("Open Game »");

		public string LabelSearchButton => Translator.Translate("Search");

		/// <summary>
		/// One support address per line, taken from the mail of each district support user the
		/// support service returns; read on every access.
		/// </summary>
		public string SupportUsersString => string.Join("\n", _SupportService.GetDistrictSupportUsers().Select(x => x.Mail));

		public string Label_SupportGames => Translator.Translate("Hittar du inte en turnering eller matcher, kontakta din support:");
		#endregion Strings

		public void ToggleHelp()
		{
			HelpTextVisible = !HelpTextVisible;
		}

		#region Properties

		public string HelpText
		{
			get
			{
				var result = "Click on the game you wish to report and then on the button labeled 'Open Game' to begin." +
						"\n\nBy default all todays game are shown. To change this, type another date in the date box." +
						"\nYou can then filter the games by typing a venue name or choosing one from the list." +
						"\n\nIt is also possible to directly enter a game number in the box labeled 'Game number' and clicking 'Search'." +
						"\nPlease note that entering a game number will disable the input boxes for date and venue." +
						"\nTo enable them again simply delete the game number.";

				// The section about showing and importing local files is added only for local
				// logins, since those actions belong to that mode.
				if (LoginIsLocal)
				{
					result = string.Format("{0}\n\nClick the button 'Show Local' to show all local game files on this computer." +
				"\n\nTo import a game file from disk click the 'Import File...' button", result);
				}
				return result;
			}
		}

		private bool helptextvisible;
		public bool HelpTextVisible
		{
			get
			{
				return helptextvisible;
			}
			set
			{
				if (helptextvisible == value) return;

				helptextvisible = value;
				RaisePropertyChanged(() => HelpTextVisible);
			}
		}

		/// <summary>
		/// Shows the test-mode logo when startup arguments flagged test mode.
		/// </summary>
		public BitmapFrame Logo => _IsTestMode ? _GuiSetup.TestModeLogo : _GuiSetup.Logo;
		protected override bool HandleExceptionWithMessageBox => true;

		#endregion Properties
		/// <summary>
		/// Detaching the handler first means repeated navigation never subscribes it twice, and
		/// seasons load without the season setter starting a search. onSeasonsLoaded subscribes it
		/// again once the defaults are set.
		/// </summary>
		public void PerformInit()
		{
			PropertyChanged -= Me_PropertyChanged;
			Call(
				loadSeasons,
				onSeasonsLoaded
			);
		}

		#region Selections
		/// <summary>
		/// With exactly one district whose first tournament holds exactly one game, that game is
		/// selected directly. Otherwise the code looks for the game matching _LastReportedGameId;
		/// SingleOrDefault expects at most one district and one tournament to contain that id. If
		/// no match is found, the selection stays null, as performSearch already cleared it.
		/// </summary>
		void selectLastReportedOrNone()
		{
			if (Districts.Count == 1 && Districts.First().Tournaments.First().Games.Count == 1)
			{
				SelectedTreeItem = Districts.First().Tournaments.First().Games.First();
				return;
			}
			var foundDistrict = Districts.SingleOrDefault(x =>
					x.Tournaments.Any(t =>
					t.Games.Any(g =>
					g.Id == _LastReportedGameId)));

			if (foundDistrict != null)
			{
				var tournament = foundDistrict.Tournaments.SingleOrDefault(t =>
				t.Games.Any(g =>
					g.Id == _LastReportedGameId));

				SelectedTreeItem = tournament != null ? tournament.Games.SingleOrDefault(z => z.Id == _LastReportedGameId) : null;
			}
		}
		#endregion	Selections

		#region Performers
		/// <summary>
		/// Does nothing until a season is chosen, because the criteria need its id. A game number
		/// takes priority over date and venue, which are then ignored. A non-numeric entry such as
		/// "12a" raises a MessageException inside Call instead of searching. updateVenues is passed
		/// as true when the date or season changed, so the venue list is refreshed from the service
		/// after the results arrive.
		/// </summary>
		private void performSearch(bool updateVenues = false)
		{
			if (SelectedSeason == null)
			{
				return;
			}
			// Clears the old selection before the new tree replaces it, so that no game from the
			// previous result stays selected.
			SelectedTreeItem = null;
			Call(() =>
			{
				var criteria = new SearchCriteria();
				criteria.SeasonId = SelectedSeason.Id.Value;
				if (GameNumber.HasValue())
				{
					int i;
					if (!int.TryParse(GameNumber, out i))
					{
						throw new MessageException("Invalid Game Number");
					}
					criteria.GameNumber = i;
				}
				else
				{
					criteria.Date = SelectedDate;
					if (SelectedVenue != null)
						criteria.VenueId = SelectedVenue.Id;
				}

				// Team-specific clients filter by the home or guest side. Local logins must pick a
				// side; remote logins may pass null.
				if (_ClientConfig.TeamSpecific)
				{
					var selected = getSelectedTeamEnum();
					if (LoginIsLocal && !selected.HasValue)
						throw new MessageException("Please select home or guest team");

					return _SelectGameService.GetGames(criteria, selected);
				}
				return _SelectGameService.GetGames(criteria, null);
			}, tl =>
			{
				if (updateVenues)
				{
					Venues = _SelectGameService.GetValidVenues();
				}
				createDTOList(tl);
				selectLastReportedOrNone();
			});
		}



		/// <summary>
		/// Opens the local-files dialog modally, with its view model resolved from the container.
		/// </summary>
		private void handleLocal()
		{
			var lvm = container.Resolve<HandleLocalViewModel>();
			var lv = new HandleLocalView(lvm);
			lv.ShowDialog();
		}

		/// <summary>
		/// Lists the cached games for the selected season, clears date and venue, and keeps the
		/// same home or guest rule as performSearch. After the tree is built, the venue list is
		/// refreshed and the last reported game is preselected.
		/// </summary>
		private void showLocal()
		{
			Call(() =>
			{
				SelectedVenue = null;
				SelectedDate = null;
				if (_ClientConfig.TeamSpecific)
				{
					var p = getSelectedTeamEnum();
					if (LoginIsLocal && !p.HasValue)
						throw new MessageException("Please select home or guest team");

					return _SelectGameService.GetAllCachedGames(SelectedSeason.Id.Value, p);
				}
				return _SelectGameService.GetAllCachedGames(SelectedSeason.Id.Value, null);
			},
				games => { createDTOList(games); Venues = _SelectGameService.GetValidVenues(); selectLastReportedOrNone(); }

			);
		}
		#endregion Performers

		#region Properties Changed
		/// <summary>
		/// Clearing the game number goes back to searching by date and venue and re-enables those
		/// inputs. Typing a number only disables them; that search runs when the user presses
		/// Search.
		/// </summary>
		private void gameNumber_PropertyChanged()
		{
			if (string.IsNullOrEmpty(GameNumber) || GameNumber.Count() == 0)
			{
				performSearch();
				IsGameNumberEntered = false;
			}
			else
				IsGameNumberEntered = true;
		}

		/// <summary>
		/// Repeats the future-date permission check that validateDateInput already made in the
		/// setter, then searches with a venue refresh. Errors are shown through HandleException,
		/// since no Call wraps this path.
		/// </summary>
		private void selectedDate_PropertyChanged()
		{

			try
			{
				if (SelectedDate.HasValue)
				{
					if (SelectedDate.Value.Date > DateTime.Today.Date && !container.Resolve<ILoginContext>().User.HasOldSeasonAccess)
						throw new MessageException("You do not have permission to open future games");
				}
				performSearch(true);
			}
			catch (Exception e)
			{
				HandleException(e);
			}

		}

		private void selectedSeason_PropertyChanged()
		{
			performSearch(true);
		}
		#endregion Properties Changed

		/// <summary>
		/// Each change is dispatched to a handler by property name. A venue change searches without
		/// refreshing venues, so the list the user just picked from stays in place. A selection
		/// change re-raises the team labels that depend on SelectedGame.
		/// </summary>
		protected override void Me_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == PropertySupport.ExtractPropertyName(() => SelectedDate))
			{
				selectedDate_PropertyChanged();
				return;
			}
			if (e.PropertyName == PropertySupport.ExtractPropertyName(() => SelectedSeason))
			{
				selectedSeason_PropertyChanged();
				return;
			}
			if (e.PropertyName == PropertySupport.ExtractPropertyName(() => SelectedVenue))
			{
				performSearch();
				return;
			}
			if (e.PropertyName == PropertySupport.ExtractPropertyName(() => GameNumber))
			{
				gameNumber_PropertyChanged();
				return;
			}
			if (e.PropertyName == PropertySupport.ExtractPropertyName(() => SelectedTreeItem))
			{
				RaisePropertyChanged(() => HomeTeam_Label);
				RaisePropertyChanged(() => GuestTeam_Label);
				return;
			}
		}

		public bool UserHasOldSeasonAccess
		{
			get
			{
				return container.Resolve<ILoginContext>().User.HasOldSeasonAccess;
			}
		}

		/// <summary>
		/// Always true, so bindings to it always report the node as expanded.
		/// </summary>
		public bool IsExpanded => true;

		#region Properties Tree

		private IList<DistrictDTO> districts;
		public IList<DistrictDTO> Districts
		{
			get
			{
				return districts;
			}
			set
			{
				if (districts == value)
					return;
				districts = value;
				RaisePropertyChanged(() => Districts);
			}
		}
		#endregion Properties Tree

		#region CreateDTO
		/// <summary>
		/// Builds one tournament node and copies each game into a GameDTO that carries the
		/// tournament id and the short team names. Every node gets the same expanded flag that
		/// createDTOList computed.
		/// </summary>
		private TournamentDTO createDTO(TournamentLookup tl, bool expanded)
		{
			var T = new TournamentDTO();
			T.Id = tl.Id;
			T.Name = tl.Name;
			T.IsExpanded = expanded;

			foreach (var game in tl.Games.OrderBy(x => x.GameDate).OrderBy(x => x.GameTime).ThenBy(x => x.GameNumber))
			{
				T.Games.Add(new GameDTO
				{
					Id = game.Id,
					DisplayName = game.DisplayName,
					GameDate = game.GameDate,
					IsExpanded = expanded,
					IsTest = game.IsTest,
					TournamentId = tl.Id,
					GameNumber = game.GameNumber,
					SeasonId = game.SeasonId,
					HomeTeamName = game.HomeTeamNameShort,
					GuestTeamName = game.GuestTeamNameShort
				});
			}

			return T;
		}

		/// <summary>
		/// Builds a district node with its tournaments sorted by name, each converted by the
		/// tournament overload.
		/// </summary>
		private DistrictDTO createDTO(DistrictLookup dl, bool expanded)
		{
			var D = new DistrictDTO();
			D.Id = dl.Id;
			D.Name = dl.Name;
			D.IsExpanded = expanded;

			foreach (var t in dl.Tournaments.OrderBy(x => x.Name))
			{
				D.Tournaments.Add(createDTO(t, expanded));
			}

			return D;
		}

		/// <summary>
		/// Counts all games first to decide the shared expanded flag, then builds the districts
		/// sorted by name. Example: two districts with 8 and 6 games give 14, which is over 13, so
		/// all nodes are collapsed.
		/// </summary>
		private void createDTOList(IList<DistrictLookup> districts)
		{
			var expanded = countGames(districts) <= maxExpandedCnt;

			var result = new List<DistrictDTO>();
			foreach (var district in districts)
			{
				var dto = createDTO(district, expanded: expanded);
				result.Add(dto);
			}
			Districts = result.OrderBy(x => x.Name).ToList();
		}



		/// <summary>
		/// Sums the games across every tournament of every district; an empty list gives 0, and
		/// then nodes are expanded.
		/// </summary>
		private int countGames(IList<DistrictLookup> list)
		{
			var result = 0;
			foreach (var district in list)
			{
				foreach (var tournament in district.Tournaments)
				{
					result += tournament.Games.Count();
				}
			}
			return result;
		}

		#endregion

		#region TreeView
		public object SelectedTreeItem
		{
			get
			{
				return selectedTreeItem;
			}
			// IsTestGameSelected and TreeItemIsGame depend on the selection, so they are raised
			// together with it; the property is typed as object because tournament and district
			// nodes can be selected too.
			set
			{
				if (selectedTreeItem == value)
					return;

				selectedTreeItem = value;
				RaisePropertyChanged(() => IsTestGameSelected);
				RaisePropertyChanged(() => TreeItemIsGame);
				RaisePropertyChanged(() => SelectedTreeItem);
			}
		}

		/// <summary>
		/// Null whenever the selected node is a tournament or district instead of a game.
		/// </summary>
		public GameDTO SelectedGame
		{
			get
			{
				return selectedTreeItem as GameDTO;
			}
		}
		private object selectedTreeItem;

		public bool TreeItemIsGame
		{
			get
			{
				return selectedTreeItem is GameDTO;
			}
		}
		#endregion TreeView

		#region Dates
		/// <summary>
		/// A future date is allowed only for users with old-season access. For anyone else the
		/// message is shown and today's date is stored instead: choosing tomorrow leaves today
		/// selected.
		/// </summary>
		private DateTime? validateDateInput(DateTime? input)
		{
			try
			{
				if (input.HasValue)
				{
					if (input.Value.Date > DateTime.Today.Date && !container.Resolve<ILoginContext>().User.HasOldSeasonAccess)
						throw new MessageException("You do not have permission to open future games.");
				}
				return input;
			}
			catch (Exception e)
			{
				HandleException(e);
				return DateTime.Today;
			}
		}

		public DateTime? SelectedDate
		{
			get { return _SelectedDate; }
			set
			{
				// The comparison uses the raw input, so the validated value, which may differ from
				// it, is what gets stored and announced.
				if (_SelectedDate == value)
					return;

				_SelectedDate = validateDateInput(value);
				RaisePropertyChanged(() => SelectedDate);
			}
		}
		#endregion Dates

		#region venue
		public IdName SelectedVenue
		{
			get { return _SelectedVenue; }
			set
			{
				if (_SelectedVenue == value)
					return;

				_SelectedVenue = value;
				RaisePropertyChanged(() => SelectedVenue);
			}
		}

		public IList<IdName> Venues
		{
			get { return _Venues; }
			set
			{
				if (_Venues == value)
					return;

				_Venues = value;
				RaisePropertyChanged(() => Venues);
			}
		}
		#endregion Venue

		#region GameNumber
		public string GameNumber
		{
			get { return _GameNumber; }
			set
			{
				if (_GameNumber == value)
					return;

				_GameNumber = value;
				RaisePropertyChanged(() => GameNumber);
			}
		}

		public bool IsGameNumberEntered
		{
			get { return _IsGameNumberEntered; }
			set
			{
				if (_IsGameNumberEntered == value)
					return;

				_IsGameNumberEntered = value;
				RaisePropertyChanged(() => IsGameNumberEntered);
			}
		}
		#endregion GameNumber

		#region Season
		public IdName SelectedSeason
		{
			get { return _SelectedSeason; }
			set
			{
				// Null is ignored, so the season can never be cleared after one is chosen;
				// performSearch and showLocal read SelectedSeason.Id.Value.
				if (_SelectedSeason == value || value == null)
					return;

				_SelectedSeason = value;
				RaisePropertyChanged(() => SelectedSeason);
			}
		}

		public IList<IdName> Seasons
		{
			get { return _Seasons; }
			// Raises the change on every assignment, even when the same list is assigned again.
			set
			{
				_Seasons = value;
				RaisePropertyChanged(() => Seasons);
			}
		}
		#endregion Season
		#region Button Open Game

		/// <summary>
		/// The permission check uses the game's own date. Each refusal increments failedAttempts
		/// before throwing, and openException counts these attempts. Team-specific clients must
		/// choose a side; with HomeSelected false, Guest is sent. The latest file version is
		/// requested first, and a mismatch is handled in openException.
		/// </summary>
		public void SelectGame()
		{
			Call(() =>
			{
				var gid = SelectedTreeItem as GameDTO;
				if (gid == null)
					throw new MessageException("You must select a game");

				if (gid.GameDate.Date > DateTime.Today.Date && !container.Resolve<ILoginContext>().User.HasOldSeasonAccess)
				{
					failedAttempts++;
					throw new MessageException("You do not have permission to open future games.");
				}

				if (_ClientConfig.TeamSpecific)
				{
					if (NoneSelected)
						throw new MessageException("You must select team");

					_SelectGameService.OpenGame(new GameIdentification(gid.Id, gid.SeasonId, gid.GameNumber), OpenAsNew, FileVersion.Last, HomeSelected ? (GameEnums.HomeGuest?)GameEnums.HomeGuest.Home : GameEnums.HomeGuest.Guest);
					return true;
				}
				_SelectGameService.OpenGame(new GameIdentification(gid.Id, gid.SeasonId, gid.GameNumber), OpenAsNew, FileVersion.Last, null);
				return true;
			}, opensuccessful, openException);
		}

		/// <summary>
		/// Counts only refused opens of future games; the dialog and shutdown in openException
		/// happen when it reaches exactly 3.
		/// </summary>
		private int failedAttempts = 0;
		/// <summary>
		/// On a file mismatch, the server and local versions are compared in a modal dialog.
		/// Closing it without a choice leaves the game unopened; otherwise the same game is opened
		/// again with the chosen version. The game is captured before the dialog so the reopen uses
		/// the node that was selected when the error occurred.
		/// </summary>
		private void openException(Exception ex)
		{
			if (ex is GameFileMismatchException)
			{
				var sgd = SelectedTreeItem as GameDTO;
				var gex = ex as GameFileMismatchException;

				var vm = container.Resolve<CompareGameFilesVM>();
				vm.SetResult(gex.ValidationResult, CompareMode.ServerLocal);

				var dlg = new CompareGameFilesView(vm);
				dlg.ShowDialog();
				if (!(vm.SelectedFileVersion.HasValue))
					return;

				var openFile = vm.SelectedFileVersion.Value;

				Call(() =>
				{
					if (TeamSpecificClient)
					{
						if (NoneSelected)
							throw new MessageException("You must select team");

						_SelectGameService.OpenGame(new GameIdentification(sgd.Id, sgd.SeasonId, sgd.GameNumber), OpenAsNew, openFile, HomeSelected ? (GameEnums.HomeGuest?)GameEnums.HomeGuest.Home : GameEnums.HomeGuest.Guest);
						return true;
					}
					_SelectGameService.OpenGame(new GameIdentification(sgd.Id, sgd.SeasonId, sgd.GameNumber), OpenAsNew, openFile, null);
					return true;
				}, opensuccessful);
				return;
			}
			// On the third refused attempt, the user is told and the application is forced to shut
			// down. Example: the first and second refusals only show the normal message; the third
			// closes the application.
			if (failedAttempts == 3)
			{
				var result = new ExecutionResult();
				result.AddError(Translator.Translate(
								"You have made {0} attempts to open a game unauthorized",
								failedAttempts));
				result.AddError(Translator.Translate(
								"Attempts has been logged and the application will now close"));
				MessageBoxService.ShowResult(result);
				container.Resolve<IShutdownService>().ForceShutdown();
				return;
			}

			HandleException(ex);
		}

		/// <summary>
		/// Remote logins also get the chat panel in the right region, with SaveChatSize passed as a
		/// navigation parameter in the URI. Then the global events view and the first game view are
		/// loaded. When that navigation reports success, stored exceptions are uploaded through the
		/// log service.
		/// </summary>
		private void opensuccessful(bool result)
		{
			if (container.Resolve<ILoginContext>().Type == ConnectionEnums.ConnectionType.Remote)
			{
				var parms = new NavigationParameters();
				parms.Add("SaveChatSize", true.ToString());
				var uri = new Uri($"ChatView{parms}", UriKind.Relative);
				_RegionManager.RequestNavigate("ShellRightRegion", uri);
			}

			_RegionManager.RequestNavigate("ShellBottomRegion", "GlobalEventsView");

			_RegionManager.RequestNavigate("ShellMainRegion", "FirstViewAfterSelectGame", res =>
			{
				if (res.Result.HasValue)
				{
					if (res.Result.Value) container.Resolve<ILogService>().UploadExceptions();
				}
			});
		}
		#endregion

		/// <summary>
		/// The game and the info client are captured outside Call so that both the success and
		/// error callbacks can use them. The chat window title is built as home-guest (number), for
		/// example "A-B (12)". After the modal window closes, or if opening fails, the chat main
		/// region is cleared and removed, the client is closed, and messages are wiped, so the next
		/// chat starts empty.
		/// </summary>
		private void performOpenChatCommand()
		{
			IInfoClient ic = null;
			var gid = SelectedTreeItem as GameDTO;

			Call(() =>
			{
				if (gid == null)
					throw new MessageException("You must select a game");

				ic = container.Resolve<IInfoClient>();
				var name = container.Resolve<ILoginContext>().User.DisplayName;

				ic.OpenWithName(gid.Id, name);
				return container.Resolve<ChatWindowVM>();
			},
			(vm) =>
			{
				vm.SetTitle(string.Format("{0}-{1} ({2})", gid.HomeTeamName, gid.GuestTeamName, gid.GameNumber.ToString()));
				var chat = new ChatWindow(vm);
				RegionManager.SetRegionManager(chat, _RegionManager);
				chat.ShowDialog();

				_RegionManager.RequestNavigate(ChatRegionNames.MainContent, "EmptyView", (res =>
				{
					_RegionManager.Regions.Remove(ChatRegionNames.MainContent);
				}));
				if (ic != null) ic.Close();

				container.Resolve<IChatService>().ClearMessages();
			},
			(ex) =>
			{
				_RegionManager.RequestNavigate(ChatRegionNames.MainContent, "EmptyView", (res =>
				{
					_RegionManager.Regions.Remove(ChatRegionNames.MainContent);
				}));
				if (ic != null) ic.Close();
				container.Resolve<IChatService>().ClearMessages();
				HandleException(ex);
			});
		}

		#region Login and Error Panel
		public bool LoginIsLocal => container.Resolve<ILoginContext>().Type == ConnectionEnums.ConnectionType.Local;

		public bool LoginIsRemote => !LoginIsLocal;

		public bool TeamSpecificClient => _ClientConfig.TeamSpecific;

		/// <summary>
		/// Home is checked before Guest, so Home wins if both flags are set. Null means no side is
		/// chosen, which performSearch and showLocal reject for local team-specific logins.
		/// </summary>
		private GameEnums.HomeGuest? getSelectedTeamEnum()
		{
			if (HomeSelected)
				return GameEnums.HomeGuest.Home;
			if (GuestSelected)
				return GameEnums.HomeGuest.Guest;
			return null;
		}
		#endregion Login and Error Panel


		bool _HomeSelected = false;
		public bool HomeSelected
		{
			get { return _HomeSelected; }
			set
			{
				if (_HomeSelected == value) return;
				_HomeSelected = value;
				RaisePropertyChanged(() => HomeSelected);
			}
		}

		bool _GuestSelected = false;
		public bool GuestSelected
		{
			get { return _GuestSelected; }
			set
			{
				if (_GuestSelected == value) return;
				_GuestSelected = value;
				RaisePropertyChanged(() => GuestSelected);
			}
		}

		/// <summary>
		/// Starts as the selected option, so team-specific clients must pick a side before
		/// SelectGame will open a game.
		/// </summary>
		bool _NoneSelected = true;
		public bool NoneSelected
		{
			get { return _NoneSelected; }
			set
			{
				if (_NoneSelected == value) return;
				_NoneSelected = value;
				RaisePropertyChanged(() => NoneSelected);
			}
		}

		public bool IsTestGameSelected
		{
			get { return TreeItemIsGame ? (SelectedTreeItem as GameDTO).IsTest : false; }
		}

		bool _OpenAsNew = false;
		public bool OpenAsNew
		{
			// Opening as a new game takes effect only when a test game is selected, whatever the
			// stored flag says.
			get { return _OpenAsNew && IsTestGameSelected; }
			set
			{
				if (_OpenAsNew == value) return;
				_OpenAsNew = value;
				RaisePropertyChanged(() => OpenAsNew);
			}
		}

		/// <summary>
		/// Returning true makes navigation reuse this instance, and OnNavigatedTo then runs
		/// PerformInit again on every visit.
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
			PerformInit();
		}

		/// <summary>
		/// Prefers the service's current season; if it is missing from the list, the highest id is
		/// used. Example: ids 3, 5 and 7 with a current id of 9 select 7. Also fetches the last
		/// reported game for later preselection.
		/// </summary>
		private bool loadSeasons()
		{
			Seasons = _SelectGameService.GetValidSeasons();
			SelectedSeason = Seasons.SingleOrDefault(x => x.Id == _SelectGameService.CurrentSeasonId);
			if (SelectedSeason == null)
			{
				SelectedSeason = Seasons.OrderByDescending(x => x.Id).FirstOrDefault();
			}

			_LastReportedGameId = _SelectGameService.GetLastReportedGame();

			return true;
		}

		/// <summary>
		/// The date is set while the handler is still detached, so no search starts here. Local
		/// team-specific logins wait for a home or guest choice, because performSearch would reject
		/// the request without one.
		/// </summary>
		private void onSeasonsLoaded(bool x)
		{
			SelectedDate = DateTime.Today;
			PropertyChanged += Me_PropertyChanged;
			if ((!_ClientConfig.TeamSpecific) || (LoginIsRemote))
			{
				performSearch();
			}
		}

	}
}
