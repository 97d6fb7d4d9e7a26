/*
 * Holds the home, none or guest team choice for a view and broadcasts it through
 * TeamSelectedEvent. The three commands and both navigation callbacks all go through selectTeam.
 * selectTeam ignores unchanged values and publishes only when firstSelection is given and
 * sendEvent is true. On navigation the choice is restored from the SelectedTeam parameter, and it
 * is reset to none when navigating away.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System;
using System.Linq.Expressions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using Unity;

namespace RENTELIO.Selderex.Gui.Game.DuringGame.ViewModels
{
	public class SelectTeamViewModel : ViewModelBase, INavigationAware
	{
		private IUnityContainer _Container;
		private IEventAggregator _EventAggregator;
		private IGameInformationService _GameInformationService;

		public SelectTeamViewModel(IUnityContainer container)
		{
			_Container = container;
			_EventAggregator = _Container.Resolve<IEventAggregator>();
			_GameInformationService = _Container.Resolve<IGameInformationService>();

			// Clicks publish with FirstSelection false, while the navigation callbacks pass true.
			SelectHomeCommand = new DelegateCommand(() =>
				{ selectTeam(RENTELIO.Base.Enums.GameEnums.HomeGuest.Home, false, true); });

			SelectNoneCommand = new DelegateCommand(() =>
				{ selectTeam(null, false, true); });

			SelectGuestCommand = new DelegateCommand(() =>
				{ selectTeam(RENTELIO.Base.Enums.GameEnums.HomeGuest.Guest, false, true); });
		}

		public DelegateCommand SelectHomeCommand { get; private set; }

		public DelegateCommand SelectNoneCommand { get; private set; }

		public DelegateCommand SelectGuestCommand { get; private set; }

		public string HomeTeam_Title
		{
			get { return _Container.Resolve<IHomeTeamService>().Team.DisplayNameMaxLength; }
		}

		public string GuestTeam_Title
		{
			get { return _Container.Resolve<IGuestTeamService>().Team.DisplayNameMaxLength; }
		}

		public string None_Title
		{
			get { return Translator.Translate("Select Team..."); }
		}

		private void selectTeam(RENTELIO.Base.Enums.GameEnums.HomeGuest? team, bool? firstSelection, bool sendEvent)
		{
			// Example: if SelectedTeam is already Home, a Home click returns here and nothing is
			// published.
			if (SelectedTeam == team) return;

			SelectedTeam = team;

			// Passing null for firstSelection updates the state silently. The TeamSelectedEvent
			// subscription relies on this, so an incoming selection is not published again.
			if (firstSelection != null && sendEvent)
				fireEvent((bool)firstSelection);
		}

		private RENTELIO.Base.Enums.GameEnums.HomeGuest? _SelectedTeam;

		public RENTELIO.Base.Enums.GameEnums.HomeGuest? SelectedTeam
		{
			get { return _SelectedTeam; }
			set
			{
				if (_SelectedTeam == value) return;
				_SelectedTeam = value;

				// All three flags are raised because each is derived from SelectedTeam.
				raiseSelectedChanges();
			}
		}

		private void raiseSelectedChanges()
		{
			RaisePropertyChanged(() => HomeSelected);
			RaisePropertyChanged(() => NoneSelected);
			RaisePropertyChanged(() => GuestSelected);
		}

		private void fireEvent(bool firstSelection)
		{
			var ev = _EventAggregator.GetEvent<TeamSelectedEvent>();
			ev.Publish(new TeamSelectedEvent { Team = SelectedTeam, FirstSelection = firstSelection });
		}

		public bool HomeSelected
		{
			get { return SelectedTeam == RENTELIO.Base.Enums.GameEnums.HomeGuest.Home; }
		}

		public bool NoneSelected
		{
			get { return SelectedTeam == null; }
		}

		public bool GuestSelected
		{
			get { return SelectedTeam == RENTELIO.Base.Enums.GameEnums.HomeGuest.Guest; }
		}

		#region Interface implementations

		public bool IsNavigationTarget(NavigationContext navigationContext)
		{
			return true;
		}

		public void OnNavigatedFrom(NavigationContext navigationContext)
		{
			// Clears the choice and publishes none with FirstSelection true, unless none was
			// already selected.
			selectTeam(null, true, true);
		}

		public void OnNavigatedTo(NavigationContext navigationContext)
		{
			RENTELIO.Base.Enums.GameEnums.HomeGuest? selectedTeam = null;

			var selectedTeamString = navigationContext.Parameters["SelectedTeam"] as string;
			// Parsing ignores case, so home or HOME gives Home; text that is not a HomeGuest name
			// makes Enum.Parse throw.
			if (selectedTeamString.HasValue())
				selectedTeam = (RENTELIO.Base.Enums.GameEnums.HomeGuest)Enum.Parse(typeof(RENTELIO.Base.Enums.GameEnums.HomeGuest), selectedTeamString, true);

			var subscribeToTeamEventString = navigationContext.Parameters["SubscribeToTeamEvent"] as string;
			// With SubscribeToTeamEvent set to true, this view follows selections published
			// elsewhere, handled on the UI thread, and the subscription is registered with
			// EventSubscriptionsService.
			if (!string.IsNullOrEmpty(subscribeToTeamEventString) && Convert.ToBoolean(subscribeToTeamEventString))
			{
				var teamSelectedEvent = _EventAggregator.GetEvent<TeamSelectedEvent>();
				EventSubscriptionsService.AddSubscription(teamSelectedEvent.Subscribe(x => selectTeam(x.Team, null, false), ThreadOption.UIThread));
			}

			// Without a SelectedTeam parameter this selects none, which publishes only if a team
			// was chosen before.
			selectTeam(selectedTeam, true, true);
		}

		#endregion Interface implementations
	}
}
