using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.SettingsManager;

namespace RENTELIO.Selderex.Client.Game.Impl.SettingsManager
{
    /// <summary>
    /// Nothing to add for this client; the base class stores the settings on the user and raises
    /// SettingsChangedEvent, which the game services listen to.
    /// </summary>
    public class SettingsService : SettingsServiceBase, ISettingsService
    {
        public SettingsService()
            : base()
        {
        }

        protected override void performInit()
        {
        }

        protected override void UpdateSettingsChanged()
        {
        }
    }
}
