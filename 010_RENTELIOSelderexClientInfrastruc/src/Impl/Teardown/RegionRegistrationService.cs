/*
 * Records Prism region names, each with a flag saying whether teardown may delete it. ClearRegions
 * deactivates every view in each recorded region that exists, leaving the views in place.
 * DeleteRegions removes from the region manager only the regions flagged true. Both keep the
 * recorded names, so they can be called repeatedly.
 */
using Prism.Regions;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Teardown;

namespace RENTELIO.Selderex.Client.Infrastructure.Impl.Teardown
{
    class RegionRegistrationService : IRegionRegistrationService
    {
        private IRegionManager _regionManager;
        public RegionRegistrationService(IRegionManager rm)
        {
            _regionManager = rm;
        }
        Dictionary<string, bool> regions = new Dictionary<string, bool>();
        public void RegisterRegion(string name, bool delete = true)
        {
            // The first flag given for a name wins; registering again with another flag is
            // ignored.
            if (!regions.ContainsKey(name))
                regions.Add(name, delete);
        }

        public Dictionary<string, bool> GetRegionNames()
        {
            return regions;
        }

        public void ClearRegions()
        {
            foreach (var region in regions.Keys)
            {
                if (_regionManager.Regions.ContainsRegionWithName(region))
                {
                    // The views are copied to a list first, so the loop does not walk the live
                    // collection while deactivating.
                    _regionManager.Regions[region].Views.ToList().ForEach(v => { _regionManager.Regions[region].Deactivate(v); });
                }
            }
        }

        public void DeleteRegions()
        {
            foreach (var region in regions.Keys)
            {
                // Regions registered with delete false are kept.
                if (regions[region] == false)
                    continue;
                // Names with no region in the manager are skipped.
                if (_regionManager.Regions.ContainsRegionWithName(region))
                {
                    _regionManager.Regions.Remove(region);
                }
            }
        }
    }
}
