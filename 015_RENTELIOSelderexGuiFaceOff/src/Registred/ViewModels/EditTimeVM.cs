/*
 * Dialog view model for changing the game time and period of one registered event. SetEvent must
 * run before the dialog is used: it loads the periods, shows the event's time as text and selects
 * the event's current period. On save, performSave first copies the edited text and period back
 * onto the event. It then validates those copied values and passes the event to the face-off
 * service. The order matters because validateSave reads only the event's fields, not the dialog's
 * properties.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame;
using RENTELIO.Selderex.Client.FaceOff.Types;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.FaceOff.Registred.ViewModels
{
    public class EditTimeVM : DialogVMBase
    {
        #region FIELDS

        private IFaceOffService _FaceOffService;

        private IIntermissionService _IntermissionService;

        private EventBase _CurrentEvent;

        private string _GameTime;

        private List<Period> _Periods;

        private Period _SelectedPeriod;

        #endregion

        #region CONSTRUCTOR
        public EditTimeVM(
            IFaceOffService fos,
            IIntermissionService iis
            )
        {
            _FaceOffService = fos;

            _IntermissionService = iis;
        }
        #endregion

        #region REGION LABELS

        public string Header_Label
        {
            get { return Translator.Translate("Change Time"); }
        }
        public string Time_Label
        {
            get { return Translator.Translate("Time"); }
        }
        public string Period_Label
        {
            get { return Translator.Translate("Period"); }
        }
        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Private despite its region; called only from SetEvent. Orders periods by Number from
        /// highest to lowest, so periods 1, 2, 3 appear as 3, 2, 1.
        /// </summary>
        private void init()
        {
            Periods = _IntermissionService.Periods.
                OrderByDescending(x => x.Number).
                ToList();
        }

        #endregion

        #region COMPUTED PROPERTIES

        /// <summary>
        /// Returns false in every case as written.
        /// </summary>
        public bool CanChangePeriod
        {
            get
            {
                return false;
            }
        }

        public EventBase CurrentEvent
        {
            get
            {
                return _CurrentEvent;
            }
            set
            {
                // The equality guard raises PropertyChanged only on a real change; the same
                // pattern is used by the other setters here.
                if (_CurrentEvent == value) return;
                _CurrentEvent = value;
                RaisePropertyChanged(() => CurrentEvent);
            }
        }

        // Time in the format RENTELIO expects XX:XX:XX
        public string GameTime
        {
            get
            {
                return _GameTime;
            }
            set
            {
                if (_GameTime == value) return;
                _GameTime = value;
                RaisePropertyChanged(() => GameTime);
            }
        }

        public List<Period> Periods
        {
            get
            {
                return _Periods;
            }
            set
            {
                if (_Periods == value) return;
                _Periods = value;
                RaisePropertyChanged(() => Periods);
            }
        }

        public Period SelectedPeriod
        {
            get
            {
                return _SelectedPeriod;
            }
            set
            {
                if (_SelectedPeriod == value) return;
                _SelectedPeriod = value;
                RaisePropertyChanged(() => SelectedPeriod);
            }
        }

        #endregion

        #region METHODS

        // Set the event whose time is edited
        internal void SetEvent(EventBase ev)
        {
            // Periods must be loaded before the SingleOrDefault lookup below, because that lookup
            // searches Periods.
            init();

            CurrentEvent = ev;

            GameTime = ev.GameTime.ToRENTELIOGameTimeFormat(true);

            // Matches by period number, not by reference. The result is null when no loaded period
            // has that number, and SingleOrDefault throws if two periods share it.
            SelectedPeriod = Periods.
                SingleOrDefault(x => x.Number == ev.Period.Number);
        }

        private void setEventData()
        {
            // The parse result is written straight onto the event; validateSave then treats a
            // GameTime without a value as invalid input.
            CurrentEvent.GameTime = GameTime.ParseRENTELIOGameTime();

            CurrentEvent.Period = SelectedPeriod;
        }

        private void validateSave()
        {
            // MessageException aborts the save before the service is called, so nothing is saved
            // when either check fails.
            if (!CurrentEvent.GameTime.HasValue)
            {
                throw new MessageException("Invalid Game Time");
            }

            if (CurrentEvent.Period == null)
            {
                throw new MessageException("You must select a period");
            }
        }
        #endregion

        #region COMMAND IMPLEMENTATIONS

        protected override void performSave()
        {
            // Copy first, then validate, then save; validating first would check the event's old
            // values instead of the edited ones.
            setEventData();

            validateSave();

            _FaceOffService.Save(
                CurrentEvent,
                true);
        }


        #endregion
    }


}
