/*
 * Contract for opening the shots module's dialogs, either generically from a view model setup
 * action, a view factory and an optional completion callback, or through dedicated methods per
 * dialog.
 */
using System;
using System.Windows;
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Client.Shots.Types;

namespace RENTELIO.Selderex.Gui.Shots.Utility
{
    public interface IShotsDialogService
    {
        void ShowDialog<VM>(Action<VM> vmInitA, Func<VM, Window> createViewF, Action completeA = null);
        void ShowEditShotDialog(ActionBase action);
        void ShowGoalPosDialog(ActionGoal action, bool save = true);
        void ShowReportsDialog();
        void ShowSelectSidesDialog(bool loadOtherClientData = false);
        void ShowSettingsDialog();
    }
}
