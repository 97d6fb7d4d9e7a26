/*
 * Reuses the shared GUI setup base, only turning its new-URI-format flag on.
 */
using RENTELIO.Selderex.Gui.Infrastructure;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;

namespace RENTELIO.Selderex.Gui.ToI
{
	public class GuiSetup : GuiSetupBase, IGuiSetup
	{
		protected override bool HasNewUriFormat { get { return true; } }
	}
}
