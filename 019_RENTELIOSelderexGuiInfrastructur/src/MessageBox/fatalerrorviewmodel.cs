/*
 * Backs the dialog shown for an unexpected exception by exposing resource texts, the exception's
 * message, inner message and stack trace for binding, plus two commands. CopyCommand puts a
 * plain-text report on the clipboard. OpenCommand writes the same report to a new temporary file
 * and opens it with the shell. Both reports read the same three properties, so changing what those
 * properties return changes both outputs.
 */
using Prism.Commands;
using System;
using System.IO;
using System.Text;
using System.Windows;
using RENTELIO.Selderex.Gui.Infrastructure.Properties;
using RENTELIO.Selderex.Types.Utility;
using RENTELIO.Types.Contracts;

namespace RENTELIO.Selderex.Gui.Infrastructure.MessageBox
{
    public class FatalErrorViewModel : PropertyChangedImplementation
    {
        readonly Exception Exception;
        readonly ITranslator Translator;
        /// <summary>
        /// ex must not be null, since Message, InnerMessage and MoreInfo dereference it on every
        /// read.
        /// </summary>
        public FatalErrorViewModel(Exception ex, ITranslator translator)
        {
            this.Exception = ex;
            this.Translator = translator;
            OpenCommand = new DelegateCommand(new Action(OpenText));
            CopyCommand = new DelegateCommand(new Action(CopyText));
        }

        public string Header => Resources.FatalErrorView_Header;

        public string Title => Resources.FatalErrorView_Title;

        public string ErrorTitle => Resources.FatalErrorView_ErrorTitle;

        public string ShutdownInfo => Resources.FatalErrorView_ShutdownInfo;

        public string MoreInfoHeader => Resources.FatalErrorView_MoreInfoHeader;

        public string ShutdownButtonText => Resources.FatalErrorView_ShutdownButtonText;

        public string Message
        {
            get
            {
                return Exception.Message;
            }
        }

        public string InnerMessage
        {
            get
            {
                // Returns an empty string rather than null, so each report builder can skip the
                // InnerMessage section with one IsNullOrEmpty check.
                if (Exception.InnerException == null) return String.Empty;
                return Exception.InnerException.Message;
            }
        }

        public string MoreInfo
        {
            get
            {
                return Exception.StackTrace;
            }
        }

        public string Open_Label => Translator.Translate("Öppna som text..");
        public string Copy_Label => Translator.Translate("Kopiera");

        public DelegateCommand OpenCommand { get; private set; }
        public DelegateCommand CopyCommand { get; private set; }
        void CopyText()
        {
            StringBuilder tmp = new StringBuilder();
            // The {1} placeholder puts a line break between label and value; for example, the
            // message "Disk full" gives "Message" followed by "Disk full" on the next line.
            tmp.AppendLine(String.Format("Message{1}{0}", Message, Environment.NewLine));
            if (!String.IsNullOrEmpty(InnerMessage))
                tmp.AppendLine(String.Format("InnerMessage{1}{0}", InnerMessage, Environment.NewLine));

            tmp.AppendLine(String.Format("Stack{1}{0}", MoreInfo, Environment.NewLine));

            Clipboard.SetText(tmp.ToString());

        }
        public void OpenText()
        {
            // Only IOException is caught, so a failed write is ignored silently, while any other
            // exception propagates to the caller.
            try
            {
                // A new GUID on each call gives every report its own file in the temp folder,
                // named like PAM-<guid>.txt; the files are not deleted here.
                string filepath = Path.Combine(Path.GetTempPath(), Path.ChangeExtension("PAM-" + Guid.NewGuid().ToString(), ".txt"));

                using (StreamWriter w = new StreamWriter(filepath))
                {
                    w.WriteLine("Message{1}{0}", Message, Environment.NewLine);
                    if (!String.IsNullOrEmpty(InnerMessage))
                        w.WriteLine("InnerMessage{1}{0}", InnerMessage, Environment.NewLine);

                    w.WriteLine("Stack{1}{0}", MoreInfo, Environment.NewLine);
                }
                // UseShellExecute makes the shell open the file with the program associated with
                // .txt instead of trying to execute it.
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(filepath) { UseShellExecute = true });
            }
            catch (IOException)
            {
            }

        }
    }
}
