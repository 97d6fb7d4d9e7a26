/*
 * Window code-behind for moving a player; after InitializeComponent, the injected MovePlayerVM
 * becomes its binding source.
 */
using System.Windows;
using RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.Views
{
    /// <summary>
    /// Interaction logic for MovePlayerView.xaml
    /// </summary>
    public partial class MovePlayerView : Window
    {
        public MovePlayerView(MovePlayerVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
