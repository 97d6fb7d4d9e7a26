/*
 * Concrete IGuiSetup for the game module; all behaviour is inherited from GuiSetupBase.
 */
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;

namespace RENTELIO.Selderex.Gui.Game
{
    internal class GuiSetup : GuiSetupBase, IGuiSetup
    {
        public GuiSetup()
        {
        }
    }
}
