/*
 * Shared settings service for the ToI client; both of its hooks are overridden to do nothing.
 */
using Prism.Events;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.SettingsManager;

namespace RENTELIO.Selderex.Client.ToI.Impl.SettingsManager
{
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
