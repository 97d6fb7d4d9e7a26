/*
 * One line of feedback for keyboard input, flagged as an error or a notice.
 */
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.ToI.Main.ViewModels
{
    public class InputMessage : NotificationObject
    {
        public string Message { get; set; }
        public bool IsError { get; set; }
    }
}
