/*
 * Edits the application settings in a dialog and saves them through the settings service.
 * PerformInit loads action types and a copy of the current settings, then watches that copy so any
 * property change sets ContentChanged; performSave hands the copy to the service and clears the
 * flag. Because edits go to a copy, the stored settings stay as they were until a save. Three
 * commands open the vendor site, open the manual link from the settings service, or start remote
 * support through the support provider.
 */
using Prism.Commands;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.SettingsManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Events;
using Prism.Regions;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Manual;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Client.Shots.Types;

namespace RENTELIO.Selderex.Gui.Shots.Settings.ViewModels
{
	public class SettingsVM : DialogVMBase
	{
		const string ImpleoURL = "http://www.vendor.example";

		ISettingsService _SettingsService;
		IShotService _ShotService;
		IGameInformationService _GameInformationService;
		ISupportProvider _SupportProvider;

		public SettingsVM(ISettingsService ss, IShotService shs, IGameInformationService gis, ISupportProvider supportProvider)
		{
			_SettingsService = ss;
			_ShotService = shs;
			_GameInformationService = gis;
			_SupportProvider = supportProvider;

			NavigateImpleoCommand = new DelegateCommand(navigateImpleo);
			NavigateManual = new DelegateCommand(navigateToManual);
			LaunchTeamviewer = new DelegateCommand(() => _SupportProvider.LaunchTeamviewer());
		}
		
		public DelegateCommand NavigateImpleoCommand { get; private set; }
		public DelegateCommand NavigateManual { get; private set; }
		public DelegateCommand LaunchTeamviewer { get; private set; }

		public string Header => Translator.Translate("Settings");
        public string GameLogUser_Label => Translator.Translate("Game opened by");
        public string ShowBothTeamShots_Label => Translator.Translate("Both Teams?");
        public string ShowAllShotsLabel => Translator.Translate("All Periods?");
        public string ShotsToDisplay_Title => Translator.Translate("Shots To Display");
        public string DisplayChat_Header => Translator.Translate("Display Chat?");
        public string OnlyShowActionType_Label => Translator.Translate("Action type");
        public string All_Label => Translator.Translate("All");
        public string Yes_Title => Translator.Translate("Yes");
        public string No_Title => Translator.Translate("No");
        public string Save_Label => Translator.Translate("Save");
        public string ShowPossible_Label => Translator.Translate("Possible Gwy/Twy?");
        public string ValidateShotTime_Label => Translator.Translate("Validate Time?");
        public string EventsHelp_Title => Translator.Translate("Event Help/Validation");

        public void PerformInit()
		{
			// Detaches from the previous copy before it is replaced, so repeated calls leave only
			// one handler, on the current copy.
			if (EditData != null)
				EditData.PropertyChanged -= EditData_PropertyChanged;

			ActionTypes = _ShotService.ActionTypes(false);
			EditData = _SettingsService.GetSettings().CreateCopy();
			// Cleared after the copy is loaded, since a fresh copy has no unsaved edits.
			ContentChanged = false;

			if (EditData != null)
				EditData.PropertyChanged += EditData_PropertyChanged;
		}

		protected override void performSave()
		{
			// The first delegate returns true only because Call expects a result; the second
			// delegate takes that result and marks the edits as saved.
			Call<bool>(() =>
			{
				_SettingsService.Save(EditData);
				return true;
			}, x =>
			{
				ContentChanged = false;
			});
		}

		void EditData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			ContentChanged = true;
		}

		void navigateImpleo()
		{
			// With UseShellExecute set, the shell opens the address with its default handler
			// instead of trying to run it as an executable.
			Process.Start(new ProcessStartInfo(ImpleoURL) { UseShellExecute = true });
		}

		void navigateToManual()
		{
			var link = _SettingsService.ManualLink;
			// A null or empty link throws here rather than starting a process with nothing to
			// open.
			if (string.IsNullOrEmpty(link)) throw new NullReferenceException("Manual link is missing!");
			Process.Start(new ProcessStartInfo(link) { UseShellExecute = true });
		}

		public IList<GameLogUserDisplay> LoggedUsers
		{
			// Read from the game information service on each access; no change notification is
			// raised for it.
			get { return _GameInformationService.LoggedUsers; }
		}

		bool _ContentChanged;
		public bool ContentChanged
		{
			get
			{
				return _ContentChanged;
			}
			set
			{
				// Unlike the other setters here, this raises a notification even when the value is
				// unchanged.
				_ContentChanged = value;
				RaisePropertyChanged(() => ContentChanged);
			}
		}


		SELDEREXSettings _EditData;
		public SELDEREXSettings EditData
		{
			get
			{
				return _EditData;
			}
			set
			{
				if (_EditData == value) return;
				_EditData = value;
				RaisePropertyChanged(() => EditData);
			}
		}

		IList<ActionType> _ActionTypes;
		public IList<ActionType> ActionTypes
		{
			get
			{
				return _ActionTypes;
			}
			set
			{
				if (_ActionTypes == value) return;
				_ActionTypes = value;
				RaisePropertyChanged(() => ActionTypes);
			}
		}
	}
}
