/*
 * Supplies application branding: the application and client names, the icon, the logo and a
 * separate logo for test mode.
 */
using System.Windows.Media.Imaging;

namespace RENTELIO.Selderex.Gui.Infrastructure.Contracts
{
    public interface IGuiSetup
    {
        string ApplicationName { get; }
        string ClientName { get; }
        BitmapFrame ApplicationIcon { get; }
        BitmapFrame Logo { get; }
        BitmapFrame TestModeLogo { get; }
    }
}
