/*
 * Backs the dialog for entering a game clock value. A caller first loads a GameTime through one of
 * the setCurrentTime overloads, which stores it in GameClockEvent and fills the bound Time and
 * PeriodDisplay strings. The user then edits Time, and GameTimeValid is re-announced on each
 * change. The OK command runs save, which converts the text back into TimeInPeriod on the same
 * GameTime, saves it through the game event service and closes the window. Cancel closes the
 * window without saving.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using Prism.Commands;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Game;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Game.Types;
using RENTELIO.Selderex.Client.Game.Utility;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Types.Contracts;
using Unity;
using ConvertersHelper = RENTELIO.Selderex.Client.Game.Utility.Converters;

namespace RENTELIO.Selderex.Gui.Game.MainMenu.ViewModels
{
    public class EnterGameTimeViewModel : ViewModelBase
    {
        private IGameEventService _GameEventService;
        private IGameInformationService gameinformationservice;
        private IIntermissionService _IntermissionService;
        private IGuiSetup guisetup;
        /// <summary>
        /// Used in both directions: it turns TimeInPeriod into the edit text, and turns the edited
        /// text back into TimeInPeriod on save.
        /// </summary>
        private ConvertersHelper _Converters;

        public GameTime GameClockEvent { get; private set; }

        public EnterGameTimeViewModel(IUnityContainer container)
        {
            // Dependency injecting services
            guisetup = container.Resolve<IGuiSetup>();
            gameinformationservice = container.Resolve<IGameInformationService>();
            _GameEventService = container.Resolve<IGameEventService>();
            _IntermissionService = container.Resolve<IIntermissionService>();
            _Converters = container.Resolve<Client.Game.Utility.Converters>();

            SetServices(
                 container.Resolve<IMessageBoxService>(),
                 container.Resolve<ITranslator>(),
                 container.Resolve<IEventSubscriptionsService>(),
                 container.Resolve<IDisposeableRegistrationService>()
                 );

            // save is handed to the base class as the OK handler, while Cancel is built here. Both
            // take the dialog Window as their parameter so they can close it.
            CreateOkWindowCommand(save);
            CancelCommand = new DelegateCommand<Window>(cancel);
        }

        public DelegateCommand<Window> CancelCommand { get; private set; }

        public BitmapFrame Icon
        {
            get
            {
                return guisetup.ApplicationIcon;
            }
        }

        public String Title
        {
            get
            {
                return Translator.Translate("Enter Game Time");
            }
        }

        private string _Header;
        public String Header
        {
            get
            {
                return _Header;
            }
            set
            {
                if( _Header == value)
                {
                    return;
                }
                _Header = value;
                RaisePropertyChanged(() => Header);
            }
        }

        public String Time_Header
        {
            get
            {
                return Translator.Translate("Time");
            }
        }
        public String Period_Header
        {
            get
            {
                return Translator.Translate("Per.");
            }
        }
        public String Period_ToolTip
        {
            get
            {
                return Translator.Translate("Period");
            }
        }


        public String LabelOKButton
        {
            get
            {
                return Translator.Translate("OK");
            }
        }
        public String LabelCancelButton
        {
            get
            {
                return Translator.Translate("Cancel");
            }
        }

        public void setCurrentTime()
        {
            // Uses the live clock: the time in period comes from the game information service, and
            // the period number comes from the intermission service's current period.
            setCurrentTime(gameinformationservice.CurrentTimeInPeriod, _IntermissionService.CurrentPeriod.Number);
        }
        public void setCurrentTime(Int32 timeInPeriod, Int32 currentPeriodNumber)
        {
            // A fresh GameTime gets only these two fields set; any other fields keep their
            // defaults when it is later saved.
            GameTime time = new GameTime();
            time.PeriodNumber = currentPeriodNumber;
            time.TimeInPeriod = timeInPeriod;

            setGameTimeEvent(time);
        }
        public void setCurrentTime(GameTime gameclockevent)
        {
            // Keeps the caller's own instance. save writes the new TimeInPeriod into this same
            // object, so the caller sees the change.
            setGameTimeEvent(gameclockevent);
        }
        /// <summary>
        /// All three overloads funnel through here. It must run before save, because save reads
        /// GameClockEvent.
        /// </summary>
        private void setGameTimeEvent(GameTime gtEvent, String header = null)
        {
            GameClockEvent = gtEvent;
            // Assigning Time also raises GameTimeValid, so the OK state reflects the loaded value
            // before any edit.
            Time = _Converters.TimeToMMSS(GameClockEvent.TimeInPeriod, false);
            PeriodDisplay = Translator.Translate("Period {0}", GameClockEvent.PeriodNumber);
            // When the header is reported blank, the default title is used; any other header is
            // itself passed through the translator.
            if (header.IsNullOrEmpty())
            {
                Header = Translator.Translate("Set game time");
            }
            else
            {
                Header = Translator.Translate(header);
            }
            // The name matches the _ElementTag the views assign, so their focus handler can move
            // focus to the time box.
            SetFocus("TimeInputBox");
        }

        public bool GameTimeValid
        {
            get
            {
                // True only for exactly four characters: "1230" passes, while "123" or "12:30"
                // does not.
                return Time.Length == 4;
            }
        }

        private string _Time;
        public string Time
        {
            get
            {
                return _Time;
            }
            set
            {
                if (_Time == value) return;
                _Time = value;
                RaisePropertyChanged(() => Time);
                // GameTimeValid is computed from Time, so it is announced together with it;
                // otherwise bindings on it would go stale.
                RaisePropertyChanged(() => GameTimeValid);
            }
        }

        private string _PeriodDisplay;
        public string PeriodDisplay
        {
            get
            {
                return _PeriodDisplay;
            }
            set
            {
                if (_PeriodDisplay == value) return;
                _PeriodDisplay = value;
                RaisePropertyChanged(() => PeriodDisplay); ;
            }
        }

        /// <summary>
        /// The text is converted and written into GameClockEvent before Save is called. The window
        /// is closed only in the second delegate given to Call, after the save delegate has
        /// returned.
        /// </summary>
        private void save(Window currentWindow)
        {
            Call(() =>
            {
                // The period passed is GameClockEvent.PeriodNumber, the period of the
                // edited event, which may differ from the current period.
                var timeinperiod = _Converters.MMSSToTimeInPeriod(Time, GameClockEvent.PeriodNumber);
                GameClockEvent.TimeInPeriod = timeinperiod;
                _GameEventService.Save(GameClockEvent);
                return true;
            }, (x) =>
            {
                currentWindow.Close();
            }
            );
        }

        private void cancel(Window currentWindow)
        {
            currentWindow.Close();
        }
    }
}
