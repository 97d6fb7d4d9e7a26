/*
 * Drives the pre-game line-up editor for one team: it builds 26 fixed slots (two goalkeeper, four
 * lines of five, four extra), binds the team's players to them, and turns slot edits and roster
 * events into team-service calls. SetIsHome must run first; it picks the home or guest services,
 * stores the shared BeforeGameSession, builds and fills the slots and only then subscribes to slot
 * and event-aggregator changes. Typing a jersey number into a slot, or selecting a player from the
 * roster, clears the slot's player, checks the limits and assigns the new one, publishing
 * PlayerAssignedEvent each time. Successful edits set Session.ContentChanged.
 */
using Impleo;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Events;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Gui.Game.BeforeGame.Types;
using RENTELIO.Selderex.Gui.Game.BeforeGame.Views;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Selderex.Types.Utility;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels
{
	public class LineUpViewModel : ViewModelBase, IRegionMemberLifetime
	{
		/// <summary>
		/// Null until SetIsHome stores it; holds both the team's Players and the LineUp slots.
		/// </summary>
		public BeforeGameSession Session { get; private set; }
		private const int PlayerBoxCount = 26;

		private IUnityContainer _Container;
		private IEventAggregator _EventAggregator;
		private ITeamService _TeamService;
		private ITeamOfficialService _TeamOfficialService;
		private ILoginContext _LoginContext;
		/// <summary>
		/// Copied from the team service in SetIsHome and used to ignore jersey-change and
		/// preliminary-roster events for the other team.
		/// </summary>
		private int TeamID;
		/// <summary>
		/// Compared with RosterPlayerSelected.IsHomeTeam so that each side's view model reacts only
		/// to its own roster.
		/// </summary>
		private bool _IsHome;
		private SubscriptionToken _rebindRoster;
		private SubscriptionToken _playerSelectedToken;
		private SubscriptionToken _playerAddedToken;
		private SubscriptionToken _playerJearseyChangedToken;
		private SubscriptionToken _prelRosterbind;

		/// <summary>
		/// True while the team service reports preliminary roster differences; set in SetIsHome and
		/// on update events, and cleared once the differences are accepted.
		/// </summary>
		private bool _IsBlinking;
		public bool IsBlinking
		{
			get { return _IsBlinking; }
			set
			{
				if (_IsBlinking == value) return;
				_IsBlinking = value;
				RaisePropertyChanged(() => IsBlinking);
			}
		}

		private bool _AllowPreliminaryRoster;
		public bool AllowPreliminaryRoster
		{
			// The getter also requires the team service's CanAssignAssistant, so it reads the
			// service and only works after SetIsHome; the setter stores the flag alone.
			get { return _AllowPreliminaryRoster && _TeamService.CanAssignAssistant; }
			set
			{
				if (_AllowPreliminaryRoster == value) return;
				_AllowPreliminaryRoster = value;
				RaisePropertyChanged(() => AllowPreliminaryRoster);
			}
		}

		/// <summary>
		/// Reacts only to updates for this team, re-reads the preliminary roster and blinks when
		/// either of its two lists has a value.
		/// </summary>
		private void handlePreliminaryTeamRoster(PreliminaryTeamRosterUpdated ev)
		{
			if (TeamID != ev.TeamId) return;

			Call(() =>
			{
				return _TeamService.GetPreliminaryTeamRoster();
			},
			players =>
			{
				IsBlinking = players != null && (players.Value.Item1.HasValue() || players.Value.Item2.HasValue());
			});

		}

		/// <summary>
		/// Backs the LoadPreliminaryTeamRoster command. When either list has entries the user is
		/// asked, and any answer other than Yes leaves everything unchanged; with no entries it
		/// only reports that rosters are up to date.
		/// </summary>
		private void LoadPreliminaryTeamRosters()
		{
			Call(() =>
			{
				return _TeamService.GetPreliminaryTeamRoster();
			},
			players =>
			{
				if (players != null && (players.Value.Item1.Any() || players.Value.Item2.Any()))
				{
					if (MessageBoxService.Confirm(_TeamService.Team.Name + " has updated Team Roster. Get Changes?", false, null, null) != YesNoCancelResult.Yes)
					{
						return;
					}

					AcceptPreliminaryRosterDiffs();
					return;
				}

				MessageBoxService.ShowInformation("Team Rosters are up to date!");
			});
		}

		/// <summary>
		/// Accepts the differences and revalidates the officials' setup, then stops blinking and
		/// clears ContentChanged, which also clears ErrorText through the handler added in
		/// subscribe.
		/// </summary>
		private void AcceptPreliminaryRosterDiffs()
		{
			Call(() =>
			{
				_TeamService.AcceptTeamPreliminaryRosterDiff();
				_TeamOfficialService.UpdateSetupValid();
				return true;
			},
			res =>
			{
				IsBlinking = false;
				Session.ContentChanged = false;
			});
		}


		/// <summary>
		/// With KeepAlive false Prism removes this view model from its region when the view is
		/// deactivated, so SetIsHome runs again for a new one.
		/// </summary>
		public bool KeepAlive => false;

		public DelegateCommand LoadPreliminaryTeamRoster { get; private set; }

		public DelegateCommand SetCaptainCommand { get; private set; }

		public DelegateCommand SetAssistantCommand { get; private set; }

		public DelegateCommand SetStartingCommand { get; private set; }

		public DelegateCommand<PlayerEnums.Position?> SetPositionCommand { get; private set; }

		public string ExtraPlayers_Label { get { return Translator.Translate("Extra Players"); } }
		public string FirstLine_Label { get { return Translator.Translate("Line 1"); } }
		public string SecondLine_Label { get { return Translator.Translate("Line 2"); } }
		public string ThirdLine_Label { get { return Translator.Translate("Line 3"); } }
		public string FourthLine_Label { get { return Translator.Translate("Line 4"); } }
		public string ExtraPlayer_Label { get { return Translator.Translate("Extra player"); } }
		public string GKOne_Label { get { return Translator.Translate("Goalkeeper 1"); } }
		public string GKTwo_Label { get { return Translator.Translate("Goalkeeper 2"); } }
		public string MovePlayer_Label { get { return Translator.Translate("Move player to.."); } }

		/// <summary>
		/// Stored on Session rather than here, so anything holding the same session sees the same
		/// slots.
		/// </summary>
		public LineUpDTO LineUp
		{
			get { return Session.LineUp; }
			set
			{
				Session.LineUp = value;
			}
		}

		/// <summary>
		/// Null when no slot carries the currently focused tag.
		/// </summary>
		public LineUpPlayerDTO CurrentFocusedPlayer { get { return LineUp.GetByTag(CurrentlyFocusedTag); } }

		/// <summary>
		/// Only wires the commands; team services, Session and TeamID stay unset until SetIsHome.
		/// </summary>
		public LineUpViewModel(IUnityContainer container, ILoginContext lc)
		{
			_Container = container;
			_EventAggregator = container.Resolve<IEventAggregator>();
			_LoginContext = lc;

			SetCaptainCommand = new DelegateCommand(setCaptain);
			SetAssistantCommand = new DelegateCommand(setAssistant);
			SetStartingCommand = new DelegateCommand(setStarting);
			SetPositionCommand = new DelegateCommand<PlayerEnums.Position?>(setPosition);
			this.LoadPreliminaryTeamRoster = new DelegateCommand(LoadPreliminaryTeamRosters);
		}

		/// <summary>
		/// Rebinds every slot from Session.Players through getPlayer; a slot whose lookup finds no
		/// player, or more than one, is set to null.
		/// </summary>
		private void setPlayerPositions()
		{
			LineUp.GKs.ForEach(x => x.Player = getPlayer(x.Line, x.Position, x.LineSort));
			LineUp.RegularPlayers.ForEach(x => x.Player = getPlayer(x.Line, x.Position, x.LineSort));
			LineUp.ExtraPlayers.ForEach(x => x.Player = getPlayer(x.Line, x.Position, x.LineSort));
		}

		/// <summary>
		/// Handles RebindLineUpEvent for this team only: reloads the roster, rebinds the slots,
		/// focuses the first empty one and publishes PlayerAssignedEvent for every player so
		/// listeners refresh.
		/// </summary>
		private void reloadAllPlayers(int teamId)
		{
			if (teamId != _TeamService.TeamId)
				return;

			Call(() =>
			{
				return _TeamService.GetAllPlayers();
			}, players =>
			{
				Session.Players = players;
				setPlayerPositions();
				focusFirstEmpty();
				foreach (var item in Session.Players)
				{
					_EventAggregator.GetEvent<PlayerAssignedEvent>().Publish(new PlayerAssignedEvent() { Player = item });
				};
			});
		}

		/// <summary>
		/// Handles player-added and jersey-change events. Each fresh player gets CopyAttributes
		/// with the session player of the same Id, which is null for one not yet in the session.
		/// When playerId is given, PlayerAssignedEvent is published for it (with a null player if
		/// the id is not found) before the slots are rebound.
		/// </summary>
		private void updatePlayerList(int? playerId = null)
		{

			Call(() =>
			{
				var res = _TeamService.GetAllPlayers();

				res.ForEach(x => x.CopyAttributes(getPlayerById(x.Id)));

				return res;
			}, players =>
			{
				Session.Players = players;

				if (playerId.HasValue)
				{
					_EventAggregator.GetEvent<PlayerAssignedEvent>().Publish(new PlayerAssignedEvent() { Player = Session.Players.SingleOrDefault(y => y.Id == playerId.Value) });
				}

				setPlayerPositions();
			});

		}

		/// <summary>
		/// Chooses the home or guest services, then copies TeamID and reads the flags; all later
		/// calls depend on these being set. The slots are built and filled inside Call and
		/// subscribe runs only in its result handler, so the initial fill happens before any slot
		/// or event handler is attached.
		/// </summary>
		public void SetIsHome(bool isHome, BeforeGameSession session)
		{
			if (isHome)
			{
				_TeamService = _Container.Resolve<IHomeTeamService>();
				_TeamOfficialService = _Container.Resolve<IHomeTeamOfficialService>();
			}
			else
			{
				_TeamService = _Container.Resolve<IGuestTeamService>();
				_TeamOfficialService = _Container.Resolve<IGuestTeamOfficialService>();
			}

			_IsHome = isHome;

			TeamID = _TeamService.TeamId;

			Session = session;
			AllowPreliminaryRoster = _TeamService.AllowPreliminaryRoster();
			IsBlinking = _TeamService.HasPreliminaryDiffs();

			Call(() =>
			{
				createPlayerList();
				setPlayerPositions();
				return true;
			},
			result =>
			{
				subscribe();
			});
		}

		/// <summary>
		/// Maps a 1-based index within a line to a position, cycling every five: 1 LD, 2 LW, 3 CE,
		/// 4 RW, 5 RD, and 6 back to LD. For 0 the remainder is -1, which falls to the throw.
		/// </summary>
		private PlayerEnums.Position getPosition(int plrIndex)
		{
			switch ((plrIndex - 1) % 5)
			{
				case 0:
					return PlayerEnums.Position.LD;
				case 1:
					return PlayerEnums.Position.LW;
				case 2:
					return PlayerEnums.Position.CE;
				case 3:
					return PlayerEnums.Position.RW;
				case 4:
					return PlayerEnums.Position.RD;
				default:
					throw new ArgumentException(string.Format("plrIndex can not be {0}", plrIndex));
			}
		}

		private void createPlayerList()
		{
			Session.Players = _TeamService.GetAllPlayers();

			var gks = new List<LineUpPlayerDTO>();
			var players = new List<LineUpPlayerDTO>();
			var extraplayers = new List<LineUpPlayerDTO>();
			int sort = 1;

			var gkCount = 2;
			var plrCount = 5;
			var extraCount = 4;

			for (int gki = 1; gki <= gkCount; gki++)
			{
				var gkTag = "GKTextBox";
				var gkTagText = string.Format("{0}{1}", gkTag, gki);
				var gkLine = PlayerEnums.Line.GK;
				var gkPos = PlayerEnums.Position.GK;
				var gk = _Container.Resolve<LineUpPlayerDTO>();
				gk.init(tag: gkTagText, sort: sort++, lineSort: gki, line: gkLine, pos: gkPos);
				gks.Add(gk);
			}

			for (int l = 1; l <= 4; l++)
			{
				var plrTag = "L" + l + "P";

				for (int p = 1; p <= plrCount; p++)
				{
					var plrLine = (PlayerEnums.Line)l;
					var plrPos = getPosition(p);
					var plrTagText = string.Format("{0}{1}", plrTag, p);
					var plr = _Container.Resolve<LineUpPlayerDTO>();
					plr.init(tag: plrTagText, sort: sort++, line: plrLine, pos: plrPos);
					players.Add(plr);
				}
			}

			for (int ex = 1; ex <= extraCount; ex++)
			{
				var extraTag = "ExtraPlayerTextBox";
				var extraTagText = string.Format("{0}{1}", extraTag, ex);
				var extraLine = PlayerEnums.Line.Extra;
				var extra = _Container.Resolve<LineUpPlayerDTO>();
				extra.init(tag: extraTagText, sort: sort++, lineSort: ex, line: extraLine);
				extraplayers.Add(extra);
			}

			LineUp = new LineUpDTO(gks, players, extraplayers);
		}

		private void subscribe()
		{
			// Every slot reports its property changes to LineUps_PropertyChanged, which reacts
			// only to JerseyText.
			LineUp.GKs.ForEach(x => x.PropertyChanged += LineUps_PropertyChanged);
			LineUp.RegularPlayers.ForEach(x => x.PropertyChanged += LineUps_PropertyChanged);
			LineUp.ExtraPlayers.ForEach(x => x.PropertyChanged += LineUps_PropertyChanged);
			// Clears ErrorText whenever ContentChanged goes back to false, for example after the
			// preliminary differences are accepted.
			Session.PropertyChanged += (s, e) =>
			{
				if (e.PropertyName == PropertySupport.ExtractPropertyName(() => Session.ContentChanged))
				{
					if (!Session.ContentChanged)
					{
						ErrorText = string.Empty;
					}
				}
			};

			var evPlayerSelected = _EventAggregator.GetEvent<BeforeGameEvents.RosterPlayerSelected>();
			_playerSelectedToken = evPlayerSelected.Subscribe(x => playerSelected(x.IsHomeTeam, x.PlayerId), ThreadOption.UIThread, false);

			var evPlayerAdded = _EventAggregator.GetEvent<PlayerAddedEvent>();
			_playerAddedToken = evPlayerAdded.Subscribe(x => updatePlayerList(null), ThreadOption.UIThread, false);

			var evPlayerJerseyChanged = _EventAggregator.GetEvent<PlayerJerseyChangedEvent>();
			// The jersey-change subscription is filtered to this team by TeamID; the rebind,
			// selection and preliminary-roster handlers do their own team check, while
			// player-added events are taken from either team.
			_playerJearseyChangedToken = evPlayerJerseyChanged.Subscribe(x => updatePlayerList(x.PlayerId), ThreadOption.UIThread, false, x => x.TeamId == TeamID);

			var evPlaerRebind = _EventAggregator.GetEvent<RebindLineUpEvent>();
			_rebindRoster = evPlaerRebind.Subscribe(x => reloadAllPlayers(x.TeamId), ThreadOption.UIThread, false);

			var evPreliminaryRosterChanged = _EventAggregator.GetEvent<PreliminaryTeamRosterUpdated>();
			_prelRosterbind = evPreliminaryRosterChanged.Subscribe(handlePreliminaryTeamRoster, ThreadOption.UIThread);
			// The tokens are registered with EventSubscriptionsService from the base class.
			EventSubscriptionsService.AddSubscription<PreliminaryTeamRosterUpdated>(_prelRosterbind);
			EventSubscriptionsService.AddSubscription<RebindLineUpEvent>(_rebindRoster);
			EventSubscriptionsService.AddSubscription<PlayerJerseyChangedEvent>(_playerJearseyChangedToken);
			EventSubscriptionsService.AddSubscription<PlayerAddedEvent>(_playerAddedToken);
			EventSubscriptionsService.AddSubscription<BeforeGameEvents.RosterPlayerSelected>(_playerSelectedToken);
		}

		/// <summary>
		/// The counts leave out the player being placed, so re-placing a player already counted
		/// does not count it twice. Example: with AllowedGoalies 2 and two other players assigned
		/// as GK, a third GK throws. EG positions are not limited here.
		/// </summary>
		private void checkPlayerCount(PlayerDTO plr, PlayerEnums.Position pos)
		{
			var plrid = plr?.Id;

			if (pos == PlayerEnums.Position.GK)
			{
				var count = Session.Players.Count(x => (x.Id != plrid) && (x.IsAssignedGKNotEG));

				if (count >= _TeamService.AllowedGoalies)
				{
					throw new MessageException($"Max {_TeamService.AllowedGoalies} GK allowed");
				}
			}
			else
			{
				if (pos != PlayerEnums.Position.EG && pos != PlayerEnums.Position.GK)
				{
					var count = Session.Players.Count(x => (x.Id != plrid) && (x.IsAssignedPlayer));

					if (count >= _TeamService.AllowedPlayers)
					{
						throw new MessageException($"Max {_TeamService.AllowedPlayers} players allowed");
					}
				}
			}
		}

		/// <summary>
		/// Three rules in order: position limits when the slot has a position, the player must not
		/// hold a different slot, and no other assigned player may share the jersey number.
		/// </summary>
		private void checkAssign(LineUpPlayerDTO lineupdto, PlayerDTO plr)
		{
			if (lineupdto.Position.HasValue)
			{
				checkPlayerCount(plr, lineupdto.Position.Value);
			}

			if (plr.IsAssignedOnDifferent(lineupdto.Line, lineupdto.Position, lineupdto.LineSort))
			{
				throw new MessageException(string.Format("Player {0} is already assigned.", plr.JerseyNumber));
			}

			if (Session.Players.Where(x => (x.JerseyNumber == plr.JerseyNumber) && (x.Id != plr.Id)).Any(x => x.IsAssigned))
			{
				throw new MessageException("Another player with the same jerseynumber exists in line up");
			}
		}
		/// <summary>
		/// Acts only when the slot holds a player; the event carries the removed player so
		/// listeners can show it as free.
		/// </summary>
		private void deAssign(LineUpPlayerDTO lineupdto)
		{
			ErrorText = string.Empty;

			var plrEvent = new PlayerAssignedEvent();
			if (lineupdto.Player != null)
			{
				_TeamService.DeAssignPlayer(lineupdto.Player);

				plrEvent.Player = lineupdto.Player;

				lineupdto.Player = null;

				Session.ContentChanged = true;

				_EventAggregator.GetEvent<PlayerAssignedEvent>().Publish(plrEvent);
			};
		}

		/// <summary>
		/// A null player clears the slot without checks. Otherwise checkAssign may throw before the
		/// service call, leaving the slot as it was, and on success the slot holds the player the
		/// service returns. ContentChanged is set and the event is published in both cases, with a
		/// null player when cleared.
		/// </summary>
		private void assign(LineUpPlayerDTO lineupdto, PlayerDTO plr)
		{
			ErrorText = string.Empty;

			if (plr == null)
			{
				lineupdto.Player = null;
			}
			else
			{
				checkAssign(lineupdto, plr);
				lineupdto.Player = _TeamService.AssignPlayer(plr, lineupdto.Line, lineupdto.Position, lineupdto.LineSort);
			}

			Session.ContentChanged = true;

			var plrEvent = new PlayerAssignedEvent();
			plrEvent.Player = lineupdto.Player;

			_EventAggregator.GetEvent<PlayerAssignedEvent>().Publish(plrEvent);
		}
		/// <summary>
		/// Handles a roster pick for this side only: the focused slot is emptied and then given the
		/// chosen player, and on success focus moves to the next empty slot.
		/// </summary>
		private void playerSelected(bool isHome, int playerId)
		{
			if (isHome != _IsHome)
				return;

			var focusedDTO = LineUp.GetByTag(CurrentlyFocusedTag);
			if (focusedDTO == null)
			{
				return;
			}

			var currentPlayer = focusedDTO.Player;

			Call(() =>
			{
				deAssign(focusedDTO);
				var newplayer = Session.Players.SingleOrDefault(x => x.Id == playerId);
				if (newplayer != null)
				{
					assign(focusedDTO, newplayer);
				}
				return true;
			},
			result =>
			{
				focusNextEmpty();
			},
			ex =>
			{
				// Puts the slot's previous player back before reporting the error.
				focusedDTO.Player = currentPlayer;
				HandleException(ex);
			});
		}

		private PlayerDTO getPlayer(PlayerEnums.Line line, PlayerEnums.Position? pos, int? lineSort)
		{
			if (line == PlayerEnums.Line.Extra || line == PlayerEnums.Line.GK)
			{
				if (!lineSort.HasValue) { throw new ArgumentNullException("Sort is null and Line is ExtraLine or GKLine"); }

				List<PlayerDTO> res = Session.Players.Where(x => (x.Line == line) && (x.LineSort == lineSort)).ToList();
				if (res.Count() <= 1)
				{
					return res.SingleOrDefault();
				}
				return null;
			}
			else
			{
				if (!pos.HasValue) { throw new ArgumentNullException("Pos is null and Line is not ExtraLine"); }

				List<PlayerDTO> res = Session.Players.Where(x => (x.Line == line) && ((x.PositionInGame != null) && (x.PositionInGame.Enum == pos))).ToList();
				if (res.Count() <= 1)
				{
					return res.SingleOrDefault();
				}
				return null;
			}
		}

		/// <summary>
		/// No match throws. Exactly one match is returned. With several matches it throws if any of
		/// them is already assigned, and otherwise lets the user choose.
		/// </summary>
		private PlayerDTO getPlayer(int jerseynumber)
		{
			var players = Session.Players.Where(x => x.JerseyNumber == jerseynumber).ToList();

			var count = players.Count();

			if (count < 1)
			{
				throw new MessageException(string.Format("No player has jerseyno {0}.", jerseynumber));
			}
			else if (count > 1)
			{
				if (Session.Players.Any(x => ((x.JerseyNumber == jerseynumber) && (x.IsAssigned))))
				{
					throw new MessageException(string.Format("Player {0} is already in lineup.", jerseynumber));
				}

				// The choice is made in a modal dialog; cancelling or choosing nothing returns
				// null, which jerseyChanged treats as keeping the slot as it was. The chosen
				// player is looked up again by Id so the session's own instance is returned.
				var vm = _Container.Resolve<SelectPlayerVM>();
				vm.SetPlayers(players);
				var view = new SelectPlayerView(vm);
				view.ShowDialog();
				if (view.DialogResult == true)
				{
					if (vm.SelectedPlayer != null)
					{
						return Session.Players.SingleOrDefault(x => x.Id == vm.SelectedPlayer.Id);
					}
					return null;
				}
				else
				{
					return null;
				}

			}
			else
			{
				return players.FirstOrDefault();
			}
		}

		private PlayerDTO getPlayerById(int playerId)
		{
			return Session.Players.SingleOrDefault(x => x.Id == playerId);
		}

		/// <summary>
		/// Gives a player in an extra slot a game position while keeping the slot: line and
		/// LineSort come from the slot and only the position changes. Throws for players outside
		/// the extra line.
		/// </summary>
		private void setPosition(PlayerEnums.Position? pos)
		{
			if (pos == null) { throw new ArgumentNullException("PlayerEnums.PlayerPosition"); }

			var focusedDTO = LineUp.GetByTag(CurrentlyFocusedTag);

			if (focusedDTO == null || focusedDTO.Player == null) { return; }

			if (focusedDTO.Player.Line != PlayerEnums.Line.Extra)
			{
				throw new ArgumentException("Focused Player is not in Extra Line");
			}

			ErrorText = string.Empty;

			Call(() =>
			{
				checkPlayerCount(focusedDTO.Player, pos.Value);
				return _TeamService.AssignPlayer(focusedDTO.Player, focusedDTO.Line, pos, focusedDTO.LineSort);
			},
			player =>
			{
				focusedDTO.Player = player;
				PlayerAssignedEvent plrEvent = new PlayerAssignedEvent();
				plrEvent.Player = player;
				_EventAggregator.GetEvent<PlayerAssignedEvent>().Publish(plrEvent);

				Session.ContentChanged = true;
			});
		}

		/// <summary>
		/// Moves the player of oldtag, or of the focused slot, to newtag; exactly
		/// "ExtraPlayerTextBox" means any free extra slot. An EG player may only go to the GK line
		/// and the target must be empty. The source slot is cleared only after the service returns.
		/// </summary>
		private void handleLineAndPosChange(string newtag, string oldtag = null, PlayerEnums.Position? newpos = null)
		{
			if (string.IsNullOrEmpty(newtag)) { throw new MessageException("Invalid tag"); }

			var focusedDTO = LineUp.GetByTag(oldtag ?? CurrentlyFocusedTag);

			if (focusedDTO == null || focusedDTO.Player == null) { return; }

			if (newtag.Equals("ExtraPlayerTextBox"))
			{
				handleExtraPlayerChange(newtag, focusedDTO, newpos);
				return;
			}

			var newDTO = LineUp.GetByTag(newtag);

			if (focusedDTO.Player.PositionInGame.Enum == PlayerEnums.Position.EG && newDTO.Line != PlayerEnums.Line.GK)
			{
				HandleException(new MessageException($"Player with position {focusedDTO.Player.PositionInGame.Enum.ToEnumDescription()} is not allowed in Line 1-4!"));
				return;
			}

			if (newDTO.Player != null)
			{
				HandleException(new MessageException("Position is taken!"));
				return;
			}

			Call(() =>
			{
				// The player takes the LineSort of the target slot. For slots on lines 1–4 the slot
				// is chosen by line and position, not by sort.
				return _TeamService.MovePlayer(focusedDTO.Player, newDTO.Line, newDTO.Position.Value, newDTO.LineSort);
			},
			player =>
			{
				focusedDTO.Player = null;
				newDTO.Player = player;

				Session.ContentChanged = true;
			});
		}

		/// <summary>
		/// If all four extra slots are full the work returns null and the result handler throws, so
		/// no slot is changed.
		/// </summary>
		private void handleExtraPlayerChange(string extratag, LineUpPlayerDTO focusedDTO, PlayerEnums.Position? pos = null)
		{
			LineUpPlayerDTO newdto = null;
			Call(() =>
			{
				// The four extra slots are tried in order and the first empty one is used. Its
				// LineSort, not its Sort, is passed to MovePlayer.
				for (int i = 1; i <= 4; i++)
				{
					newdto = LineUp.GetByTag(string.Format(extratag + "{0}", i));
					if (newdto.Player == null)
					{
						return _TeamService.MovePlayer(focusedDTO.Player, newdto.Line, pos, newdto.LineSort);
					}
				}
				return null;
			}, player =>
			{
				if (player == null)
				{
					throw new MessageException("All extraplayer positions is taken");
				}

				focusedDTO.Player = null;
				newdto.Player = player;

				Session.ContentChanged = true;
			});
		}

		/// <summary>
		/// Checked only when starting is being turned on, so turning it off never throws. The
		/// player being changed is left out of both counts: at most one other starting GK, and
		/// fewer than five other starting players.
		/// </summary>
		private void checkSetStarting(PlayerDTO pdto, bool starting)
		{
			var maxPlayers = 5;
			if (pdto.IsAssignedGK)
			{
				if (starting && Session.Players.Any(x => (x.Id != pdto.Id) && x.IsAssignedGK && x.Starting))
				{
					throw new MessageException("Only one GK can start");
				}
			}
			if (pdto.IsAssignedPlayer)
			{
				if (starting && Session.Players.Count(x => (x.Id != pdto.Id) && x.IsAssignedPlayer && x.Starting) >= maxPlayers)
				{
					throw new MessageException($"Only {maxPlayers} players can start");
				}
			}
		}

		private void setStarting()
		{
			var focusedDTO = LineUp.GetByTag(CurrentlyFocusedTag);

			if (focusedDTO == null || focusedDTO.Player == null) { return; }

			ErrorText = string.Empty;

			Call(() =>
			{
				// Toggles the player's current Starting flag.
				bool starting = !focusedDTO.Player.Starting;
				checkSetStarting(focusedDTO.Player, starting);

				return _TeamService.SetStarting(focusedDTO.Player, starting);
			},
			player =>
			{
				focusedDTO.Player = player;
				Session.ContentChanged = true;
			});
		}

		/// <summary>
		/// A null type means clearing, which is never limited. Example: with two other assistants
		/// already set, making a third assistant throws.
		/// </summary>
		private void checkSetCaptain(PlayerEnums.CaptainType? type, PlayerDTO plr)
		{
			if (!type.HasValue)
				return;
			if ((type == PlayerEnums.CaptainType.Captain) && Session.Players.Any(x => (x.Captain == PlayerEnums.CaptainType.Captain) && (x.Id != plr.Id)))
			{
				throw new MessageException("Only one player can be captain");
			}

			if ((type == PlayerEnums.CaptainType.Assistant) && Session.Players.Count(x => (x.Captain == PlayerEnums.CaptainType.Assistant) && (x.Id != plr.Id)) >= 2)
			{
				throw new MessageException("Max two player can be ass. capt.");
			}
		}

		private void setCaptain()
		{
			setCaptainType(PlayerEnums.CaptainType.Captain);
		}

		private void setAssistant()
		{
			setCaptainType(PlayerEnums.CaptainType.Assistant);
		}

		private void setCaptainType(PlayerEnums.CaptainType type)
		{
			var focusedDTO = LineUp.GetByTag(CurrentlyFocusedTag);

			if (focusedDTO == null || focusedDTO.Player == null) { return; }

			Call(() =>
			{
				ErrorText = string.Empty;
				// Picking the type the player already has clears it to null; any other type
				// replaces it.
				PlayerEnums.CaptainType? captainType = focusedDTO.Player.Captain != type ? type : (PlayerEnums.CaptainType?)null;
				checkSetCaptain(captainType, focusedDTO.Player);

				return _TeamService.SetCaptain(focusedDTO.Player, captainType);
			},
			player =>
			{
				focusedDTO.Player = player;
				Session.ContentChanged = true;
			});
		}

		/// <summary>
		/// Runs when a slot's JerseyText changes and maps the typed number to a player, emptying
		/// the slot when the text is empty.
		/// </summary>
		private void jerseyChanged(LineUpPlayerDTO lineupdto)
		{
			ErrorText = string.Empty;

			int? jersey = lineupdto.JerseyText.HasValue() ? (int?)Convert.ToInt32(lineupdto.JerseyText) : null;

			// Nothing to do when the number already belongs to the slot's player, or when the slot
			// and the text are both empty.
			if ((lineupdto.Player != null) && (jersey == lineupdto.Player.JerseyNumber))
			{
				return;
			}

			if ((lineupdto.Player == null) && (jersey == null))
			{
				return;
			}

			var currentPlayer = lineupdto.Player;
			PlayerDTO newPlayer = null;

			if (jersey != null)
			{
				try
				{
					// Lookup errors are reported here and newPlayer stays null, so the next check
					// returns with the slot unchanged.
					newPlayer = getPlayer(jersey.Value);
				}
				catch (Exception ex)
				{
					lineupdto.Player = currentPlayer;

					HandleException(ex);
				}

				if (newPlayer == null)
				{
					lineupdto.Player = currentPlayer;
					return;
				}
				else if (newPlayer.Suspended && !_LoginContext.User.HasAdminAccess)
				{
					lineupdto.Player = currentPlayer;
					MessageBoxService.ShowInformation("Player is suspended, cannot assign");
					return;
				}
			}

			// The old player is removed before the new one is assigned; with empty text newPlayer
			// is null, so assign just clears the slot.
			Call(() =>
			{
				deAssign(lineupdto);
				assign(lineupdto, newPlayer);
				return true;
			},
			result =>
			{

			},
			ex =>
			{
				lineupdto.Player = currentPlayer;

				HandleException(ex);
			});
		}

		/// <summary>
		/// Tells the view that the focused slot has changed.
		/// </summary>
		protected override void updateFocusChanged(string oldTag, string oldContent)
		{
			RaisePropertyChanged(() => CurrentFocusedPlayer);
		}

		private void LineUps_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The expression only supplies the property name JerseyText; GKs always holds two
			// slots, so First finds one.
			if (e.PropertyName == PropertySupport.ExtractPropertyName(() => LineUp.GKs.First().JerseyText))
			{
				jerseyChanged(sender as LineUpPlayerDTO);
			}
		}

		/// <summary>
		/// Returns the first slot in AllPlayers order with a higher Sort and no player; otherwise
		/// the current tag, including when the tag matches no slot.
		/// </summary>
		private string getNextEmptyTag(string currentTag)
		{
			var current = LineUp.GetByTag(currentTag);

			if (current == null) return currentTag;

			var newone = LineUp.AllPlayers.FirstOrDefault(x => (x.Sort > current.Sort) && (x.Player == null));

			if (newone == null) return currentTag;

			return newone.Tag;
		}

		private void focusNextEmpty()
		{
			SetFocus(getNextEmptyTag(CurrentlyFocusedTag));
		}

		private void focusFirstEmpty()
		{
			// Picks the empty slot with the lowest Sort, or the slot with the lowest Sort when all
			// are filled; LineUp always has 26 slots, so pre is found.
			var pre = LineUp.AllPlayers.OrderBy(x => x.Sort).FirstOrDefault(x => x.Player == null);

			if (pre == null)
			{
				pre = LineUp.AllPlayers.OrderBy(x => x.Sort).FirstOrDefault();
			}

			SetFocus(pre.Tag);
		}

		public void viewVisibleChanged(bool? newValue)
		{
			// Only becoming visible (true) resets the error text and the focus; hiding and null
			// are ignored.
			if (newValue == true)
			{
				this.ErrorText = string.Empty;
				focusFirstEmpty();
			}
		}
	}
}
