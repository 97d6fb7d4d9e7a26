// Stand-in for Prism (not served): Prism.Regions.SingleActiveRegion, a region with at most one active
// view (the region of a ContentControl).
using System.Linq;

namespace Prism.Regions
{
    public class SingleActiveRegion : Region
    {
        public SingleActiveRegion(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Deactivates the active view first, if it is another one.
        /// </summary>
        public override void Activate(object view)
        {
            foreach (var activeView in ActiveViews.ToList())
            {
                if (activeView != view && Views.Contains(activeView))
                    Deactivate(activeView);
            }
            base.Activate(view);
        }
    }
}
