/*
 * Edits the application settings on an object returned by the settings service and tracks whether
 * anything changed since the last load or save. The constructor loads that object right away.
 * Every property change on it sets ContentChanged, saving writes it back and clears the flag, and
 * undo replaces it with a newly fetched one. Navigation only announces the view through
 * ViewChangedEvent, so settings are not reloaded on each visit. Other commands open an external
 * link and start a remote support tool through the support provider.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using RENTELIO.Selderex.Client.Common.CommonTypes.SettingsManager;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Manual;
using RENTELIO.Selderex.Gui.AdminTool.Settings.Views;
using RENTELIO.Selderex.Gui.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.AdminTool.Settings.ViewModels
{
    [ExcludeFromCodeCoverage(Justification = "No tests required")]
    public class SettingsVM : ViewModelBase, INavigationAware
    {
        private const string ImpleoURL = @"http://www.supplier.example";

        private readonly ISettingsService _SettingsService;
        private readonly IEventAggregator _EventAggregator;
        private ISupportProvider _SupportProvider;

        /// <summary>
        /// Dirty flag: true after any property of the current settings object changes; false after
        /// load, undo or save.
        /// </summary>
        private bool _ContentChanged;
        private SELDEREXSettings _Settings;

        public SettingsVM(ISettingsService ss, IEventAggregator ea, ISupportProvider supportProvider)
        {
            _SettingsService = ss;
            _EventAggregator = ea;
            _SupportProvider = supportProvider;

            NavigateImpleoCommand = new DelegateCommand(navigateImpleo);
            PerformSaveCommand = new DelegateCommand(performSave);
            UndoCommand = new DelegateCommand(performUndo);
            LaunchTeamviewer = new DelegateCommand(()=> { _SupportProvider.LaunchTeamviewer(); });
            performInit();

        }

        #region public properties

        public string Header_Label
        {
            get { return Translator.Translate("AdminTool Settings"); }
        }

        public string Yes_Title
        {
            get { return Translator.Translate("Yes"); }
        }

        public string No_Title
        {
            get { return Translator.Translate("No"); }
        }

        public string Save_Label
        {
            get { return Translator.Translate("Save"); }
        }

        public string ShowDisplayList
        {
            get { return Translator.Translate("EventList?"); }
        }

        public string Show_Title
        {
            get { return Translator.Translate("Show"); }
        }

        public string Undo_Label
        {
            get { return Translator.Translate("Undo"); }
        }


        #endregion

        #region public Commands

        public DelegateCommand NavigateImpleoCommand { get; private set; }
        public DelegateCommand LaunchTeamviewer { get; private set; }

        public DelegateCommand PerformSaveCommand { get; private set; }
        public DelegateCommand UndoCommand { get; private set; }

        #endregion

        #region private methods

        private void navigateImpleo()
        {
            // UseShellExecute lets the operating system open the link with its default handler.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(ImpleoURL) { UseShellExecute = true });
        }

        /// <summary>
        /// Discards unsaved edits by loading the settings again; nothing is written.
        /// </summary>
        private void performUndo()
        {
            performInit();
        }

        /// <summary>
        /// Passes the edited object to the service. The dirty flag is reset in the callback that
        /// receives Save's result.
        /// </summary>
        private void performSave()
        {
            Call(() =>
            {
                _SettingsService.Save(Settings);
                return true;
            },
            res =>
            {
                ContentChanged = false;
            });
        }

        private void Bind()
        {
            _EventAggregator.GetEvent<ViewChangedEvent>().Publish(new ViewChangedEvent
            {
                ViewName = typeof(SettingsView).FullName
            });
        }

        private void performInit()
        {
            Call(
                () =>
                {
                    if (Settings != null)
                    {
                        // Detaching from the old object stops it from flagging changes once it is
                        // replaced.
                        Settings.PropertyChanged -= Settings_PropertyChanged;
                    }
                    // The view edits the object returned by CreateCopy, and Save later passes that
                    // same object back.
                    return _SettingsService.GetSettings().CreateCopy();
                },
                res =>
                {
                    // Assigning null first raises a change notification for the cleared value
                    // before the new object is set and announced.
                    Settings = null;
                    Settings = res;
                    Settings.PropertyChanged += Settings_PropertyChanged;
                    // Reset after subscribing, because loading itself is not an edit.
                    ContentChanged = false;
                });
        }

        void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ContentChanged = true;
        }


        #endregion

        #region properties

        public bool ContentChanged
        {
            get { return _ContentChanged; }
            set
            {
                _ContentChanged = value;
                RaisePropertyChanged(() => ContentChanged);
            }
        }


        public SELDEREXSettings Settings
        {
            get { return _Settings; }
            set
            {
                _Settings = value;
                RaisePropertyChanged(() => Settings);
            }
        }


        #endregion

        #region INavigationAware

        /// <summary>
        /// Only announces the view; settings come from the constructor load or from undo.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            Bind();
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        #endregion
    }
}
