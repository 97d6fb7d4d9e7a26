// Stand-in for Telerik UI for WPF (not served): GridViewCell as a DataGridCell with the members the
// views read.
using System.Windows.Controls;
using System.Windows.Media;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewCell : DataGridCell
    {
        public int CurrentColumnIndex
        {
            get { return Column == null ? -1 : Column.DisplayIndex; }
        }

        public bool IsInEditMode
        {
            get { return IsEditing; }
        }

        public bool CommitEdit()
        {
            var parent = VisualTreeHelper.GetParent(this);
            while (parent != null && !(parent is DataGrid))
                parent = VisualTreeHelper.GetParent(parent);
            var grid = parent as DataGrid;
            return grid != null && grid.CommitEdit(DataGridEditingUnit.Cell, true);
        }
    }
}
