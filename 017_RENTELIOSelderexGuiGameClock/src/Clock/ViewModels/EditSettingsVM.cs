/*
 * Backs the settings dialog. It loads the clock service's settings and this machine's serial port
 * names, and lets the user test the start/stop button by watching the CTS line of the selected
 * port. A SelectedPort change that reaches Me_PropertyChanged reopens the port through
 * updateSerialPort and refreshes the labels that depend on it. PinChanged events update
 * IsCtsHolding and latch HasPressed. Saving writes the chosen port into the settings and hands
 * them back to the service. The caller must call CloseSerialPort once the dialog is closed.
 */
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Windows;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.GameClock.Contracts;
using RENTELIO.Selderex.Client.GameClock.Types;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Infrastructure.Messages;
using IO = System.IO;

namespace RENTELIO.Selderex.Gui.GameClock.Clock.ViewModels
{
    public class EditSettingsVM : DialogVMBase
    {
        private IGameClockService _GameClockService;
        /// <summary>
        /// Port opened for the button test. It is disposed before each reopen, on a failed open,
        /// and by CloseSerialPort.
        /// </summary>
        private IO.Ports.SerialPort _SerialPort;

        private List<string> _AvailablePorts;
        private string _SelectedPort;
        private Settings _Settings;
        /// <summary>
        /// _IsCtsHolding mirrors the CTS line of the open port. _HasPressed becomes true once that
        /// line changes, and is also set true when no port is selected.
        /// </summary>
        private bool _IsCtsHolding, _HasPressed;
        /// <summary>
        /// A non-empty value makes HasError true.
        /// </summary>
        private string _ErrorText;

        public EditSettingsVM(IGameClockService gcs)
        {
            _GameClockService = gcs;
            this.OpenEvalFileCommand = new DelegateCommand(this.performOpenEvalFileCommand);
            this.ReconnectGameClock_Command = new DelegateCommand(this.performReconnect);
        }

        /// <summary>
        /// Loads the stored settings and the serial ports present on this machine. Selecting the
        /// stored port opens it for the button test.
        /// </summary>
        public void Init()
        {
            // Settings is assigned first so IsPortChanged has something to compare against.
            // SelectedPort is assigned last so the port opens against loaded settings. If the
            // stored port equals the current selection, for example both null on first use, the
            // setter sees no change and no port is opened.
            this.Settings = _GameClockService.Settings;
            this.AvailablePorts = IO.Ports.SerialPort.GetPortNames().ToList();
            this.SelectedPort = this.Settings.ButtonPort;
        }

        /// <summary>
        /// Asks the service to reconnect. Any exception goes to HandleException instead of leaving
        /// the command.
        /// </summary>
        private void performReconnect()
        {
            try
            {
                _GameClockService.ReconnectToBroadCast();
            }
            catch (System.Exception ex)
            {
                HandleException(ex);
            }
        }

        public DelegateCommand OpenEvalFileCommand { get; private set; }
        public DelegateCommand ReconnectGameClock_Command { get; private set; }

        /// <summary>
        /// These labels are fixed English text. The labels from Calibration_Label onward go through
        /// Translator.
        /// </summary>
        public string Header_Label { get { return string.Format("Settings"); } }
        public string ButtonPort_Label { get { return string.Format("Clock controller port"); } }
        public string NotConnected_Label { get { return string.Format("Not connected"); } }
        /// <summary>
        /// For example, with "COM3" selected and CTS high this reads "'COM3': Pressed".
        /// </summary>
        public string ButtonState_Label { get { return string.Format("'{0}': {1}", this.SelectedPort, this.IsCtsHolding ? "Pressed" : "Not pressed"); } }
        public string PressButton_Label { get { return string.Format("Press the Start/Stop button"); } }
        /// <summary>
        /// Gives an empty string when no port is selected, so the view shows nothing.
        /// </summary>
        public string HasPressedButton_Label { get { if (!string.IsNullOrEmpty(SelectedPort)) return string.Format("Signal from '{0}' received", this.SelectedPort); else return string.Empty; } }

        public string CountDirection_Label { get { return string.Format("Count direction"); } }
        public string Downwards_Label { get { return string.Format("Downwards"); } }
        public string Upwards_Label { get { return string.Format("Upwards"); } }

        public string Calibration_Label { get { return this.Translator.Translate("Calibration"); } }
        public string Evaluate_Label { get { return this.Translator.Translate("Evaluate time/diff"); } }

        public string Yes_Label { get { return this.Translator.Translate("Yes"); } }
        public string No_Label { get { return this.Translator.Translate("No"); } }

        public string DiffPercents_Label { get { return this.Translator.Translate("Diff comp. (%)"); } }

        public string OpenEvalFile_Label { get { return this.Translator.Translate("Open file"); } }

        public string ReconnectGameClock_Label { get { return this.Translator.Translate("Reconnect GameClock"); } }

