using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.SettingsManager;

namespace RENTELIO.Selderex.Client.Shots.Impl.SettingsManager
{
    /// <summary>
    /// Nothing to add for this client; listeners of SettingsChangedEvent redraw the rink and the
    /// shot list.
    /// </summary>
    public class SettingsService : SettingsServiceBase, ISettingsService
    {
        protected override void performInit() { }

        protected override void UpdateSettingsChanged()
        {
        }
    }
}
