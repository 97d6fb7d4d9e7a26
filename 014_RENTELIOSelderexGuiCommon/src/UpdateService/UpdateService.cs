/*
 * Runs wyupdate.exe from the entry assembly's folder. Check runs it in check-only mode, shows
 * progress while waiting, and maps the result to true, false or null. Update shows an alert,
 * starts the updater with the runas verb, and, if it started, forces shutdown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;

namespace RENTELIO.Selderex.Gui.Common.UpdateService
{
    public class UpdateService : IUpdateService
    {
        const string Guid = "{48728DDC-22C6-4141-8749-EB70C7008D69}";
        const string WYUPDATE = "wyupdate.exe";
        const string ARG_CHECK = "-quickcheck" + " " + "-justcheck" + " " + "-noerr";
        const string VERB_RUNAS = "runas";

        /// <summary>
        /// Up to 100 waits of 100 ms give the updater about 10 seconds, and COUNTMAX also serves as
        /// the progress maximum.
        /// </summary>
        private const int MILISECONDSTOWAIT = 100;
        private const int COUNTMAX = 100;


        private IStatusService statusservice;
        private IShutdownService shutdownservice;
        private IMessageBoxService messageboxservice;

        public UpdateService
            (IStatusService statusservice, 
            IShutdownService shutdownservice,
            IMessageBoxService messageboxservice)
        {
            this.statusservice = statusservice;
            this.shutdownservice = shutdownservice;
            this.messageboxservice = messageboxservice;
        }

        public bool? Check()
        {
            try
            {
              statusservice.SetText("Checking for update");
              statusservice.InitProgress(COUNTMAX);

              var proc = new Process()
                         {
                           StartInfo = new ProcessStartInfo()
                                       {
                                         FileName = getWyUpdateFilename(),
                                         Arguments = ARG_CHECK,
                                         UseShellExecute = false
                                       }
                         };

            proc.Start();

            int count = 0;
            bool isclosed = false;
            
            // Each wait adds one to progress, so progress reaches 100 only on a timeout.
            while (!isclosed && count < COUNTMAX)
            {
              isclosed = proc.WaitForExit(MILISECONDSTOWAIT);
              count++;
              statusservice.SetProgress(count);
            }

            if (proc.HasExited)
            {
              var result = proc.ExitCode;

              // Exit code 0 returns false and 2 returns true. Any other code falls through to the
              // final null, as a timeout does.
              switch (result)
              {
                case 0:
                  return false;
                case 2:
                  return true;
              }
            }
            else
            {
              // A process still running after the wait is killed, and a failure to kill is
              // ignored.
              try
              {
                proc.Kill();
              }
              catch
              {
              }
            }
          }
          catch
          {
            return null;
          }
          finally
          {
            // Runs on every path, including the returns inside the switch and the catch, so the
            // status text and progress are reset.
            statusservice.ClearText();
            statusservice.ClearProgress();
          }

          return null;
        }

        public void Update()
        {
            messageboxservice.Alert("An update to RENTELIO Selderex is available. Click OK to run the installer", "RENTELIO SELDEREX");

            var proc = new Process()
            {
                StartInfo = new ProcessStartInfo()
                {
                    FileName = getWyUpdateFilename(),
                    Verb = VERB_RUNAS
                }
            };

            try
            {
                proc.Start();
                // Shutdown follows only a successful Start. If Start throws, for example when
                // elevation is refused, the exception is swallowed and the application keeps
                // running.
                shutdownservice.ForceShutdown();
            }
            catch
            {

            }            
        }

        private string getWyUpdateFilename()
        {
            return Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), WYUPDATE);
        }    
    }
}
