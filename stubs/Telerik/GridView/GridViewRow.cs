// Stand-in for Telerik UI for WPF (not served): GridViewRow as a DataGridRow whose cells are
// GridViewCells.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewRow : DataGridRow
    {
        private static readonly ControlTemplate RowTemplate = CreateTemplate();

        public GridViewRow()
        {
            Template = RowTemplate;
        }

        private static ControlTemplate CreateTemplate()
        {
            // The row is only a border around its cells, with no row indicator or details area as
            // Telerik's row has.
            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            border.SetValue(Border.BorderBrushProperty, new TemplateBindingExtension(BorderBrushProperty));
            border.SetValue(Border.BorderThicknessProperty, new TemplateBindingExtension(BorderThicknessProperty));
            border.AppendChild(new FrameworkElementFactory(typeof(GridViewCellsPresenter)));
            return new ControlTemplate(typeof(GridViewRow)) { VisualTree = border };
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // Telerik also raises this on Enter; here only a double-click does.
            RaiseEvent(new RadRoutedEventArgs(RadGridView.RowActivatedEvent, this));
        }
    }

    /// <summary>
    /// Makes the row's cells GridViewCells.
    /// </summary>
    public class GridViewCellsPresenter : DataGridCellsPresenter
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new GridViewCell();
        }
    }
}
