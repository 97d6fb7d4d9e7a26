/*
 * Settings service for the admin tool that relies on SettingsServiceBase for its behaviour; its
 * initialisation and settings-changed hooks do nothing here.
 */
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Impl.SettingsManager;

namespace RENTELIO.Selderex.Client.AdminTool.Impl.SettingsManager
{
    public class SettingsService : SettingsServiceBase, ISettingsService
    {
        protected override void performInit() { }

        protected override void UpdateSettingsChanged()
        {
        }
    }
}
