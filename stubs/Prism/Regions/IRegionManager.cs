// Stand-in for Prism (not served): Prism.Regions.IRegionManager, the named regions of a shell. The WPF
// class RegionManager (attached properties, navigation) belongs in stubs/Prism.Wpf and implements this.
namespace Prism.Regions
{
    public interface IRegionManager
    {
        IRegionCollection Regions { get; }
    }
}
