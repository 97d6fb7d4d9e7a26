/*
 * Specializes the shared GUI setup base for the admin tool by turning on the flag the base reads
 * as HasNewUriFormat.
 */
using RENTELIO.Selderex.Gui.Infrastructure;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;

namespace RENTELIO.Selderex.Gui.AdminTool
{
    public class GuiSetup : GuiSetupBase, IGuiSetup
    {
        protected override bool HasNewUriFormat
        {
            get => true;
        }
    }
}
