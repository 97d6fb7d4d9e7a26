/*
 * Backs a dialog for adding a player by jersey number and position. Init must run first: it fills
 * the position list, picks the default and stores the selector service that performSave later
 * calls. ValidateSave rejects a missing or out-of-range jersey number, and performSave passes the
 * number and chosen position to that service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.Shots.SelectPlayer.ViewModels
{
	public class AddPlayerVM : DialogVMBase
	{
		IPlayerSelectorService _SelectorService;

		public AddPlayerVM() : base()
		{

		}

		public string Header_Label => Translator.Translate("Add player");
		public string JerseyNumber_Label => Translator.Translate("Jersey number");
		public string Position_Label => Translator.Translate("Position");

		public void Init(IPlayerSelectorService pss, PlayerEnums.Position defaultpos)
		{
			// Only None and GK are offered when adding a player.
			Positions = new List<PlayerEnums.Position>();
			Positions.Add(PlayerEnums.Position.None);
			Positions.Add(PlayerEnums.Position.GK);

			// Single throws if the default position is not one of the two listed, so callers must
			// pass None or GK.
			SelectedPosition = Positions.Single(x => x == defaultpos);
			_SelectorService = pss;
		}

		/// <summary>
		/// Accepts 1 through 99 inclusive; null, 0 or 100 each throw a MessageException carrying
		/// the message below.
		/// </summary>
		protected override void ValidateSave()
		{
			if (!JerseyNumber.HasValue || JerseyNumber.Value < 1 || JerseyNumber.Value > 99)
			{
				throw new MessageException("Please enter a valid jersey number between 1-99");
			}
		}

		protected override void performSave()
		{
			// Value is read without a check, so this depends on JerseyNumber holding a number, as
			// ValidateSave requires, and on Init having set the service.
			_SelectorService.AddPlayer(JerseyNumber.Value, SelectedPosition);
		}


		int? _JerseyNumber;
		public int? JerseyNumber
		{
			get
			{
				return _JerseyNumber;
			}
			set
			{
				// Equal values return early so no change notification is raised.
				if (_JerseyNumber == value) return;
				_JerseyNumber = value;
				RaisePropertyChanged(() => JerseyNumber);
			}
		}

		PlayerEnums.Position _SelectedPosition;
		public PlayerEnums.Position SelectedPosition
		{
			get
			{
				return _SelectedPosition;
			}
			set
			{
				if (_SelectedPosition == value) return;
				_SelectedPosition = value;
				RaisePropertyChanged(() => SelectedPosition);
			}
		}

		List<PlayerEnums.Position> _Positions;
		public List<PlayerEnums.Position> Positions
		{
			get
			{
				return _Positions;
			}
			set
			{
				if (_Positions == value) return;
				_Positions = value;
				RaisePropertyChanged(() => Positions);
			}
		}
	}
}
