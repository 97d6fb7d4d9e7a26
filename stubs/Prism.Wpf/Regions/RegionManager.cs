// Stand-in for Prism (not served): Prism.Regions.RegionManager, the shell's regions: the attached
// properties RegionName and RegionManager, region creation for ContentControl hosts, views registered
// with a region, and navigation by view name.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Unity;

namespace Prism.Regions
{
    public class RegionManager : IRegionManager
    {
        public static readonly DependencyProperty RegionNameProperty = DependencyProperty.RegisterAttached(
            "RegionName", typeof(string), typeof(RegionManager), new PropertyMetadata(OnRegionNameChanged));

        public static readonly DependencyProperty RegionManagerProperty = DependencyProperty.RegisterAttached(
            "RegionManager", typeof(IRegionManager), typeof(RegionManager), null);

        /// <summary>
        /// Every control that has a region name, with its region once made and the manager it is
        /// registered with (see UpdateRegions).
        /// </summary>
        private static readonly List<RegionHost> _regionHosts = new List<RegionHost>();

        /// <summary>
        /// Set while a region is taken out of its old manager, so that the lookups doing it do not
        /// update the regions again.
        /// </summary>
        private static bool _detaching;

        private readonly IUnityContainer _container;
        private readonly RegionCollection _regions = new RegionCollection(UpdateRegions);
        private readonly Dictionary<string, List<Type>> _registeredViews = new Dictionary<string, List<Type>>();

        /// <summary>
        /// The latest navigation request per region; a confirmation that comes back for an older
        /// request cancels that request.
        /// </summary>
        private readonly ConditionalWeakTable<IRegion, object> _navigationAttempts = new ConditionalWeakTable<IRegion, object>();

        public RegionManager(IUnityContainer container)
        {
            _container = container;
        }

        public IRegionCollection Regions
        {
            get { return _regions; }
        }

        public static void SetRegionName(DependencyObject regionTarget, string regionName)
        {
            regionTarget.SetValue(RegionNameProperty, regionName);
        }

        public static string GetRegionName(DependencyObject regionTarget)
        {
            return (string)regionTarget.GetValue(RegionNameProperty);
        }

        /// <summary>
        /// The manager whose regions the controls in and below target join.
        /// </summary>
        public static void SetRegionManager(DependencyObject target, IRegionManager value)
        {
            target.SetValue(RegionManagerProperty, value);
        }

        public static IRegionManager GetRegionManager(DependencyObject target)
        {
            return (IRegionManager)target.GetValue(RegionManagerProperty);
        }

        /// <summary>
        /// Gives each control's region to the region manager now found on the control or above it
        /// (logical tree, else visual tree): the region is made when the control first finds one,
        /// and leaves its manager when the control no longer finds it (its view was removed from
        /// a region). Runs when such a control is loaded and before every lookup in a manager's
        /// Regions.
        /// </summary>
        public static void UpdateRegions()
        {
            if (_detaching)
                return;
            foreach (var regionHost in _regionHosts.ToArray())
            {
                DependencyObject host;
                if (!regionHost.Host.TryGetTarget(out host))
                {
                    _regionHosts.Remove(regionHost);
                    continue;
                }
                if (!host.CheckAccess())
                    continue;
                var manager = FindRegionManager(host);
                var attached = regionHost.Manager;
                if (manager == attached)
                    continue;
                regionHost.Manager = manager;
                if (attached != null && regionHost.Region != null)
                {
                    string name = regionHost.Region.Name;
                    _detaching = true;
                    try
                    {
                        if (attached.Regions.ContainsRegionWithName(name) && attached.Regions[name] == regionHost.Region)
                            attached.Regions.Remove(name);
                    }
                    finally
                    {
                        _detaching = false;
                    }
                }
                if (manager == null)
                    continue;
                if (regionHost.Region == null)
                    regionHost.Region = CreateRegion(host, GetRegionName(host), manager);
                else
                    manager.Regions.Add(regionHost.Region);
            }
        }

        internal IRegionManager RegisterViewWithRegion(string regionName, Type viewType)
        {
            List<Type> viewTypes;
            if (!_registeredViews.TryGetValue(regionName, out viewTypes))
            {
                viewTypes = new List<Type>();
                _registeredViews.Add(regionName, viewTypes);
            }
            viewTypes.Add(viewType);
            if (Regions.ContainsRegionWithName(regionName))
                Regions[regionName].Add(_container.Resolve(viewType, null));
            return this;
        }

