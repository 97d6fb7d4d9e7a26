/*
 * Code-behind of the update main view; the MainVM it receives becomes its binding source.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.AdminTool.Update.ViewModels;

namespace RENTELIO.Selderex.Gui.AdminTool.Update.Views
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
