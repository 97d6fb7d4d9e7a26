/*
 * Code-behind for the save/open file dialog window: it loads its XAML and binds the window to the
 * given view model.
 */
using RENTELIO.Selderex.Gui.Infrastructure.MessageBox.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace RENTELIO.Selderex.Gui.Infrastructure.MessageBox.Views
{
    public partial class SaveFileView : System.Windows.Window
    {
        public SaveFileView(SaveFileViewModel vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
