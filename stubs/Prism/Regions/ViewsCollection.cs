// Stand-in for Prism (not served): the list behind IRegion.Views and IRegion.ActiveViews; it tells
// listeners (region adapters) when views come and go.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Prism.Regions
{
    /// <summary>
    /// Views stay in the order they were added, whereas Prism's ViewsCollection sorts them by its
    /// SortComparison, which by default uses ViewSortHint.
    /// </summary>
    internal sealed class ViewsCollection : IViewsCollection
    {
        private readonly List<object> _views = new List<object>();

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        public bool Contains(object value)
        {
            return _views.Contains(value);
        }

        internal void Add(object view)
        {
            _views.Add(view);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, view, _views.Count - 1));
        }

        internal bool Remove(object view)
        {
            int index = _views.IndexOf(view);
            if (index < 0)
                return false;
            _views.RemoveAt(index);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, view, index));
            return true;
        }

        public IEnumerator<object> GetEnumerator()
        {
            return _views.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private void OnCollectionChanged(NotifyCollectionChangedEventArgs args)
        {
            var handler = CollectionChanged;
            if (handler != null)
                handler(this, args);
        }
    }
}
