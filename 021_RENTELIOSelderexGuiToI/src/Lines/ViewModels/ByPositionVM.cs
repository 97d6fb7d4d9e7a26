/*
 * Shows one team's player buttons in the by-position view and shifts a player when a button's
 * command fires. On navigation it picks the home or guest player selector and builds the list. It
 * then subscribes to game events and creates the command. The selector must be resolved first,
 * because every event handler rebuilds the list through it. Each rebuild replaces Players with a
 * new list, so the view rebinds it whole.
 */
using Prism.Commands;
using Prism.Events;
using RENTELIO.Selderex.Gui.ToI.Base;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using System.Diagnostics.Eventing.Reader;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using Unity;
using Telerik.Windows.Controls;
using RENTELIO.Base.Enums;
using System.Windows;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Client.Common.Contracts;
using System.Windows.Controls;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Types.Common;

namespace RENTELIO.Selderex.Gui.ToI.Lines.ViewModels
{
	public class ByPositionVM : Base.ToIVMBase, Prism.Regions.IRegionMemberLifetime
	{
		private readonly IUnityContainer _Container;
		private IPlayerSelectorService _PlayerSelectorService;
		private RENTELIO.Types.Common.ClockUpdateInfo _LastClockUpdate;

		public ByPositionVM(IUnityContainer c)
		{
			_Container = c;
		}

		/// <summary>
		/// Chooses the home selector on the home client and the guest selector otherwise, then
		/// fills the list. It has to run before any handler can call updatePlayers.
		/// </summary>
		private void PerformInit()
		{
			if (TimeOnIceService.IsHomeClient)
			{
				_PlayerSelectorService = _Container.Resolve<IPlayerSelectorServiceHome>();
			}
			else
			{
				_PlayerSelectorService = _Container.Resolve<IPlayerSelectorServiceGuest>();
			}
			updatePlayers();
		}

		/// <summary>
		/// Asks the selector for regular players only (OnlyPlayers) at the base class's current
		/// period and time. It converts them to time-on-ice players for that same moment and wraps
		/// each one in a button DTO.
		/// </summary>
		private void updatePlayers()
		{
			var list = new ByPositionList();

			var players = _PlayerSelectorService.GetAllPlayers(EnabledSelectPlayers.OnlyPlayers, CurrentPeriod, CurrentTime);
			
			var totoiplayers = PlayerInfoService.TranslateToToIPlayers(players, CurrentPeriod, CurrentTime);

			totoiplayers.ForEach(x => list.Add(new SelectPlayerButtonDTO(x)));

			Players = list;
		}

		#region overrides
		/// <summary>
		/// False lets Prism drop this view from its region when the user navigates away, instead of
		/// keeping it alive.
		/// </summary>
		public override bool KeepAlive => false;
		#endregion

		#region translatable strings for controls

		public string PositionLW_Label
		{
			get => Translator.Translate("Left wing");
		}

		public string PositionCE_Label
		{
			get => Translator.Translate("Center");
		}

		public string PositionRW_Label
		{
			get => Translator.Translate("Right wing");
		}

		public string PositionLD_Label
		{
			get => Translator.Translate("Left defensemen");
		}

		public string PositionRD_Label
		{
			get => Translator.Translate("Right defensemen");
		}

		public string PositionGK_Label
		{
			get => Translator.Translate("Goalkeepers");
		}

		#endregion

		#region commands

		public DelegateCommand<SelectedPlayer> PerformShiftCommand { get; set; }

		private void subscribeCommands()
		{
			PerformShiftCommand = new DelegateCommand<SelectedPlayer>(performShift);
			RaisePropertyChanged(string.Empty); // the view was bound before these were built: an empty name refreshes all its bindings
		}

		/// <summary>
		/// Shifts an player on ice according to the input parameter
		/// </summary>
		/// <param name="obj">The player to be shifted inn or off the ice</param>
		private void performShift(SelectedPlayer obj)
		{
			ShiftPlayer(obj, null, true);
		}
		#endregion

		#region events

		public void subscribeEvents()
		{
			// Clock steps are delivered on a background thread, so onClockStep runs off the UI
			// thread; the other handlers use the default thread option.
			Subscribe<ClockStepEvent>(x => onClockStep(x), ThreadOption.BackgroundThread);
			Subscribe<RENTELIO.Selderex.Client.ToI.Events.PlayersShiftedEvent>(x => onPlayersShift(x));
			// Taking a player out of the game refreshes the list the same way a shift does;
			// onPlayersShift never reads its argument, so passing null is fine.
			Subscribe<RENTELIO.Selderex.Client.ToI.Events.PlayerOutOfGameEvent>(x => onPlayersShift(null));
			Subscribe<GameInformationChangedEvent>(x => updatePlayers());
			Subscribe<RENTELIO.Selderex.Client.ToI.Events.PeriodEndedEvent>(x => onPeriodEnded(x));
			Subscribe<UpdatePlayerEvent>(x => handleUpdatePlayer(x));
		}

		private void handleUpdatePlayer(UpdatePlayerEvent obj)
		{
			lock(this)
			{
				updatePlayers();
			}
		}

        private void onPeriodEnded(RENTELIO.Selderex.Client.ToI.Events.PeriodEndedEvent obj)
        {
			updatePlayers();
		}

        private void onPlayersShift(RENTELIO.Selderex.Client.ToI.Events.PlayersShiftedEvent obj)
		{
			updatePlayers();
		}

		/// <summary>
		/// Rebuilds only when the step moved the time in period below its value before the step.
		/// For example, TimeBeforeStep 600 with TimeInPeriod 599 refreshes, while equal values or
		/// an increase do not. A null TimeBeforeStep skips the check.
		/// </summary>
		private void onClockStep(ClockStepEvent obj)
		{
			if (GameTimeService.TimeBeforeStep != null)
			{
				if (GameTimeService.TimeBeforeStep.Value > GameTimeService.TimeInPeriod)
				{
					updatePlayers();
				}
			}
		}
		#endregion

		#region data bound

		private ByPositionList _Players;

		public ByPositionList Players
		{
			get { return _Players; }
			set { _Players = value; RaisePropertyChanged(() => Players); }
		}
		#endregion

		#region navigation
		public override bool IsNavigationTarget(Prism.Regions.NavigationContext navigationContext)
		{
			return true;
		}

		public override void OnNavigatedTo(Prism.Regions.NavigationContext navigationContext)
		{
			PerformInit();
			subscribeEvents();
			subscribeCommands();
		}
		#endregion
	}
}
