/*
 * Implements IGuiSetup through GuiSetupBase with HasNewUriFormat fixed to true; App registers it
 * as a singleton.
 */
using RENTELIO.Selderex.Gui.Infrastructure;
using Prism.Ioc;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;

namespace RENTELIO.Selderex.Gui.FaceOff
{
    public class GuiSetup : GuiSetupBase, IGuiSetup
    {
        protected override bool HasNewUriFormat { get { return true; } }

    }
}