        /// <summary>
        /// target is a view name, optionally with a query ("GoalView?SelectedEventId=3"). The active
        /// views (and their view models) that implement IConfirmNavigationRequest are asked first; then
        /// the active views are told OnNavigatedFrom, the target view is found in the region (a view of
        /// that type name, or of the type registered under the name, whose IsNavigationTarget does not
        /// refuse) or resolved from the container and added, activated and told OnNavigatedTo.
        /// An empty name only deactivates the active views. The callback gets false when the region
        /// does not exist, a confirmation refuses, nothing is registered under the name, or a step
        /// throws.
        /// </summary>
        internal void RequestNavigate(string regionName, string target, Action<NavigationResult> navigationCallback, NavigationParameters navigationParameters)
        {
            if (navigationCallback == null)
                navigationCallback = result => { };

            int queryStart = target.IndexOf('?');
            string viewName = queryStart < 0 ? target : target.Substring(0, queryStart);
            var parameters = new NavigationParameters(queryStart < 0 ? null : target.Substring(queryStart));
            if (navigationParameters != null)
            {
                foreach (var parameter in navigationParameters)
                {
                    parameters.Add(parameter.Key, parameter.Value);
                }
            }
            var context = new NavigationContext(parameters);

            if (!Regions.ContainsRegionWithName(regionName))
            {
                navigationCallback(new NavigationResult(context, false));
                return;
            }
            var region = Regions[regionName];
            var attempt = new object();
            _navigationAttempts.AddOrUpdate(region, attempt);

            var confirmers = new List<IConfirmNavigationRequest>();
            foreach (var activeView in region.ActiveViews.ToArray())
            {
                ViewAndViewModelAction<IConfirmNavigationRequest>(activeView, confirmers.Add);
            }
            ConfirmNavigation(region, attempt, confirmers, 0, context, viewName, navigationCallback);
        }

        private void ConfirmNavigation(IRegion region, object attempt, List<IConfirmNavigationRequest> confirmers, int index,
            NavigationContext context, string viewName, Action<NavigationResult> navigationCallback)
        {
            if (index == confirmers.Count)
            {
                ExecuteNavigation(region, context, viewName, navigationCallback);
                return;
            }
            confirmers[index].ConfirmNavigationRequest(context, canNavigate =>
            {
                object current;
                if (canNavigate && _navigationAttempts.TryGetValue(region, out current) && current == attempt)
                    ConfirmNavigation(region, attempt, confirmers, index + 1, context, viewName, navigationCallback);
                else
                    navigationCallback(new NavigationResult(context, false));
            });
        }

        private void ExecuteNavigation(IRegion region, NavigationContext context, string viewName, Action<NavigationResult> navigationCallback)
        {
            bool navigated;
            try
            {
                foreach (var activeView in region.ActiveViews.ToArray())
                {
                    ViewAndViewModelAction<INavigationAware>(activeView, n => n.OnNavigatedFrom(context));
                }

                if (viewName.Length == 0)
                {
                    foreach (var activeView in region.ActiveViews.ToArray())
                    {
                        region.Deactivate(activeView);
                    }
                    navigated = true;
                }
                else
                {
                    var view = FindOrCreateView(region, viewName, context);
                    navigated = view != null;
                    if (navigated)
                    {
                        region.Activate(view);
                        ViewAndViewModelAction<INavigationAware>(view, n => n.OnNavigatedTo(context));
                    }
                }
            }
            catch (Exception)
            {
                navigated = false;
            }
            navigationCallback(new NavigationResult(context, navigated));
        }

        private object FindOrCreateView(IRegion region, string viewName, NavigationContext context)
        {
            // A view is registered as object under the name that navigation asks for; a view already
            // in the region is found by its full or short type name.
            var registration = _container.Registrations.FirstOrDefault(r => r.RegisteredType == typeof(object) && r.Name == viewName);
            var candidates = region.Views.Where(v => v.GetType().Name == viewName || v.GetType().FullName == viewName).ToList();
            if (candidates.Count == 0 && registration != null)
                candidates = region.Views.Where(v => v.GetType() == registration.MappedToType).ToList();

