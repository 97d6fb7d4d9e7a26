/*
 * Code-behind that builds the view and sets the injected MainVM as the data context for its
 * bindings.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.AdminTool.Main.ViewModels;

namespace RENTELIO.Selderex.Gui.AdminTool.Main.Views
{
    public partial class MainView : UserControl
    {
        public MainView(MainVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
