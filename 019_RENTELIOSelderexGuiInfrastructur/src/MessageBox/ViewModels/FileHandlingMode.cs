/*
 * Two modes, Open and Save, that select which kind of file handling applies.
 */
namespace RENTELIO.Selderex.Gui.Infrastructure.MessageBox.ViewModels
{
    public enum FileHandlingMode {Open, Save }
}
