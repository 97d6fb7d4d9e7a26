/*
 * Measures how far the game clock drifts from a plain Stopwatch. Start and Stop run the stopwatch
 * and a ten-second timer together. On each tick, while the EvaluateClock setting is on, the
 * handler reads the service's elapsed period time and compares it with the stopwatch. It then
 * appends one line to a text file holding the difference, its percentage and the change since the
 * previous line.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Timers;
using RENTELIO.Selderex.Client.GameClock.Contracts;

namespace RENTELIO.Selderex.Client.GameClock.Impl
{
    internal class GameClockEvaluator
    {
        private const int WriteIntervalMS = 10 * 1000;
        private const string FileNameFormat = "gameclock_{0}.txt";

        private IGameClockService _GameClockService;

        private Stopwatch _GameClockSW;
        Timer _GameClockSWTimer;
        private long _LastDiffMS;

        internal string OuputFilePath { get; private set; }
        
        public GameClockEvaluator(IGameClockService gs, string outputpath)
        {
            _GameClockService = gs;
            // The file name carries the construction time to the minute, so each evaluator appends
            // to its own file unless another one was created in the same minute.
            OuputFilePath = Path.Combine(outputpath, string.Format(FileNameFormat, DateTime.Now.ToString("yyyyMMddHHmm")));
            
            _GameClockSW = new Stopwatch();
            
            _GameClockSWTimer = new Timer();
            _GameClockSWTimer.Interval = WriteIntervalMS;
            _GameClockSWTimer.Elapsed += _GameClockSWTimer_Elapsed;
        }

        private void _GameClockSWTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Settings are reloaded from storage on every tick, so switching evaluation on or off
            // takes effect without restarting the timer.
            if (_GameClockService.Settings.EvaluateClock)
            {
                writeCurrentTime();
            }
        }

        private void writeCurrentTime()
        {
            var gameclockTime = _GameClockService.GetGameClockInfo().TimeInPeriodMS;
            var stopwatchTime = _GameClockSW.ElapsedMilliseconds;
            
            long diffMS = gameclockTime - stopwatchTime;
            // Example: a game clock of 10050 ms and a stopwatch of 10000 ms give a difference of
            // 50 ms and 0.50%.
            double diffp = ((double)diffMS / stopwatchTime) * 100;

            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0}: Stopwatch: {1} ms", DateTime.Now, stopwatchTime);
            sb.AppendFormat("; ");
            sb.AppendFormat("Gameclock: {0} ms", gameclockTime);
            sb.AppendFormat("; ");
            sb.AppendFormat("Diff: {0} ms ({1:0.00}%) (+/-){2}", diffMS, diffp, diffMS - _LastDiffMS);

            var msg = sb.ToString();
            // Kept so the next line can report how much the difference moved during one interval.
            _LastDiffMS = diffMS;

            try
            {

                // The file is opened in append mode and closed after each line. Any exception is
                // swallowed, and that line is lost.
                StreamWriter sw = new StreamWriter(OuputFilePath, true);
                sw.WriteLine(msg);
                sw.Close();
                sw.Dispose();
            }
            catch 
            {}
        }

        internal void Stop()
        {
            _GameClockSW.Stop();
            _GameClockSWTimer.Stop();
        }

        internal void Start()
        {
            _GameClockSW.Start();
            _GameClockSWTimer.Start();
        }
    }
}
