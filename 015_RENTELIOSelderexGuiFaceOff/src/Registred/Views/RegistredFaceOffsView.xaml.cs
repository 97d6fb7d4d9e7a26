/*
 * Code-behind for the registered-events grid. A double-click runs the view model's edit command on
 * the current selection. Opening the context menu first selects the right-clicked row, so the
 * menu's commands act on the row under the mouse. The data context is set before
 * InitializeComponent runs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using RENTELIO.Selderex.Gui.FaceOff.Registred.ViewModels;

namespace RENTELIO.Selderex.Gui.FaceOff.Registred.Views
{
    /// <summary>
    /// Interaction logic for RegistredFaceOffsView.xaml
    /// </summary>
    public partial class RegistredFaceOffsView : UserControl
    {
        #region FIELDS

        private RegistredFaceOffsViewVM VM;

        #endregion

        #region CONSTRUCTOR
        public RegistredFaceOffsView(RegistredFaceOffsViewVM vm)
        {
            DataContext = vm;
            InitializeComponent();
            VM = vm;
            Focusable = false; 
        }
        #endregion

        #region EVENT HANDLERS

        private void DoubleClickHandler(object sender, MouseButtonEventArgs e)
        {
            VM.EditEvent.Execute();
        }

        private void GridContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            var menu = (RadContextMenu)sender;
            // Null when the click did not land on a row; the selection then stays as it was.
            var row = menu.GetClickedElement<GridViewRow>();

            if (row != null)
            {
                row.IsSelected = true;
            }
        }

        #endregion
    }
}