        /// <summary>
        /// Clears the old error, then either resets the test state for "no port" or opens the
        /// selected port. Any failure is turned into ErrorText rather than thrown.
        /// </summary>
        private void updateSerialPort()
        {
            this.ErrorText = string.Empty;

            try
            {
                // The previous port is released before another one is opened. Reselecting the same
                // name would otherwise try to open a port this object still holds.
                if (_SerialPort != null)
                    _SerialPort.Dispose();

                // With no port selected, CTS is shown as released and HasPressed is set true.
                if (string.IsNullOrEmpty(this.SelectedPort))
                {
                    this.IsCtsHolding = false;
                    this.HasPressed = true;
                }
                else
                {
                    _SerialPort = new System.IO.Ports.SerialPort(this.SelectedPort);
                    _SerialPort.Open();
                    // The current CTS state is read before subscribing. The first PinChanged then
                    // compares against the real line state and not a stale one. HasPressed is
                    // reset so each newly opened port needs its own press.
                    this.IsCtsHolding = _SerialPort.CtsHolding;
                    _SerialPort.PinChanged += this.SerialPort_PinChanged;
                    this.HasPressed = false;
                }
            }
            catch (Exception ex)
            {
                // On failure both flags are cleared and the message names the port. For example:
                // "Could not open port 'COM3'." followed by the exception text on a new line.
                if (_SerialPort != null)
                    _SerialPort.Dispose();

                this.IsCtsHolding = false;
                this.HasPressed = false;

                this.ErrorText = string.Format("Could not open port '{0}'.\n{1}", this.SelectedPort, ex.Message);
            }
        }

        /// <summary>
        /// GameClockVM calls this after the dialog closes and before it restarts the service's
        /// button listener.
        /// </summary>
        public void CloseSerialPort()
        {
            if (_SerialPort != null)
                _SerialPort.Dispose();
        }

        protected override void Me_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a SelectedPort change triggers the reopen and the refresh of the four dependent
            // properties. Every change is still passed to the base.
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => this.SelectedPort))
            {
                this.updateSerialPort();
                this.RaisePropertyChanged(() => this.ButtonState_Label);
                this.RaisePropertyChanged(() => this.HasPressedButton_Label);
                this.RaisePropertyChanged(() => this.IsPortChanged);
                this.RaisePropertyChanged(() => this.IsNoneSelected);
            }
            base.Me_PropertyChanged(sender, e);
        }

        private void SerialPort_PinChanged(object sender, System.IO.Ports.SerialPinChangedEventArgs e)
        {
            // Only CTS changes count; other pin events are ignored.
            if (e.EventType != IO.Ports.SerialPinChange.CtsChanged)
                return;

            var port = (System.IO.Ports.SerialPort)sender;
            // HasPressed is set when the new CTS state differs from the stored one, for example
            // stored false and the port now true. Nothing here clears it, so one press stays
            // recorded until the port is reopened.
            if (this.IsCtsHolding != port.CtsHolding)
                this.HasPressed = true;
            
            this.IsCtsHolding = port.CtsHolding;
        }

        private void performOpenEvalFileCommand()
        {
            try
            {
                // UseShellExecute lets the operating system open the evaluation file with whatever
                // program is associated with it. Failures are shown as a message instead of being
                // thrown.
                Process.Start(new ProcessStartInfo(_GameClockService.GetEvalPath()) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                var msg = string.Format("Could not open file. The message is: {0}", ex.Message);
                this.MessageBoxService.ShowException(new MessageException(msg));
            }
        }

        protected override void performSave()
        {
            // The selected port, empty or not, is copied into the Settings object before it is
            // handed back to the service.
            Settings.ButtonPort = SelectedPort;
            _GameClockService.Settings = Settings;
        }

        public List<String> AvailablePorts
        {
            get { return _AvailablePorts; }
            set
            {
                // The comparison is by reference, so only a different list instance raises the
                // change.
                if (_AvailablePorts == value)
                    return;

                _AvailablePorts = value;
                RaisePropertyChanged(() => this.AvailablePorts);
            }
        }

        public bool IsNoneSelected { get { return string.IsNullOrEmpty(SelectedPort); } }

        /// <summary>
        /// False until Settings is loaded. For example, stored "COM1" with "COM3" selected gives
        /// true.
        /// </summary>
        public bool IsPortChanged { get { return this.Settings != null && this.SelectedPort != this.Settings.ButtonPort; } }

        public string SelectedPort
        {
            get { return _SelectedPort; }
            set
            {
                if (_SelectedPort == value)
                    return;

                _SelectedPort = value;
                // This notification is what drives updateSerialPort through Me_PropertyChanged.
                RaisePropertyChanged(() => this.SelectedPort);
            }
        }

        public Settings Settings
        {
            get { return _Settings; }
            set
            {
                if (_Settings == value)
                    return;

                _Settings = value;
                RaisePropertyChanged(() => this.Settings);
            }
        }

        public bool IsCtsHolding
        {
            get { return _IsCtsHolding; }
            set
            {
                if (_IsCtsHolding == value)
                    return;

                _IsCtsHolding = value;
                RaisePropertyChanged(() => this.IsCtsHolding);
                // ButtonState_Label is built from this flag, so it is refreshed along with it.
                RaisePropertyChanged(() => this.ButtonState_Label);
            }
        }

        public bool HasPressed
        {
            get { return _HasPressed; }
            set
            {
                if (_HasPressed == value)
                    return;

                _HasPressed = value;
                RaisePropertyChanged(() => this.HasPressed);
            }
        }

        public bool HasError { get { return !string.IsNullOrEmpty(this.ErrorText); } }

        public string ErrorText
        {
            get { return _ErrorText; }
            set
            {
                if (_ErrorText == value)
                    return;

                _ErrorText = value;
                RaisePropertyChanged(() => this.ErrorText);
                // HasError is derived from ErrorText and is raised with it.
                RaisePropertyChanged(() => this.HasError);
            }
        }
    }
}
