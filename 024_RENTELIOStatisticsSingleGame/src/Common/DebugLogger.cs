using System;
using System.IO;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Common;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Statistics.SingleGame.Common
{
    /// <summary>
    /// Printing info to logfile in debug mode
    /// </summary>
    internal class DebugLogger
    {
        private readonly string _logFilePath;

        /// <summary>
        /// Set logfilename to current Environment Time
        /// </summary>
        /// <param name="clientType">Client executed. SSW, Plus, AOS, Server...</param>
        public DebugLogger(ClientEnums.Type clientType)
        {
            // The file is created up front, so the log gets a fresh, empty file on every
            // construction, even if nothing is ever logged.
            _logFilePath = GetFullPath(clientType);
            CreateFileAndDirectory();
        }

        /// <summary>
        /// C:/temp/selderex_debug/SWplus_20160831_221455.txt
        /// </summary>
        /// <returns></returns>
        private string GetFullPath(ClientEnums.Type clientType)
        {
            var fileDir = string.Format(@"c:\temp\selderex_debug");
            // The second-resolution timestamp gives one file per run; two loggers for the same
            // client type built within the same second share one file, and the second one empties
            // it.
            var fileName = string.Format("{0}_{1}.txt", clientType, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
            var fullpath = Path.Combine(fileDir, fileName);
            return fullpath;
        }

        /// <summary>
        /// Creates the log file and its directory.
        /// </summary>
        private void CreateFileAndDirectory()
        {
            // CreateDirectory does nothing if the folder already exists, so this runs on every
            // start without failing.
            Directory.CreateDirectory(Path.GetDirectoryName(_logFilePath));
            var logFile = File.CreateText(_logFilePath);
            logFile.Close();
        }

        /// <summary>
        /// Writes to logfile in c:/temp/
        /// </summary>
        /// <param name="text">string</param>
        private void Log(string text)
        {
            var logText = $"{DateTime.Now.ToRENTELIOLongDateTimeFormat()} {text}";
            // The file is opened and closed for each line, so nothing stays locked between entries
            // but every call pays the cost of opening the file.
            using (var w = File.AppendText(_logFilePath))
            {
                w.WriteLine(logText);
                w.Close();
            }
        }

        /// <summary>
        /// timeMs is written as given; the caller measures it.
        /// </summary>
        internal void LogExecutionTime(string methodName, decimal timeMs)
        {
            Log($"{methodName} - Method exit. {timeMs} ms");
        }
    }
}
