/*
 * User control that loads its XAML and binds it to the DuringGameMainVM passed to its constructor,
 * which holds the screen's logic.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Game.DuringGame.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.DuringGame.Views
{
    /// <summary>
    /// Interaction logic for DuringGameMainView.xaml
    /// </summary>
    public partial class DuringGameMainView : UserControl
    {
        public DuringGameMainView(DuringGameMainVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
