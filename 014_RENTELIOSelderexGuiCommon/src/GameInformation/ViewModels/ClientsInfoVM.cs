/*
 * Holds two bindable models: a view model for the game-information view, and a button state
 * object. The view model reads game and home/guest shot information from the client info service
 * in bind(), and calls bind() again on each navigation to the view and on each
 * InfoClientEventFilesChanged event. It exposes that information with "connected" flags and
 * translated labels. The button object keeps its command, tooltip and touch flag fixed after
 * construction, and its other properties raise change notifications.
 */
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.CommonTypes.GameInformation;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Selderex.Client.Infrastructure.Base;        
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;

namespace RENTELIO.Selderex.Gui.Common.GameInformation.ViewModels
{
    /// <summary>
    /// Game and Shot Information Module 
    /// </summary>
    public class ClientsInfoVM : ViewModelBase, INavigationAware, IRegionMemberLifetime
    {
        #region members

        private IClientInfoService _ClientInfoService;
        /// <summary>
        /// Read once from configuration in the constructor; when true, GameConnected is false
        /// whatever the service returns.
        /// </summary>
        private bool _IsGameClient;

        #endregion

        #region ctor

        public ClientsInfoVM(IEventAggregator ea, IClientInfoService cis, IClientConfiguration cc)
        {
            _ClientInfoService = cis;
            _IsGameClient = cc.IsGameClient;
        }

        protected override void OnServicesSet()
        {
            // The payload is ignored: any files-changed event causes a full re-read of all three
            // values from the service.
            EventSubscriptionsService.Subscribe<InfoClientEventFilesChanged>(payload => { bind(); });       
        }
        #endregion

        #region properties

        /// <summary>
        /// Each label getter calls the translator on every read, with no caching; keys such as
        /// "SSG: " are passed exactly as written, trailing colon and space included.
        /// </summary>
        public string Game_Label { get { return Translator.Translate("Game"); } }
        public string ShotsHome_Label { get { return Translator.Translate("ShotsHome"); } }
        public string ShotsGuest_Label { get { return Translator.Translate("ShotsGuest"); } }
        public string SSG_Label { get { return Translator.Translate("SSG: "); } }
        public string SPG_Label { get { return Translator.Translate("SPG: "); } }
        public string SBL_Label { get { return Translator.Translate("SBL: "); } }
        public string BDCK_Label { get { return Translator.Translate("BDCK: "); } }
        public string PPShots_Label { get { return Translator.Translate("PP (G/Shots): "); } }
        public string HomeSOG_Label { get { return Translator.Translate("Shots (Home): "); } }
        public string HomeSaves_Label { get { return Translator.Translate("Saves (Guest): "); } }
        public string GuestSOG_Label { get { return Translator.Translate("Shots (Guest): "); } }
        public string GuestSaves_Label { get { return Translator.Translate("Saves (Home): "); } }

        /// <summary>
        /// Assigns through the property setters, so each value raises its own notification only
        /// when it differs from the stored one. The three Connected flags have no backing fields,
        /// so they are raised every time. For example, if ShotsGuestInfo was set and the service
        /// now returns null, the setter raises ShotsGuestInfo and ShotsGuestConnected is then
        /// re-read as false.
        /// </summary>
        private void bind()
        {
            GameInfo = _ClientInfoService.GameClientInfo;
            ShotsHomeInfo = _ClientInfoService.ShotsHomeInfo;
            ShotsGuestInfo = _ClientInfoService.ShotsGuestInfo;

            RaisePropertyChanged(() => GameConnected);
            RaisePropertyChanged(() => ShotsHomeConnected);
            RaisePropertyChanged(() => ShotsGuestConnected);
        }
      
        private GameClientInfo _GameInfo;
        public GameClientInfo GameInfo
        {
            get
            {
                return _GameInfo;
            }

            set
            {
                // Uses the == operator on the info type, so assigning a value it considers equal
                // does not notify the view.
                if (_GameInfo == value)
                {
                    return;
                }

                _GameInfo = value;

                RaisePropertyChanged(() => GameInfo);
            }
        }

