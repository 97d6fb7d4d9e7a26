/*
 * Dialog model for registering a new icing or editing an existing one. SetupVM must run first: it
 * attaches the event, fills in a missing zone and game time, picks the period, preselects the
 * causing side and builds the commands. The user picks the left or right team, and one click can
 * also confirm. ValidateSave checks the team and the time against the chosen period and the game
 * clock. performSave writes the team and time back; for a new icing it also forces the current
 * period, saves, moves the zone to the causing team's side and clears the possession team.
 */
using Prism.Commands;
using Prism.Ioc;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.FaceOff;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Client.FaceOff.Events;
using RENTELIO.Selderex.Client.FaceOff.Types;
using RENTELIO.Selderex.Gui.FaceOff.Utility;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Infrastructure.Messages;
using System;
using System.Linq;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using System.Windows;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using Prism.Regions;
using RENTELIO.Selderex.Gui.FaceOff.Register.Views;
using System.Windows.Controls;
using Unity;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Selderex.Gui.FaceOff.Register.ViewModels
{
	public class RegisterIcingVM : DialogVMBase, IRegionMemberLifetime
	{

		ITeamService _TeamService;
		IPossessionService _PossessionService;
		IIntermissionService _IntermissionService;
		IFaceOffService _FaceOffService;
		IFaceOffDialogService _DialogService;
		IGameTimeService _GameTimeService;

		public IcingEvent _Icing;

		bool _IsEditing;



		public RegisterIcingVM(
			IPossessionService pos,
			IFaceOffService fo,
			ITeamService ts,
			IIntermissionService iis,
			IFaceOffDialogService fis, IUnityContainer c)
		{
			_TeamService = ts;
			_IntermissionService = iis;
			_FaceOffService = fo;
			_PossessionService = pos;
			_GameTimeService = c.Resolve<IGameTimeService>();
			_DialogService = fis;
		}

        public int currperno { get; set; }
        /// <summary>
        /// Finds the side by checking which team plays left in period currperno, so currperno must
        /// be set first. A null value clears the selection and throws.
        /// </summary>
        private void HandleSelectTeamByType(GameEnums.HomeGuest? t)
		{
			if (t != null)
			{
				if (t == GameEnums.HomeGuest.Home)
				{
					SelectedTeam = LeftTeam.IsHome ? TeamEnums.Side.Left : TeamEnums.Side.Right;
				}
				else if (t == GameEnums.HomeGuest.Guest)
				{
					SelectedTeam= LeftTeam.IsGuest ? TeamEnums.Side.Left : TeamEnums.Side.Right;
				}
			}
			else
			{
				SelectedTeam = null;
				throw new RENTELIO.Types.Infrastructure.Messages.MessageException(new Exception("None team should not be allowed!"));
			}

		}

		/// <summary>
		/// Without a window the click only selects a side; with one it also goes straight into
		/// performOKCommand, so a single click selects and confirms.
		/// </summary>
		private void HandleSetGuiltyTeam(TeamEnums.Side s, Window x)
		{
			SelectedTeam = s;
			if (x != null)
			{
				performOKCommand(x);
			}

		}

		private void registerCommands()
		{
			SetLeftTeam = new DelegateCommand<Window>(x => HandleSetGuiltyTeam(TeamEnums.Side.Left, x));
			SetRightTeam = new DelegateCommand<Window>(x => HandleSetGuiltyTeam(TeamEnums.Side.Right, x));
			SelectTeamByType = new DelegateCommand<GameEnums.HomeGuest?>(x => HandleSelectTeamByType(x));
			RaisePropertyChanged(string.Empty); // the window was bound before these were built: an empty name refreshes all its bindings
		}

		internal void SetupVM(IcingEvent i, bool edit)
		{
			
            _Icing = i;

			// A new icing with no zone takes the possession service's current zone, built from the
			// matching entry in the available zones.
			if (_Icing.Zone == null)
			{
				var zone = _PossessionService.GetCurrentZone();
				_Icing.Zone = _FaceOffService.AvailableZones.SingleOrDefault(x => x.Enum == zone).Construct();
			}

			_IsEditing = edit;

			// The time comes from the event when it has one, otherwise from the clock's current
			// time in the period, as a display string.
			GameTime = _Icing.GameTime.HasValue ? _Icing.GameTime.ToRENTELIOGameTimeFormat(true) : _GameTimeService.TimeInPeriod.ToRENTELIOGameTimeFormat(true);

			if (edit)
			{
				InitEditProperties();
			}
			else
			{
				// A new icing uses the running period and preselects the side that has possession.
				// With no possession the selection stays empty and nothing throws.
				currperno = _IntermissionService.CurrentPeriod.Number;
				var currentTeam = _PossessionService.GetCurrentTeam();
				if (currentTeam != null)
				{
					HandleSelectTeamByType(currentTeam);
				}
			}

			//Commands
			registerCommands();

		}

		

		void InitEditProperties()
		{
			// Editing keeps the event's own period, so the sides shown are the ones the teams
			// played on in that period.
			currperno = _Icing.Period.Number;
			SelectedTeam = _TeamService.GetSide(_Icing.Team, currperno);
		}

		#region Properties

		public DelegateCommand<Window> SetLeftTeam { get; set; }

		public DelegateCommand<Window> SetRightTeam { get; set; }

		public DelegateCommand<GameEnums.HomeGuest?> SelectTeamByType { get; set; }

		public string Header_Label => Translator.Translate("Register Icing");


		public string ChooseTeam_Label => Translator.Translate("Select causing team");

		public string RightTeam_Label => RightTeam.IsHome ?
			RightTeam.ShortName + "(K)" :
			RightTeam.ShortName + "(L)";

		public string LeftTeam_Label => LeftTeam.IsHome ?
			LeftTeam.ShortName + "(K)" :
			LeftTeam.ShortName + "(L)";

		/// <summary>
		/// Resolved from currperno on each read, so the teams and labels follow the period the
		/// dialog is set to.
		/// </summary>
		public Team LeftTeam => _TeamService.GetTeam(TeamEnums.Side.Left, currperno);

		public Team RightTeam => _TeamService.GetTeam(TeamEnums.Side.Right, currperno);


		string _GameTime;
		public string GameTime
		{
			get
			{
				return _GameTime;
			}
			set
			{
				if (value == _GameTime)
				{
					return;
				}

				_GameTime = value;

				RaisePropertyChanged(() => GameTime);
				RaisePropertyChanged(() => InputValid);
			}
		}
		TeamEnums.Side? _SelectedTeam = null;

		/// <summary>
		/// Null when the text cannot be parsed, which ValidateSave reports as an error.
		/// </summary>
		public int? GameTimeInSeconds => GameTime.ParseRENTELIOGameTime();

		public TeamEnums.Side? SelectedTeam
		{
			get { return _SelectedTeam; }
			set
			{
				if (value == _SelectedTeam)
				{
					return;
				}

				_SelectedTeam = value;
				RaisePropertyChanged(() => SelectedTeam);
				RaisePropertyChanged(() => InputValid);
			}
		}

		/// <summary>
		/// Looked up by number in the intermission service's periods and used for its actual
		/// length.
		/// </summary>
		private Period SelectedPeriod => _IntermissionService.Periods.FirstOrDefault(x => x.Number == currperno);

		public override bool InputValid => SelectedTeam.HasValue;
		#endregion

		#region Input Workflow

		/// <summary>
		/// Collects every error, then throws them together once. It rejects a missing side, a time
		/// that fails to parse or exceeds the period's actual length, or a time past the clock when
		/// the icing's period is the current or a later one. Example: with the clock at 300 seconds
		/// into period 2, an icing in period 2 at 360 seconds gives "Invalid Time"; in period 1 the
		/// same time only has to fit that period's length.
		/// </summary>
		protected override void ValidateSave()
		{
			var msg = new ExecutionResult();

			if (!SelectedTeam.HasValue)
			{
				msg.AddError("No team is selected");
			}

			if (!GameTimeInSeconds.HasValue || SelectedPeriod.ActualLength < GameTimeInSeconds)
			{
				msg.AddError($"Selected period length is {SelectedPeriod.ActualLength.ToRENTELIOGameTimeFormat(true)} ");
			}
			else
			{
				if ((GameTimeInSeconds > _GameTimeService.TimeInPeriod) && (_Icing.Period.Number >= _GameTimeService.CurrentPeriod))
				{
					msg.AddError($"Invalid Time");
                }
			}
				if (msg.HasMessages)
			{
				throw msg.CreateException();
			}
		}



		protected override void performSave()
		{
			// Left maps to LeftTeam and any other value to RightTeam, both resolved for currperno.
			_Icing.Team = (SelectedTeam == TeamEnums.Side.Left) ? LeftTeam : RightTeam;
			_Icing.GameTime = GameTime.ParseRENTELIOGameTime();

			
			if (!_IsEditing)
			{
				//Always on current period since this is a command we cannot register icing events on different periods than current one:
				_Icing.Period = _IntermissionService.CurrentPeriod;

				_FaceOffService.Save(_Icing, true);

				// Once a new icing is saved, the zone moves to the causing team's side at the
				// icing's time, and the current possession team is cleared.
				_PossessionService.SetCurrentZone(SelectedTeam == TeamEnums.Side.Left? GameEnums.Zone.Left:GameEnums.Zone.Right, _Icing.GameTime);
				_PossessionService.SetCurrentTeam(null, null, null, true);
			}
			else
			{
                // An edit only saves; the zone and possession stay as they are.
                _FaceOffService.Save(_Icing, true);
			}
        }

        
	}
	#endregion
}
