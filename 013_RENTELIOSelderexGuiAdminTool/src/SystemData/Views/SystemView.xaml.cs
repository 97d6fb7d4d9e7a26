/*
 * Code-behind of the system view; after loading its XAML it takes the SystemViewModel passed to
 * its constructor as DataContext.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.AdminTool.SystemData.ViewModels;

namespace RENTELIO.Selderex.Gui.AdminTool.SystemData.Views
{
    /// <summary>
    /// Interaction logic for SystemView.xaml
    /// </summary>
    public partial class SystemView : UserControl
    {
        public SystemView(SystemViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
        }

    }
}