            foreach (var candidate in candidates)
            {
                bool isTarget = true;
                ViewAndViewModelAction<INavigationAware>(candidate, n => isTarget &= n.IsNavigationTarget(context));
                if (isTarget)
                    return candidate;
            }

            if (registration == null)
                return null;
            var view = _container.Resolve(typeof(object), registration.Name);
            region.Add(view);
            return view;
        }

        /// <summary>
        /// Runs the action on the view if it is a T, then on its DataContext if that is a T.
        /// </summary>
        private static void ViewAndViewModelAction<T>(object view, Action<T> action) where T : class
        {
            var viewAsT = view as T;
            if (viewAsT != null)
                action(viewAsT);
            var element = view as FrameworkElement;
            var viewModelAsT = element == null ? null : element.DataContext as T;
            if (viewModelAsT != null && !ReferenceEquals(viewModelAsT, viewAsT))
                action(viewModelAsT);
        }

        private static void OnRegionNameChanged(DependencyObject host, DependencyPropertyChangedEventArgs e)
        {
            if (DesignerProperties.GetIsInDesignMode(host) || e.NewValue == null)
                return;
            _regionHosts.Add(new RegionHost { Host = new WeakReference<DependencyObject>(host) });
            var element = host as FrameworkElement;
            if (element != null)
                element.Loaded += (sender, args) => UpdateRegions();
        }

        private static IRegionManager FindRegionManager(DependencyObject element)
        {
            while (element != null)
            {
                // A view taken out of a region holds a null manager of its own: the search ends there.
                var manager = GetRegionManager(element);
                if (manager != null || element.ReadLocalValue(RegionManagerProperty) != DependencyProperty.UnsetValue)
                    return manager;
                element = LogicalTreeHelper.GetParent(element)
                    ?? (element is Visual ? VisualTreeHelper.GetParent(element) : null);
            }
            return null;
        }

        /// <summary>
        /// A ContentControl shows its one active view (a view added to a region with none active is
        /// activated; activating one deactivates the other). Every view added gets the manager (for
        /// the regions inside it) and loses it when removed; a deactivated view whose
        /// IRegionMemberLifetime.KeepAlive is false is removed.
        /// </summary>
        private static IRegion CreateRegion(DependencyObject host, string regionName, IRegionManager manager)
        {
            var contentControl = host as ContentControl;
            if (contentControl == null)
                throw new InvalidOperationException("No region can be made of a " + host.GetType().Name + " (region '" + regionName + "').");
            var region = new SingleActiveRegion(regionName);
            region.ActiveViews.CollectionChanged += (sender, e) => contentControl.Content = region.ActiveViews.FirstOrDefault();

            region.Views.CollectionChanged += (sender, e) =>
            {
                foreach (var view in e.OldItems ?? new object[0])
                {
                    var viewObject = view as DependencyObject;
                    if (viewObject != null && GetRegionManager(viewObject) == manager)
                        SetRegionManager(viewObject, null);
                }
                if (e.NewItems == null)
                    return;
                foreach (var view in e.NewItems)
                {
                    var viewObject = view as DependencyObject;
                    if (viewObject != null && GetRegionManager(viewObject) == null)
                        SetRegionManager(viewObject, manager);
                    if (!region.ActiveViews.Any())
                        region.Activate(view);
                }
            };
            region.ActiveViews.CollectionChanged += (sender, e) =>
            {
                if (e.OldItems == null)
                    return;
                foreach (var view in e.OldItems)
                {
                    if (!KeepAlive(view) && region.Views.Contains(view))
                        region.Remove(view);
                }
            };

            manager.Regions.Add(region);

            var regionManager = manager as RegionManager;
            List<Type> viewTypes;
            if (regionManager != null && regionManager._registeredViews.TryGetValue(regionName, out viewTypes))
            {
                foreach (var viewType in viewTypes)
                {
                    region.Add(regionManager._container.Resolve(viewType, null));
                }
            }
            return region;
        }

        private static bool KeepAlive(object view)
        {
            bool keepAlive = true;
            bool found = false;
            ViewAndViewModelAction<IRegionMemberLifetime>(view, l =>
            {
                if (!found)
                    keepAlive = l.KeepAlive;
                found = true;
            });
            return keepAlive;
        }

        private class RegionHost
        {
            public WeakReference<DependencyObject> Host;
            public IRegion Region;
            public IRegionManager Manager;
        }
    }
}