        public bool GameConnected
        {
            get
            {
                // Combines the service value with the configuration flag. With info present but
                // _IsGameClient true, the result is false; with info present and the flag false,
                // it is true.
                return GameInfo != null && !_IsGameClient;
            }
        }

        private ShotClientInfo _ShotsHomeInfo;
        public ShotClientInfo ShotsHomeInfo
        {
            get
            {
                return _ShotsHomeInfo;
            }

            set
            {
                if (_ShotsHomeInfo == value)
                {
                    return;
                }

                _ShotsHomeInfo = value;

                RaisePropertyChanged(() => ShotsHomeInfo);
            }
        }

        public bool ShotsHomeConnected
        {
            get
            {
                // Unlike GameConnected, this depends only on whether the service returned a value,
                // not on the client configuration.
                return ShotsHomeInfo != null;
            }
        }

        private ShotClientInfo _ShotsGuestInfo;
        public ShotClientInfo ShotsGuestInfo
        {
            get
            {
                return _ShotsGuestInfo;
            }

            set
            {
                if (_ShotsGuestInfo == value)
                {
                    return;
                }

                _ShotsGuestInfo = value;

                RaisePropertyChanged(() => ShotsGuestInfo);
            }
        }

        public bool ShotsGuestConnected
        {
            get
            {
                return ShotsGuestInfo != null;
            }
        }

        #endregion

        #region INavigationAware
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            // Returning true lets Prism reuse this existing instance for every navigation request
            // to this view instead of creating a new one.
            return true;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Rebinding here refreshes the data even if no files-changed event arrived while the
            // view was inactive.
            bind();
        }
        #endregion INavigationAware

    }

    /// <summary>
    /// Bindable state for one button: its command, tooltip and touch flag are set only by the
    /// constructor, while content, enabled, blinking, running and clock flags can change and notify
    /// the view.
    /// </summary>
    public class BlinkButtonDTO : NotificationObject
    {
        #region Ctor

        /// <summary>
        /// cmd defaults to null. Because assignments go through the setters, the false values given
        /// to the flags raise no notification on a new instance, since the backing fields already
        /// default to false. Content and IsEnabled raise notifications only when they differ from
        /// the defaults null and false.
        /// </summary>
        public BlinkButtonDTO(string content, string tooltip, bool isenabled, bool istouch, DelegateCommand cmd = null)
        {
            Command = cmd;
            Content = content;            
            HasTouchInput = istouch;
            IsBlinking = false;
            IsEnabled = isenabled;
            ToolTip = tooltip;
            GameClockExists = false;
            IsRunning = false;
        }

        #endregion

        #region Properties       

        /// <summary>
        /// Private setters with no notification, so the view reads these once and they never change
        /// after construction.
        /// </summary>
        public DelegateCommand Command { get; private set; }

        public string ToolTip { get; private set; }
        public bool HasTouchInput { get; private set; }

        private string _Content;
        public string Content
        {
            get { return _Content; }
            set 
            {
                // Skipping equal values prevents redundant change notifications; each setter below
                // follows the same guard-then-raise order.
                if (_Content == value)
                {
                    return;
                }

                _Content = value;
                RaisePropertyChanged(() => Content);
            }
        }

        private bool _IsEnabled;
        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set 
            {
                if (_IsEnabled == value)
                {
                    return;
                }

                _IsEnabled = value; 
                RaisePropertyChanged(() => IsEnabled);
            }
        }

        private bool _IsBlinking;
        public bool IsBlinking
        {
            get { return _IsBlinking; }
            set 
            {
                if (_IsBlinking == value)
                {
                    return;
                }

                _IsBlinking = value;
                RaisePropertyChanged(() => IsBlinking);
            }
        }

        private bool _IsRunning;
        public bool IsRunning
        {
            get { return _IsRunning; }
            set 
            {
                if (value == _IsRunning)
                {
                    return;
                }

                _IsRunning = value;
                RaisePropertyChanged(() => IsRunning);
            }
        }

        private bool _GameClockExists;

        public bool GameClockExists
        {
            get { return _GameClockExists; }
            set 
            {
                if (value == _GameClockExists)
                {
                    return;
                }

                _GameClockExists = value;
                RaisePropertyChanged(() => GameClockExists);
            }
        }

        #endregion Properties
    }
}
