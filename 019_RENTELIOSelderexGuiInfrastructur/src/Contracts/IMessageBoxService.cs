/*
 * Contract for user dialogs: alerts, confirmations that return OkCancelResult or
 * YesNoCancelResult, information text, exception and ExecutionResult display, and file pickers for
 * saving or opening that return the chosen path as a string.
 */
using System;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.Infrastructure.Contracts
{
    public interface IMessageBoxService
    {
        void Alert(string message);
        void Alert(string message, string caption);
        OkCancelResult ConfirmDefaultDialog(string message);
        OkCancelResult ConfirmDefaultDialog(string message, string caption);
        YesNoCancelResult Confirm(string message, bool showCancelButton = false, string yesBtnText = null, string noBtnText = null);
        YesNoCancelResult Confirm(ExecutionResult er, string message, bool showCancelButton = false);

        void ShowInformation(string infotext, string header =null);
        void ShowException(System.Exception ex);
        void ShowResult(ExecutionResult er);

        string SaveFile(string defaultName, string defaultExtension);
        string OpenFile(string defaultName, string defaultExtension);
    }
}
