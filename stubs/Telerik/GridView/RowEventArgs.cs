// Stand-in for Telerik UI for WPF (not served): the args of RadGridView.RowActivated.
using System.Windows;

namespace Telerik.Windows.Controls.GridView
{
    public class RowEventArgs : RadRoutedEventArgs
    {
        public RowEventArgs(RoutedEvent routedEvent, GridViewRow row) : base(routedEvent, row)
        {
            Row = row;
        }

        public GridViewRow Row { get; private set; }
    }
}
