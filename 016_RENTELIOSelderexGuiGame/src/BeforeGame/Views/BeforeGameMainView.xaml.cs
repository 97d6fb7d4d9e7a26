/*
 * Code-behind of the main before-game view; after InitializeComponent, the injected
 * BeforeGameMainVM becomes its binding source.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.Views
{
    /// <summary>
    /// Interaction logic for BeforeGameMainView.xaml
    /// </summary>
    public partial class BeforeGameMainView : UserControl
    {
        public BeforeGameMainView(BeforeGameMainVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
