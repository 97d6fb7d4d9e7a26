// Stand-in for Prism (not served): Prism.Regions.IRegion, a named place that holds views, some of them
// active.
namespace Prism.Regions
{
    public interface IRegion
    {
        string Name { get; set; }

        /// <summary>
        /// Every view added to the region, in order of adding.
        /// </summary>
        IViewsCollection Views { get; }

        /// <summary>
        /// The views of Views that are active.
        /// </summary>
        IViewsCollection ActiveViews { get; }

        /// <summary>
        /// Adds the view (inactive) and returns it.
        /// </summary>
        object Add(object view);

        /// <summary>
        /// Deactivates and removes the view.
        /// </summary>
        void Remove(object view);

        void Activate(object view);

        /// <summary>
        /// The view stays in Views; it only leaves ActiveViews.
        /// </summary>
        void Deactivate(object view);
    }
}
