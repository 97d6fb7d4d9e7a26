// Stand-in for Prism (not served): Prism.Regions.Region, a plain region that holds its views and which
// of them are active. WPF region adapters (stubs/Prism.Wpf) show its views in a control.
using System;

namespace Prism.Regions
{
    public class Region : IRegion
    {
        private readonly ViewsCollection _views = new ViewsCollection();
        private readonly ViewsCollection _activeViews = new ViewsCollection();

        public Region()
        {
        }

        public Region(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public IViewsCollection Views
        {
            get { return _views; }
        }

        public IViewsCollection ActiveViews
        {
            get { return _activeViews; }
        }

        public object Add(object view)
        {
            if (view == null)
                throw new ArgumentNullException("view");
            if (_views.Contains(view))
                throw new InvalidOperationException("The view is already in region '" + Name + "'.");
            _views.Add(view);
            return view;
        }

        public void Remove(object view)
        {
            if (!_views.Remove(view))
                throw new ArgumentException("The view is not in region '" + Name + "'.", "view");
            _activeViews.Remove(view);
        }

        public virtual void Activate(object view)
        {
            CheckContains(view);
            if (!_activeViews.Contains(view))
                _activeViews.Add(view);
        }

        /// <summary>
        /// Deactivating a view that is not active does nothing.
        /// </summary>
        public void Deactivate(object view)
        {
            CheckContains(view);
            _activeViews.Remove(view);
        }

        private void CheckContains(object view)
        {
            if (!_views.Contains(view))
                throw new ArgumentException("The view is not in region '" + Name + "'.", "view");
        }
    }
}
