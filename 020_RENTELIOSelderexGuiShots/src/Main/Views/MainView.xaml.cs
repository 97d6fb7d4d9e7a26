/*
 * Code-behind that loads the main view's markup and binds it to the injected MainVM through its
 * data context.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Shots.Main.ViewModels;

namespace RENTELIO.Selderex.Gui.Shots.Main.Views
{
    /// <summary>
    /// Interaction logic for MainView.xaml
    /// </summary>
    public partial class MainView : UserControl
    {
        public MainView(MainVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
