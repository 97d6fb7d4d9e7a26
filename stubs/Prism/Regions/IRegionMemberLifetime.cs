// Stand-in for Prism (not served): Prism.Regions.IRegionMemberLifetime, a view or view model that
// says whether it stays in its region once deactivated.
namespace Prism.Regions
{
    public interface IRegionMemberLifetime
    {
        /// <summary>
        /// False: the view is removed from the region when it is deactivated.
        /// </summary>
        bool KeepAlive { get; }
    }
}
