// Stand-in for Telerik UI for WPF (not served): RadTreeView as a WPF TreeView whose Expanded event
// carries RadRoutedEventArgs.
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadTreeView : TreeView
    {
        public static readonly RoutedEvent ExpandedEvent =
            EventManager.RegisterRoutedEvent("Expanded", RoutingStrategy.Bubble, typeof(RadRoutedEventHandler), typeof(RadTreeView));

        public RadTreeView()
        {
            AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(OnItemExpanded));
        }

        /// <summary>
        /// Raised when an item expands; OriginalSource is the item.
        /// </summary>
        public event RadRoutedEventHandler Expanded
        {
            add { AddHandler(ExpandedEvent, value); }
            remove { RemoveHandler(ExpandedEvent, value); }
        }

        private void OnItemExpanded(object sender, RoutedEventArgs e)
        {
            var item = e.OriginalSource as UIElement;
            if (item != null)
                item.RaiseEvent(new RadRoutedEventArgs(ExpandedEvent, item));
        }
    }
}
