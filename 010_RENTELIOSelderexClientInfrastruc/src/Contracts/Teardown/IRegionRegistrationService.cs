using System.Collections.Generic;

namespace RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown
{
    /// <summary>
    /// Regions a client creates, so they can be emptied and removed when a game is closed.
    /// </summary>
    public interface IRegionRegistrationService
    {
        /// <summary>
        /// delete false keeps the region on DeleteRegions.
        /// </summary>
        void RegisterRegion(string name, bool delete = true);
        Dictionary<string, bool> GetRegionNames();
        /// <summary>
        /// Deactivates the views of every registered region.
        /// </summary>
        void ClearRegions();
        void DeleteRegions();
    }
}
