/*
 * Binds the shared GuiSetupBase behaviour to IGuiSetup for this application.
 */
using RENTELIO.Selderex.Gui.Infrastructure;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;

namespace RENTELIO.Selderex.Gui.Shots
{
    public class GuiSetup : GuiSetupBase, IGuiSetup
    {
    }
}
