/*
 * Declares the dialogs the face-off GUI opens: a generic dialog built from a view-model
 * initializer, a view factory and an optional completion action, plus the event, settings and side
 * dialogs.
 */
using System;
using System.Windows;
using RENTELIO.Selderex.Client.FaceOff.Types;

namespace RENTELIO.Selderex.Gui.FaceOff.Utility
{
  public interface IFaceOffDialogService
  {
    void ShowDialog<VM>(Action<VM> vmInitA, Func<VM, Window> createViewF, Action completeA = null);

    void ShowFaceOffDialog(FaceOffEvent fo, bool EditMode = false);

    void ShowIcingDialog(IcingEvent ie,
      bool EditMode = false);



    void ShowSettingsDialog();

    void ShowSelectSidesDialog();

    void ShowEditDialog(EventBase ev);



  }
}
