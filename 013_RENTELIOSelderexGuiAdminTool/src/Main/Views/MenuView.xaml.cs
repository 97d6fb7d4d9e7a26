/*
 * Code-behind that builds the view and sets the injected MenuVM as the data context for its
 * bindings.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.AdminTool.Main.ViewModels;

namespace RENTELIO.Selderex.Gui.AdminTool.Main.Views
{
    public partial class MenuView : UserControl
    {
        public MenuView(MenuVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
