// Stand-in for Prism (not served): Prism.Regions.INavigationAware, a view or view model told when
// region navigation comes to it or leaves it.
namespace Prism.Regions
{
    public interface INavigationAware
    {
        void OnNavigatedTo(NavigationContext navigationContext);

        /// <summary>
        /// Whether this existing view (or its view model) is to be shown again for the request,
        /// rather than a new one.
        /// </summary>
        bool IsNavigationTarget(NavigationContext navigationContext);

        void OnNavigatedFrom(NavigationContext navigationContext);
    }
}
