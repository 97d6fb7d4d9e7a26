/*
 * Code-behind whose only job is to build the view and make the injected SearchVM the data context
 * for every XAML binding.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.AdminTool.Main.ViewModels;

namespace RENTELIO.Selderex.Gui.AdminTool.Main.Views
{
    /// <summary>
    /// Interaction logic for SearchView.xaml
    /// </summary>
    public partial class SearchView : UserControl
    {
        public SearchView(SearchVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
