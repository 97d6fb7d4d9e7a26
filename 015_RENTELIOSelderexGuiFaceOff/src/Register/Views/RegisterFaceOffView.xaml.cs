using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Telerik.Windows.Controls.GridView;
using RENTELIO.Selderex.Gui.FaceOff.Register.ViewModels;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using Prism.Regions;

namespace RENTELIO.Selderex.Gui.FaceOff.Register.Views
{
    /// <summary>
    /// RegisterFaceOffView.xaml
    /// </summary>
    public partial class RegisterFaceOffView : WindowBase
    {
        public RegisterFaceOffView(RegisterFaceOffViewVM vm)
        {
            this.DataContext = vm;
            InitializeComponent();
        }

        /// <summary>
        /// Lets the borderless window be dragged by clicking grid cells while keeping editing
        /// usable.
        /// </summary>
        private void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            DependencyObject parent = e.OriginalSource as UIElement;
            // Climbs from the clicked element to its enclosing grid cell; clicks outside any cell
            // are left alone.
            while (parent != null && !(parent is GridViewCell))
                parent = VisualTreeHelper.GetParent(parent);

            if (parent != null)
            {
                var cell = (GridViewCell)parent;
                // Column 1 only drags, and the click still reaches the grid.
                if (cell.CurrentColumnIndex == 1)
                {
                    currentWindow.DragMove();
                }
                // if the cell is in edit mode, don't handle this event.
                else if (!cell.IsInEditMode)
                {
                    // if it's another column, handle this event to prevent
                    // the GridViewRow from entering edit mode, and don't allow the click to
                    // be treated as a row selection, but treat it as a grid selection.
                    currentWindow.DragMove();
                    // Marking the click handled stops the row entering edit mode or changing
                    // selection.
                    e.Handled = true;
                }
            }
        }
    }
}
