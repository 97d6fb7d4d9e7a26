// Stand-in for Prism (not served): the navigation and view registration calls on IRegionManager,
// handed to the RegionManager that PrismApplication registers.
using System;

namespace Prism.Regions
{
    public static class RegionManagerExtensions
    {
        public static void RequestNavigate(this IRegionManager regionManager, string regionName, string source)
        {
            Manager(regionManager).RequestNavigate(regionName, source, null, null);
        }

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, string source, Action<NavigationResult> navigationCallback)
        {
            Manager(regionManager).RequestNavigate(regionName, source, navigationCallback, null);
        }

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, Uri source)
        {
            Manager(regionManager).RequestNavigate(regionName, source.OriginalString, null, null);
        }

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, Uri source, Action<NavigationResult> navigationCallback)
        {
            Manager(regionManager).RequestNavigate(regionName, source.OriginalString, navigationCallback, null);
        }

        public static void RequestNavigate(this IRegionManager regionManager, string regionName, Uri source, Action<NavigationResult> navigationCallback, NavigationParameters navigationParameters)
        {
            Manager(regionManager).RequestNavigate(regionName, source.OriginalString, navigationCallback, navigationParameters);
        }

        /// <summary>
        /// The view (resolved from the container) is added to the region when the region is created,
        /// or at once if it exists.
        /// </summary>
        public static IRegionManager RegisterViewWithRegion(this IRegionManager regionManager, string regionName, Type viewType)
        {
            return Manager(regionManager).RegisterViewWithRegion(regionName, viewType);
        }

        private static RegionManager Manager(IRegionManager regionManager)
        {
            var manager = regionManager as RegionManager;
            if (manager == null)
                throw new NotSupportedException("Navigation needs the RegionManager that PrismApplication registers.");
            return manager;
        }
    }
}
