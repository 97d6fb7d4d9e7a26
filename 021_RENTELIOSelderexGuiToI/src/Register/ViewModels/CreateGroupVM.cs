/*
 * Drives a dialog for creating or editing a custom group of players, one slot per shift position.
 * PerformInit must run before the dialog is used, because the pass-in player selector, the group,
 * the Players dictionary and SelectPlayerCommand are all set there. It loads or constructs the
 * group, builds the position slots, fetches team players, then wires handlers, in that order
 * because subscribing walks Players and CurrentGroup. Any property change on a subscribed slot or
 * the group re-raises InputValid. Saving checks jerseys and the name, then rebuilds the group's
 * player list from slots holding a jersey.
 */
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;

namespace RENTELIO.Selderex.Gui.ToI.Register.ViewModels
{
	public class CreateGroupVM : DialogVMBase
	{
		private readonly IIntermissionService _IntermissionService;

		private readonly IGroupService _GroupService;
		private readonly IUnityContainer _Container;
		private readonly IShiftService _ShiftService;
		private IPlayerSelectorService _PlayerSelectorService;

		private bool _IsEditing;

		private SelectedPlayer _SelectedPlayer;

		private List<SelectedPlayer> _TeamPlayers;

		private Dictionary<PlayerEnums.Position, GroupPlayer> _Players;

		private CustomGroup _CurrentGroup;

		/// <summary>
		/// Resolves the intermission, group and shift services from the container; the player
		/// selector service is not resolved here but handed in later through PerformInit.
		/// </summary>
		public CreateGroupVM(IUnityContainer c)
		{
			_Container = c;
			_IntermissionService = _Container.Resolve<IIntermissionService>();
			_GroupService = _Container.Resolve<IGroupService>();
			_ShiftService = _Container.Resolve<IShiftService>();
		}

		/// <summary>
		/// A value in evid means editing the group fetched by that id; null builds a new group
		/// stamped with the current period number.
		/// </summary>
		public void PerformInit(int? evid, IPlayerSelectorService pss)
		{
			_PlayerSelectorService = pss;
			CustomGroup customGroup = null;
			if (evid.HasValue)
			{
				customGroup = _GroupService.Get(evid.Value);
				IsEditing = true;
			}
			else
			{
				customGroup = _GroupService.Construct();
				customGroup.Period = _IntermissionService.CurrentPeriod.Number;
			}
			setEvent(customGroup);
			getPlayers();
			subscribePropertyChange();
			subscribeCommands();
		}

		private void getPlayers()
		{
			TeamPlayers = _PlayerSelectorService.GetAllPlayers(EnabledSelectPlayers.All, null, null);
		}

		private void setEvent(CustomGroup cg)
		{
			CurrentGroup = cg;
			Players = new Dictionary<PlayerEnums.Position, GroupPlayer>();
			foreach (PlayerEnums.Position poss in _ShiftService.GetAllPositions(false, false))
			{
				// SingleOrDefault throws if the group holds two players for one position;
				// positions with no stored player get an empty slot, so every position from the
				// shift service has a dictionary entry.
				GroupPlayer groupPlayer = CurrentGroup.Players.SingleOrDefault((GroupPlayer x) => x.Position == poss);
				if (groupPlayer == null)
				{
					groupPlayer = new GroupPlayer(null)
					{
						Position = poss
					};
				}
				Players.Add(poss, groupPlayer);
			}
			RaisePropertyChanged(() => InputValid);
		}

		private void subscribePropertyChange()
		{
			// Only the slot objects present now are subscribed; DropHandler later swaps in new
			// GroupPlayer objects, which is why it raises InputValid itself.
			foreach (GroupPlayer value in Players.Values)
			{
				value.PropertyChanged += gp_PropertyChanged;
			}
			CurrentGroup.PropertyChanged += gp_PropertyChanged;
		}

		private void gp_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			RaisePropertyChanged(() => InputValid);
		}

		public string Header_Label
		{
			get
			{
				if (!IsEditing)
				{
					return base.Translator.Translate("Add group");
				}
				return base.Translator.Translate("Edit group");
			}
		}

		public string Line_Label => base.Translator.Translate("Line");

		public string Position_Label => base.Translator.Translate("Position");

		public string Jersey_Label => base.Translator.Translate("Jersey");

		public string Name_Label => base.Translator.Translate("Name");

		public DelegateCommand<PlayerEnums.Position?> SelectPlayerCommand { get; set; }

		private void subscribeCommands()
		{
			SelectPlayerCommand = new DelegateCommand<PlayerEnums.Position?>(performSelectPlayer);
		}

