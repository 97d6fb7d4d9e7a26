/*
 * Code-behind of the accumulated before-game view; InitializeComponent builds the XAML, then the
 * injected BeforeGameAccumulatedVM becomes its binding source.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.Views
{
    /// <summary>
    /// Interaction logic for BeforeGameAccumulatedView.xaml
    /// </summary>
    public partial class BeforeGameAccumulatedView : UserControl
    {
        public BeforeGameAccumulatedView(BeforeGameAccumulatedVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
