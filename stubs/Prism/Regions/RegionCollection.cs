// Stand-in for Prism (not served): the regions of a region manager by name (IRegionManager.Regions);
// the WPF RegionManager in stubs/Prism.Wpf keeps its regions in one.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Prism.Regions
{
    public class RegionCollection : IRegionCollection
    {
        private readonly List<IRegion> _regions = new List<IRegion>();
        private readonly Action _updatingRegions;

        public RegionCollection()
        {
        }

        /// <summary>
        /// updatingRegions runs before each lookup (indexer, ContainsRegionWithName, enumeration), so
        /// that regions whose controls have appeared meanwhile are registered first.
        /// </summary>
        public RegionCollection(Action updatingRegions)
        {
            _updatingRegions = updatingRegions;
        }

        public IRegion this[string regionName]
        {
            get
            {
                OnUpdatingRegions();
                lock (_regions)
                {
                    var region = Find(regionName);
                    if (region == null)
                        throw new KeyNotFoundException("No region named '" + regionName + "'.");
                    return region;
                }
            }
        }

        /// <summary>
        /// The region must have a name that no other region here has.
        /// </summary>
        public void Add(IRegion region)
        {
            if (region == null)
                throw new ArgumentNullException("region");
            if (region.Name == null)
                throw new InvalidOperationException("A region needs a name to be added.");
            lock (_regions)
            {
                if (Find(region.Name) != null)
                    throw new ArgumentException("A region named '" + region.Name + "' is already registered.", "region");
                _regions.Add(region);
            }
        }

        public bool Remove(string regionName)
        {
            lock (_regions)
            {
                var region = Find(regionName);
                return region != null && _regions.Remove(region);
            }
        }

        public bool ContainsRegionWithName(string regionName)
        {
            OnUpdatingRegions();
            lock (_regions)
            {
                return Find(regionName) != null;
            }
        }

        /// <summary>
        /// Enumerates a copy, so regions may be added or removed meanwhile.
        /// </summary>
        public IEnumerator<IRegion> GetEnumerator()
        {
            OnUpdatingRegions();
            lock (_regions)
            {
                return new List<IRegion>(_regions).GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void OnUpdatingRegions()
        {
            if (_updatingRegions != null)
                _updatingRegions();
        }

        private IRegion Find(string regionName)
        {
            return _regions.Find(r => r.Name == regionName);
        }
    }
}
