using System;
using System.Windows;
using Prism.Commands;

namespace RENTELIO.Selderex.Gui.Infrastructure.Base
{
    /// <summary>
    /// Base for modal dialog view models. OK (parameter: the window) checks the input, saves and
    /// closes with a true result; Cancel closes with a false result. Both run the close tasks
    /// first. A failed check or save is shown and keeps the dialog open.
    /// </summary>
    public class DialogVMBase : ViewModelBase
    {
        public DialogVMBase()
        {
            CreateOkWindowCommand(performOKCommand);
            CancelCommand = new DelegateCommand<Window>(performCancelCommand);
        }

        public DelegateCommand<Window> CancelCommand { get; private set; }

        public virtual string OK_Label { get { return Translator.Translate("OK"); } }
        public virtual string Cancel_Label { get { return Translator.Translate("Cancel"); } }

        /// <summary>
        /// Bound to the OK button's IsEnabled; derived view models raise it when it changes.
        /// </summary>
        public virtual bool InputValid => true;

        /// <summary>
        /// The window of the running OK command; null once CloseWindow closed it.
        /// </summary>
        protected Window currentWindow;

        /// <summary>
        /// Throws (e.g. a MessageException) when the input cannot be saved.
        /// </summary>
        protected virtual void ValidateSave()
        {
        }

        /// <summary>
        /// Runs on the UI thread; a long save starts its own Call.
        /// </summary>
        protected virtual void performSave()
        {
        }

        protected virtual void performCloseWindowTasks()
        {
        }

        protected void performOKCommand(Window window)
        {
            currentWindow = window;
            try
            {
                ValidateSave();
                performSave();
                // performSave may already have closed the window itself.
                if (currentWindow != null)
                {
                    performCloseWindowTasks();
                    CloseWindow(currentWindow, true);
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        private void performCancelCommand(Window window)
        {
            performCloseWindowTasks();
            CloseWindow(window, false);
        }

        protected void CloseWindow(Window window, bool dialogResult)
        {
            if (currentWindow == window)
            {
                currentWindow = null;
            }
            if (window == null)
            {
                return;
            }
            // Setting DialogResult is only valid on a window opened with ShowDialog.
            window.DialogResult = dialogResult;
            window.Close();
        }
    }
}
