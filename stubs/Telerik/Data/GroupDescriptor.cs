// Stand-in for Telerik UI for WPF (not served): GroupDescriptor, the member a RadGridView groups by.
using System.ComponentModel;

namespace Telerik.Windows.Data
{
    public class GroupDescriptor
    {
        public string Member { get; set; }

        public ListSortDirection SortDirection { get; set; }
    }
}
