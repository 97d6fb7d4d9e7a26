/*
 * Code-behind of the game officials before-game view; after InitializeComponent, the injected
 * BeforeGameGameOfficialsVM becomes the binding source for its XAML.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.Views
{
    /// <summary>
    /// Interaction logic for BeforeGameGameOfficialsView.xaml
    /// </summary>
    public partial class BeforeGameGameOfficialsView : UserControl
    {
        public BeforeGameGameOfficialsView(BeforeGameGameOfficialsVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
