/*
 * Appends exception reports, with environment and game details, to a single text log file named by
 * the client configuration. It reads that file back as blank-line-separated blocks and archives it
 * by moving it once its contents are uploaded. LogException creates the file through Save when it
 * does not exist yet, so the log directory exists before appending.
 */
using System;
using System.IO;
using System.Reflection;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts.Logging;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using System.Collections.Generic;
using System.Text;

namespace RENTELIO.Selderex.Client.Common.Impl.Logging
{
    internal class LocalLoggingService : ServiceLayerBase, ILocalLoggingService
    {
        IClientConfiguration _ClientConfiguration;
        IGameInformationService _GameInformationService;

        public LocalLoggingService(IClientConfiguration cc, IGameInformationService gameInfo)
        {
            _ClientConfiguration = cc;
            _GameInformationService = gameInfo;
        }

        public void LogException(Exception e)
        {
            // Every failure, including file access errors, is swallowed, so logging never throws
            // into the caller.
            try
            {
                string filename = _ClientConfiguration.LogFileName();

                // GetLogFile reads the whole file, but here it only serves as an existence check.
                if (this.GetLogFile() == null)
                {
                    this.Save(filename, new byte[] { });
                }

                using (StreamWriter w = File.AppendText(filename))
                {
                    // Log additional information
                    var version = System.Environment.Version;
                    var osVersion = System.Environment.OSVersion;

                    StringBuilder additionalBuilder = new StringBuilder();
                    additionalBuilder.AppendLine(string.Format("Logged at: {0}", DateTime.Now));
                    additionalBuilder.AppendLine(string.Format(".Net-Version: {0}", version.ToString()));
                    additionalBuilder.AppendLine(string.Format("OS-Version: {0}", osVersion.VersionString));
                    additionalBuilder.AppendLine(string.Format("Gamenumber {0}", this._GameInformationService.GameNumber.ToString()));
                    additionalBuilder.AppendLine(string.Format("SELDEREX-Version: {0}", this._ApplicationVersion.ToString()));
                    additionalBuilder.AppendLine(string.Format("Gameclock-time: {0}", _GameInformationService.CurrentTimeInPeriod.ToRENTELIOGameTimeFormat(true)));
                    // The header ends with a newline and WriteLine adds another, which leaves the
                    // blank line that GetMessages splits on.
                    w.Write(additionalBuilder.ToString());
                    w.WriteLine();

                    w.WriteLine(e.Message);
                    w.WriteLine();
                    w.WriteLine(e.StackTrace);
                    w.WriteLine();
                    if (e.InnerException != null)
                    {
                        w.WriteLine("------------Inner exception------------");
                        w.WriteLine(e.InnerException.Message);
                        w.WriteLine();
                        w.WriteLine(e.InnerException.StackTrace);
                    }
                }
            }
            catch (Exception) { }
        }

        private Version _ApplicationVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        public List<string> GetMessages()
        {
            string filename = _ClientConfiguration.LogFileName();

            if (this.GetLogFile() == null)
            {
                return new List<string>();
            }

            string csvContents = string.Empty;
            using (StreamReader sr = new StreamReader(filename))
            {
                string contents = sr.ReadToEnd();
                csvContents += contents;
            }

            // Splitting on a blank line gives one item per block, not one per exception. A thrown
            // exception with no inner exception gives three items: the header, the message and the
            // stack trace. A message that itself contains a blank line is split further.
            return csvContents.Split(new string[] { Environment.NewLine + Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        public void ClearMessages()
        {
            string filename = _ClientConfiguration.LogFileName();
            // The file is moved, not deleted, to a path the configuration derives from the current
            // time. File.Move throws if no log file exists or the target already exists.
            string targetPath = _ClientConfiguration.LogFileUploaded(DateTime.Now);
            File.Move(filename, targetPath);
        }

        private byte[] GetLogFile()
        {
            string filename = _ClientConfiguration.LogFileName();
            if (!File.Exists(filename))
                return null;
            MemoryStream ms = new MemoryStream();
            FileStream fs = new FileStream(filename, FileMode.Open);
            fs.CopyTo(ms);
            fs.Close();
            return ms.ToArray();
        }

        public void Save(string fullPath, byte[] data)
        {
            string dir = Path.GetDirectoryName(fullPath);
            if (!Directory.Exists(dir))
            {
                lock (this)
                {
                    Directory.CreateDirectory(dir);
                }
            }

            // FileMode.Create truncates an existing file, so passing an empty array creates or
            // empties it. Writes are serialized on this instance's lock.
            lock (this)
            {

                FileStream fs = new FileStream(fullPath, FileMode.Create);
                fs.Write(data, 0, data.Length);
                fs.Close();
            }
        }
    }
}
