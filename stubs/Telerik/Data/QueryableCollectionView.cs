// Stand-in for Telerik UI for WPF (not served): QueryableCollectionView as a WPF ListCollectionView
// over the given items.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace Telerik.Windows.Data
{
    public class QueryableCollectionView : ListCollectionView
    {
        public QueryableCollectionView(IEnumerable sourceCollection)
            : base(sourceCollection as IList ?? new List<object>(sourceCollection.Cast<object>()))
        {
        }
    }
}
