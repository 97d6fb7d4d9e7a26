/*
 * Reads and saves the whole settings object at once and exposes the manual link.
 */
using RENTELIO.Selderex.Client.Common.CommonTypes.SettingsManager;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface ISettingsService
    {
        SELDEREXSettings GetSettings();
        void Save(SELDEREXSettings settings);
        string ManualLink { get; }
    }
}
