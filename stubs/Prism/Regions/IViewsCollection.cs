// Stand-in for Prism (not served): Prism.Regions.IViewsCollection, a read-only, observable list of a
// region's views.
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Prism.Regions
{
    public interface IViewsCollection : IEnumerable<object>, INotifyCollectionChanged
    {
        bool Contains(object value);
    }
}
