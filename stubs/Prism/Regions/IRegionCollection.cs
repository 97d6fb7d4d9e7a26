// Stand-in for Prism (not served): Prism.Regions.IRegionCollection, the regions of a region manager by
// name.
using System.Collections.Generic;

namespace Prism.Regions
{
    public interface IRegionCollection : IEnumerable<IRegion>
    {
        /// <summary>
        /// Throws KeyNotFoundException for a name that is not registered.
        /// </summary>
        IRegion this[string regionName] { get; }

        void Add(IRegion region);

        /// <summary>
        /// Returns false when no region has this name.
        /// </summary>
        bool Remove(string regionName);

        bool ContainsRegionWithName(string regionName);
    }
}
