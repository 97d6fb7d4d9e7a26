/*
 * Declares ScrollToObject, a handler signature taking a sender and ScrollToObjectEventArgs.
 */
namespace RENTELIO.Selderex.Gui.Shots.Registered.ViewModels
{
    public delegate void ScrollToObject(object sender, ScrollToObjectEventArgs e);
}
