/*
 * Code-behind of the XSL invalidation view; it loads its XAML and then uses the InvalidateVM it is
 * constructed with as its DataContext.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.AdminTool.SystemData.ViewModels;

namespace RENTELIO.Selderex.Gui.AdminTool.SystemData.Views
{
    /// <summary>
    /// Interaction logic for InvalidateView.xaml
    /// </summary>
    public partial class InvalidateView : UserControl
    {
        public InvalidateView(InvalidateVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }

    }
}