		/// <summary>
		/// Copies the selected player's jersey number into the slot for the given position; nothing
		/// changes while no player is selected.
		/// </summary>
		private void performSelectPlayer(PlayerEnums.Position? obj)
		{
			if (SelectedPlayer == null)
			{
				return;
			}
			Players.SingleOrDefault((KeyValuePair<PlayerEnums.Position, GroupPlayer> x) => x.Key == obj.Value).Value.Jersey = SelectedPlayer.JerseyNumber;
		}

		public void DropHandler(SelectedPlayer plr, PlayerEnums.Position tag)
		{
			// Replaces the slot object entirely; the dictionary indexer sends no notification, so
			// Players is raised by hand.
			Players[tag] = new GroupPlayer(plr);
			RaisePropertyChanged(() => Players);
			RaisePropertyChanged(() => InputValid);
		}

		public bool IsEditing
		{
			get
			{
				return _IsEditing;
			}
			set
			{
				_IsEditing = value;
				RaisePropertyChanged(() => IsEditing);
			}
		}

		public SelectedPlayer SelectedPlayer
		{
			get
			{
				return _SelectedPlayer;
			}
			set
			{
				_SelectedPlayer = value;
				RaisePropertyChanged(() => SelectedPlayer);
			}
		}

		public List<SelectedPlayer> TeamPlayers
		{
			get
			{
				return _TeamPlayers;
			}
			set
			{
				_TeamPlayers = value;
				RaisePropertyChanged(() => TeamPlayers);
			}
		}

		/// <summary>All players that the user selects for this custom group</summary>
		/// <value>A dictionary with PlayerEnums.Position</value>
		public Dictionary<PlayerEnums.Position, GroupPlayer> Players
		{
			get
			{
				return _Players;
			}
			set
			{
				_Players = value;
				RaisePropertyChanged(() => Players);
			}
		}

		public CustomGroup CurrentGroup
		{
			get
			{
				return _CurrentGroup;
			}
			set
			{
				_CurrentGroup = value;
				RaisePropertyChanged(() => CurrentGroup);
				RaisePropertyChanged(() => InputValid);
			}
		}

		public override bool InputValid
		{
			get
			{
				// Needs a group, a non-empty name and at least one slot with a jersey; a group
				// named with all slots empty is invalid, while one jersey such as 12 makes it
				// valid.
				if (CurrentGroup == null || !CurrentGroup.Name.HasValue() || Players == null)
				{
					return false;
				}
				return Players.Any((KeyValuePair<PlayerEnums.Position, GroupPlayer> x) => x.Value != null && x.Value.Jersey.HasValue);
			}
		}

		protected override void ValidateSave()
		{
			// Passes if at least one slot's jersey matches a team player's jersey; with jerseys 12
			// and 99 and only 12 on the team, this check still passes.
			if (!Players.Any((KeyValuePair<PlayerEnums.Position, GroupPlayer> x) => (x.Value).Jersey.HasValue && TeamPlayers.Any((SelectedPlayer tp) => tp.JerseyNumber == (x.Value).Jersey.Value)))
			{
				throw new MessageException("You need to enter valid jerseynumbers");
			}
			// Groups the assigned jerseys by number; jersey 12 in two positions forms a group of
			// count 2 and rejects the save.
			if (Players.Where((KeyValuePair<PlayerEnums.Position, GroupPlayer> x) => (x.Value).Jersey.HasValue).Select((KeyValuePair<PlayerEnums.Position, GroupPlayer> x) => (x.Value).Jersey.Value).GroupBy((int x) => x).Any((IGrouping<int, int> x) => x.Count() > 1))
			{
				throw new MessageException("A player must not occur more then one time");
			}
			// Name uniqueness is checked only when creating, so renaming during an edit is not
			// checked here.
			if (!IsEditing && _GroupService.Get(CurrentGroup.Name) != null)
			{
				throw new MessageException("A group with name \"{0}\" already exists", CurrentGroup.Name);
			}
		}

		protected override void performSave()
		{
			GroupPlayerList glist = new GroupPlayerList();
			// Slots without a jersey are dropped; each saved player is rebuilt from its jersey
			// number alone, with its position copied from the dictionary key.
			var source = from x in Players
				where x.Value.Jersey.HasValue
				select new
				{
					Pos = x.Key,
					Jersey = x.Value.Jersey
				};
			source.ToList().ForEach(x =>
			{
				glist.Add(new GroupPlayer(x.Jersey.Value)
				{
					Position = x.Pos
				});
			});
			CurrentGroup.Players = glist;
			_GroupService.Save(CurrentGroup);
		}
	}
}
