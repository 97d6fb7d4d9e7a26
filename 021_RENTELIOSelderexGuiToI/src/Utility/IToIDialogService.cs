/*
 * Declares the GUI's dialog operations: one generic view-model dialog and five methods that each
 * open a specific dialog.
 */
using System;
using System.Windows;
using RENTELIO.Selderex.Client.ToI.Types.Events;

namespace RENTELIO.Selderex.Gui.ToI.Utility
{
    public interface IToIDialogService
    {
        /// <summary>
        /// vmInitA prepares the view model and createViewF builds its Window from it; completeA is
        /// optional and defaults to null.
        /// </summary>
        void ShowDialog<VM>(Action<VM> vmInitA, Func<VM, Window> createViewF, Action completeA = null);
        void ShowSettingsDialog();
        void ShowEditEventDialog(EventBase ev);
        void ShowAddPlayer(int line, bool home);
        void ShowEditGroup(int? evid, bool home);
        void ShowReports();
    }
}
