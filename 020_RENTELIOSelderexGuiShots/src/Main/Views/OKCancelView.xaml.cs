/*
 * Code-behind that loads the OK/Cancel markup and binds it to the injected OKCancelVM through its
 * data context.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Shots.Main.ViewModels;

namespace RENTELIO.Selderex.Gui.Shots.Main.Views
{
    /// <summary>
    /// Interaction logic for OKCancelView.xaml
    /// </summary>
    public partial class OKCancelView : UserControl
    {
        public OKCancelView(OKCancelVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
