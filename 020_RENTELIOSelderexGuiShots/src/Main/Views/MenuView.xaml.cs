/*
 * Code-behind that loads the menu markup and makes the injected MenuVM its data context for
 * bindings.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Shots.Main.ViewModels;

namespace RENTELIO.Selderex.Gui.Shots.Main.Views
{
    /// <summary>
    /// Interaction logic for MenuView.xaml
    /// </summary>
    public partial class MenuView : UserControl
    {
        public MenuView(MenuVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
