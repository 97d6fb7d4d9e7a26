/*
 * Base view model for modal dialogs. OK runs the overridable save on a background thread through
 * Call, and if the save returns without throwing, it closes the passed window with a true dialog
 * result. Cancel closes the window straight away with false.
 */
using Prism.Commands;
using System.Windows;

namespace RENTELIO.Selderex.Gui.GameClock.Base
{
    public class DialogVMBase : ViewModelBase
    {
        public DialogVMBase()
        {
            OKCommand = new DelegateCommand<Window>(performOKCommand);
            CancelCommand = new DelegateCommand<Window>(performCancelCommand);
        }

        public DelegateCommand<Window> OKCommand { get; private set; }
        public DelegateCommand<Window> CancelCommand { get; private set; }

        public virtual string OK_Label { get { return string.Format("OK"); } }
        public virtual string Cancel_Label { get { return string.Format("Avbryt"); } }

        /// <summary>
        /// Does nothing here; subclasses put their persistence in an override, which runs on a
        /// worker thread rather than the UI thread.
        /// </summary>
        protected virtual void performSave()
        {

        }

        private void performOKCommand(Window currentWindow)
        {
            // If performSave throws, the success step never runs, so the error goes to
            // HandleException and the window stays open.
            Call<bool>(() =>
            {
                performSave();

                return true;
            },
            result =>
            {
                // set dialogresult to true
                CloseWindow(currentWindow, true);
            });
        }

        private void performCancelCommand(Window currentWindow)
        {
            // set dialogresult to false
            CloseWindow(currentWindow, false);
        }

        private void CloseWindow(Window currentWindow, bool dialogResult)
        {
            // Setting DialogResult is only valid on a window opened with ShowDialog, whose caller
            // then receives this value.
            currentWindow.DialogResult = dialogResult;
            currentWindow.Close();
        }
    }
}
