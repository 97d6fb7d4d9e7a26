/*
 * View model for the settings dialog; it edits a copy of the stored settings rather than the live
 * object. PerformInit takes a fresh copy and hooks its PropertyChanged, which sets ContentChanged
 * and, for the internal-clock setting, UseInternalClockChanged. performSave writes the copy back,
 * closes the window and forces a shutdown when the clock setting was touched. The remaining
 * members supply translated labels, read-only flags from the face-off and game information
 * services, and commands that open external pages or the support tool.
 */
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.CommonTypes.SettingsManager;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Manual;

namespace RENTELIO.Selderex.Gui.FaceOff.Settings.ViewModels
{
    public class SettingsVM : DialogVMBase
    {

        /// <summary>
        /// Opened through the shell by NavigateObvolinCommand.
        /// </summary>
        private const string ObvolinURL = "http://www.vendor.example";

        bool _ContentChanged;
        bool _UseInternalClockChanged;
        SELDEREXSettings _EditData;

        private ISettingsService _SettingsService;
        private IFaceOffService _FaceOffService;
        private ISupportProvider _SupportProvider;
        private IGameInformationService _GameInformationService;
        private readonly IShutdownService _ShutdownService;

        public SettingsVM(

            ISettingsService iss,
            IFaceOffService fo,
            IGameInformationService gis,
            IShutdownService sds,
            ISupportProvider supportProvider
            )
        {
            this._SettingsService = iss;
            this._FaceOffService = fo;
            this._GameInformationService = gis;

            this.NavigateObvolinCommand = new DelegateCommand(navigateObvolin);
            this.NavigateManual = new DelegateCommand(navigateToManual);

            // The lambda reads _SupportProvider only when the command runs, so the assignment
            // further down has already happened by then.
            this.LaunchTeamviewer = new DelegateCommand(() =>
                {
                    this._SupportProvider.LaunchTeamviewer();
                });

            this._ShutdownService = sds;
            this._SupportProvider = supportProvider;
        }

        #region COMMANDS
        public DelegateCommand NavigateObvolinCommand { get; private set; }
        public DelegateCommand NavigateManual { get; private set; }

        public DelegateCommand LaunchTeamviewer { get; private set; }
        #endregion

        public void PerformInit()
        {
            // Unhooks the previous copy first so a discarded copy can no longer set the change
            // flags.
            if (EditData != null)
            {
                EditData.PropertyChanged -= EditData_PropertyChanged;
            }

            // CreateCopy keeps edits away from the live settings until performSave, and the change
            // flags start false for each new copy.
            EditData = this._SettingsService.GetSettings().CreateCopy();
            this.ContentChanged = false;
            this.UseInternalClockChanged = false;

            if (EditData != null)
            {
                EditData.PropertyChanged += EditData_PropertyChanged;
            }

            // Raised again because the setter skips its notification when the new copy is the same
            // reference as before.
            this.RaisePropertyChanged(() => EditData);
        }

        #region TRANSLATIONS
        
        public string GameLogUser_Label
        {
            get { return this.Translator.Translate("Game opened by"); }
        }

        public string Header_Label           
        {
            get { return this.Translator.Translate("Face-Off Settings"); }
        }

        public string Yes_Title         
        {
            get { return this.Translator.Translate("Yes"); }
        }

        public string No_Title
        {
            get { return this.Translator.Translate("No"); }
        }

        public string EventsToDisplay_Title
        {
            get { return this.Translator.Translate("Events To Display"); }
        }

        public string EventsToCreate_Title
        {
            get { return this.Translator.Translate("Events To Create"); }
        }

        public string ShowZoneChange
        {
            get { return this.Translator.Translate("Zone Changes?"); }
        }

        public string ShowTeamChange
        {
            get { return this.Translator.Translate("Team Changes?"); }
        }

        public string CreateZoneEntry
        {
            get { return this.Translator.Translate("Zone Entries?"); }
        }

