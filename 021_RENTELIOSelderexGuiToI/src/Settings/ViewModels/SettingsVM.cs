/*
 * View model for the time-on-ice settings dialog. PerformInit must run before the dialog is shown;
 * it loads an editable settings object into EditData through CreateCopy and watches it. Any
 * property change on that object sets ContentChanged, and a save through ISettingsService clears
 * it again. The view model also offers commands that open the manual link and the vendor site in
 * the shell, and one that launches remote support. It lists the users logged into the game.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using RENTELIO.Selderex.Client.Common.Contracts;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.ToI.Contracts.DuringGame;
using RENTELIO.Selderex.Client.ToI.Contracts;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Events;
using RENTELIO.Selderex.Client.ToI.Types;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.CommonTypes.SettingsManager;
using RENTELIO.Selderex.Client.ToI;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Manual;

namespace RENTELIO.Selderex.Gui.ToI.Settings.ViewModels
{
    public class SettingsVM : DialogVMBase
    {
        /// <summary>
        /// Opened through the shell by performNavigateObvolin.
        /// </summary>
        private const string ObvolinURL = "http://www.vendor-site.example";
        private IGameInformationService _GameInformationService;
        private ISupportProvider _SupportProvider;
        private ISettingsService _SettingsService;
        /// <summary>
        /// True after any edit of EditData since the last PerformInit or save.
        /// </summary>
        private bool _ContentChanged;
        private SELDEREXSettings _EditData;

        public SettingsVM(IGameInformationService gis, ISettingsService sett, ISupportProvider supportProvider)
        {
            _GameInformationService = gis;
            _SettingsService = sett;
            _SupportProvider = supportProvider;

            subscribeCommands();
        }

        public string Header_Label { get { return Translator.Translate("Time On Ice Settings"); } }
        public string GameLogUser_Label { get { return Translator.Translate("Game opened by"); } }
        public string Save_Label { get { return Translator.Translate("Save"); } }
        public string DisplayChat_Header { get { return Translator.Translate("Display Chat?"); } }
        public string Yes_Title { get { return Translator.Translate("Yes"); } }
        public string No_Title { get { return Translator.Translate("No"); } }
        public string ShowChat_Label { get { return Translator.Translate("Display Chat"); } }
        public string AllPeriods_Label { get { return Translator.Translate("All Periods?"); } }
        public string ShowEv_Label { get { return Translator.Translate("Events to show"); } }
        public string BothTeams_Label { get { return Translator.Translate("Both teams?"); } }
        public string SyncGamePenalties_Label { get { return Translator.Translate("Penalties from game?"); } }
        public string SyncPenalties_ToolTip { get { return Translator.Translate("Sync penalties against gameclient"); } }
        public string Sync_Label { get { return Translator.Translate("Events to sync"); } }

        public void PerformInit()
        {
            // remove events from old editdata
            if (EditData != null)
            {
                // Detaching first keeps edits on the previous settings object from still setting
                // ContentChanged.
                EditData.PropertyChanged -= EditData_PropertyChanged;
            }

            // create copy of settings
            EditData = _SettingsService.GetSettings().CreateCopy();

            // Reset after EditData is replaced, because assigning EditData raises this view
            // model's own change event and not EditData_PropertyChanged.
            ContentChanged = false;
            // add new event handler      
            if (EditData != null)
            {
                // Attached after the reset so that loading does not count as a change.
                EditData.PropertyChanged += EditData_PropertyChanged;
            }
        }

        private void EditData_PropertyChanged(object sender,
                                     PropertyChangedEventArgs e)
        {
            // Any property counts, and values are not compared with the saved ones, so changing a
            // value back still leaves ContentChanged true.
            ContentChanged = true;
        }

        private void subscribeCommands()
        {
            NavigateManual = new DelegateCommand(performNavigateManual);
            NavigateObvolinCommand = new DelegateCommand(performNavigateObvolin);
            // Needs no own method; the support provider does the whole launch.
            LaunchTeamviewer = new DelegateCommand(() => { _SupportProvider.LaunchTeamviewer(); });
        }

        private void performNavigateObvolin()
        {
            // UseShellExecute lets the shell open the URL in the default browser.
            Process.Start(new ProcessStartInfo(ObvolinURL) { UseShellExecute = true });
        }
        private void performNavigateManual()
        {
            string xmlLink = _SettingsService.ManualLink;
            if (String.IsNullOrEmpty(xmlLink))
            {
                // A null or empty link makes the command throw instead of starting a process.
                throw new NullReferenceException("Manual link is missing!");
            }

            // The link is handed to the shell, which opens it with whatever program is registered
            // for it.
            Process.Start(new ProcessStartInfo(xmlLink) { UseShellExecute = true });
        }

        public DelegateCommand NavigateManual { get; set; }
        public DelegateCommand NavigateObvolinCommand { get; set; }

        public DelegateCommand LaunchTeamviewer { get; private set; }

        protected override void performSave()
        {
            // Save runs in the first callback, and ContentChanged is cleared in the second, which
            // receives the first callback's result.
            Call<bool>(
                 () =>
                 {
                     _SettingsService.Save(EditData);
                     return true;
                 },
                 res =>
                 {
                     ContentChanged = false;
                 }
             );
        }

        public IList<GameLogUserDisplay> LoggedUsers
        {
            get
            {
                // Read from the service on every get; nothing is cached here.
                return _GameInformationService.LoggedUsers;
            }
        }

        public bool ContentChanged
        {
            get { return _ContentChanged; }
            set
            {
                // Has no equality check, so every assignment raises a notification.
                _ContentChanged = value;
                RaisePropertyChanged(() => ContentChanged);
            }
        }

        public SELDEREXSettings EditData
        {
            get { return _EditData; }
            set
            {
                // Reference comparison: assigning the same settings object again raises nothing.
                if (_EditData == value) { return; }
                _EditData = value;
                RaisePropertyChanged(() => EditData);
            }
        }
    }
}
