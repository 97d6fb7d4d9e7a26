/*
 * Watches a serial port's CTS pin and raises CtsHolding only when the line is still asserted 20 ms
 * after going high, filtering out short glitches. A CTS rise makes the pin handler detach itself
 * and start a one-shot timer. The timer callback checks CTS again, raises the event if it is still
 * held, and reattaches the pin handler. BeginListen must run before anything is detected.
 */
using System;
using System.IO.Ports;
using System.Timers;

namespace RENTELIO.Selderex.Client.GameClock.Impl
{
    /// <summary>
    /// 用于Cts信号触发FaceOff。
    /// </summary>
    public class SerialPortCtsListener : IDisposable
    {
        /// <summary>
        /// 确保按键持续20ms(单位:ms)
        /// </summary>
        private const int PressLengthMS = 20;

        /// <summary>
        /// 串口设备。
        /// </summary>
        private SerialPort _SerialPort;

        /// <summary>
        /// 确保按键持续时间。
        /// </summary>
        private Timer _PressTimer;

        /// <summary>
        /// CtsHolding信号。
        /// </summary>
        public event CtsHoldingEvent CtsHolding;

        /// <summary>
        /// 设置串口监听。
        /// </summary>
        /// <param name="portname"></param>
        public SerialPortCtsListener(string portname)
        {
            _PressTimer = new Timer();
            _PressTimer.Interval = PressLengthMS;
            // One-shot, so each press triggers at most one delayed check.
            _PressTimer.AutoReset = false;
            _PressTimer.Elapsed += PressTimer_Elapsed;
            _SerialPort = new SerialPort(portname);
        }

        /// <summary>
        /// 开始监听。
        /// </summary>
        public void BeginListen()
        {
            // The early return keeps a repeated call from attaching the pin handler twice.
            if (_SerialPort.IsOpen == true)
                return;
            _SerialPort.Open();
            _SerialPort.PinChanged += SerialPort_PinChanged;
        }

        /// <summary>
        /// 停止监听。
        /// </summary>
        public void StopListen()
        {
            _SerialPort.PinChanged -= SerialPort_PinChanged;
            if (_SerialPort.IsOpen == true)
                _SerialPort.Close();
        }

        /// <summary>
        /// Pin信号发生变化。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SerialPort_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            SerialPort sp = (SerialPort)sender;
            // Other pin events, such as DSR or ring, are ignored.
            if (e.EventType != SerialPinChange.CtsChanged)
                return;
            // Only a held CTS starts a check; a release does nothing.
            if (sp.CtsHolding == true)
            {
                if (_PressTimer.Enabled == false)
                {
                    // Detaching means pin changes during the 20 ms window cannot start or stack
                    // more checks.
                    _SerialPort.PinChanged -= SerialPort_PinChanged;
                    _PressTimer.Start();
                }
            }
        }

        /// <summary>
        /// 持续信号。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PressTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // A press released within 20 ms raises nothing. Subscribers receive null event args.
            if (_SerialPort.CtsHolding == true)
            {
                if (CtsHolding != null)
                    CtsHolding(this, null);
            }
            // Reattaches whether or not the press was confirmed.
            _SerialPort.PinChanged += SerialPort_PinChanged;
        }

        /// <summary>
        /// 摧毁监听。
        /// </summary>
        public void Dispose()
        {
            _SerialPort.Dispose();
            // Drops all subscribers.
            CtsHolding = null;
        }
    }
}