        public string ShowZoneEntries
        {
            get { return this.Translator.Translate("Zone Entries?"); }
        }

        public string ShowAllEvents
        {
            get { return this.Translator.Translate("All Periods?"); }
        }

        public string Save_Label
        {
            get { return this.Translator.Translate("Save"); }
        }

        public string UseInternalClock_Label
        {
            get { return this.Translator.Translate("Use internal?"); }
        }

        public string Clock_Title
        {
            get { return this.Translator.Translate("Gameclock"); }
        }
        #endregion

        /// <summary>
        /// Adds no validation, so nothing in this class blocks a save.
        /// </summary>
        protected override void ValidateSave()
        {
        }

        /// <summary>
        /// Any edit sets ContentChanged, and the flags stay set even if a value is changed back.
        /// For example, toggling UseInternalClock on and then off still sets
        /// UseInternalClockChanged, so saving forces a shutdown. A UseZoneEntries change re-raises
        /// ShowZoneEntrySettings, which derives from it and has no notification of its own.
        /// </summary>
        void EditData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            this.ContentChanged = true;

            if (e.PropertyName == Selderex.Client.Infrastructure.Base.PropertySupport.ExtractPropertyName(() => this.EditData.UseInternalClock))
            {
                this.UseInternalClockChanged = true;
            }

            if (e.PropertyName == Selderex.Client.Infrastructure.Base.PropertySupport.ExtractPropertyName(() => this.EditData.UseZoneEntries))
            {
                this.RaisePropertyChanged(() => ShowZoneEntrySettings);
            }
        }

        private void navigateObvolin()
        {
            // UseShellExecute must be true so the operating system opens the address with its
            // default handler instead of treating it as an executable.
            Process.Start(new ProcessStartInfo(ObvolinURL) { UseShellExecute = true });
        }

        private void navigateToManual()
        {
            string manualLink = this._SettingsService.ManualLink;
            // A null or empty link throws instead of starting a process.
            if (string.IsNullOrEmpty(manualLink)) throw new NullReferenceException("Manual link is missing!");

            Process.Start(new ProcessStartInfo(manualLink) { UseShellExecute = true });
        }

        public bool ShowZone {get; set;}

        public IList<Client.Common.CommonTypes.GameLogUserDisplay>  LoggedUsers
        {
            get 
	        { 
                // Read from the service on every get, so no copy is kept here.
                return this._GameInformationService.LoggedUsers;
	        }
        }

        public bool ContentChanged
        {
            get { return _ContentChanged; }
            set
            {
                _ContentChanged = value;
                RaisePropertyChanged(() => ContentChanged);
            }
        }

        public bool UseInternalClockChanged
        {
            get { return _UseInternalClockChanged; }
            set
            {
                _UseInternalClockChanged = value;
                RaisePropertyChanged(() => UseInternalClockChanged);
            }
        }
        
        public SELDEREXSettings EditData 
        { 
            get { return _EditData; }
            set
            {
                // Reference comparison: assigning the same object raises no notification.
                if (_EditData == value) return;
                _EditData = value;
                RaisePropertyChanged(() => EditData);                
            }
        
        }

        public bool ShowPossessionSettings
        {
            get
            {
                // Read live from the face-off service; no change notification is raised for it.
                return this._FaceOffService.UsePossession;
            }
        }

        public bool ShowZoneEntrySettings
        {
            // Reads the edited copy, so it follows unsaved edits; it is refreshed through
            // EditData_PropertyChanged.
            get { return EditData.UseZoneEntries; }
        }

        /// <summary>
        /// The copy is saved and the window closed before ForceShutdown, so a changed clock setting
        /// is stored before the shutdown begins.
        /// </summary>
        protected override void performSave()
        {
            this._SettingsService.Save(this.EditData);

            this.ContentChanged = false;

            this.CloseWindow(currentWindow, true);

            if (this.UseInternalClockChanged)
            {
                this._ShutdownService.ForceShutdown();
            }
        }
        
    }
}
