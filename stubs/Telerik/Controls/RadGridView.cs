// Stand-in for Telerik UI for WPF (not served): RadGridView as a WPF DataGrid with GridViewRow rows,
// group descriptors and RowActivated.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Data;

namespace Telerik.Windows.Controls
{
    public class RadGridView : DataGrid
    {
        public static readonly RoutedEvent RowActivatedEvent =
            EventManager.RegisterRoutedEvent("RowActivated", RoutingStrategy.Bubble, typeof(EventHandler<RadRoutedEventArgs>), typeof(RadGridView));

        public RadGridView()
        {
            GroupDescriptors = new ObservableCollection<GroupDescriptor>();
            GroupDescriptors.CollectionChanged += OnGroupDescriptorsChanged;
        }

        /// <summary>
        /// Raised when a row is double-clicked; OriginalSource is the row.
        /// </summary>
        public event EventHandler<RadRoutedEventArgs> RowActivated
        {
            add { AddHandler(RowActivatedEvent, value); }
            remove { RemoveHandler(RowActivatedEvent, value); }
        }

        /// <summary>
        /// Each descriptor groups (and sorts) the items by its member.
        /// </summary>
        public ObservableCollection<GroupDescriptor> GroupDescriptors { get; private set; }

        /// <summary>
        /// The cell that holds the current cell of the grid, or null while it is not shown.
        /// </summary>
        public new GridViewCell CurrentCell
        {
            get
            {
                var info = base.CurrentCell;
                if (info.Column == null || info.Item == null)
                    return null;
                var content = info.Column.GetCellContent(info.Item);
                return content == null ? null : content.Parent as GridViewCell;
            }
        }

        /// <summary>
        /// The stand-in shows no aggregate footers, so there is nothing to recompute.
        /// </summary>
        public void CalculateAggregates()
        {
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new GridViewRow();
        }

        private void OnGroupDescriptorsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var view = Items;
            view.GroupDescriptions.Clear();
            view.SortDescriptions.Clear();
            foreach (var descriptor in GroupDescriptors)
            {
                view.GroupDescriptions.Add(new PropertyGroupDescription(descriptor.Member));
                view.SortDescriptions.Add(new SortDescription(descriptor.Member, descriptor.SortDirection));
            }
        }
    }
}
