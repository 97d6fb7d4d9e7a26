/*
 * Code-behind of the team before-game view; after InitializeComponent, the injected
 * BeforeGameHomeGuestTeamVM becomes the binding source for its XAML.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.Views
{
    /// <summary>
    /// Interaction logic for BeforeGameHomeGuestTeamView.xaml
    /// </summary>
    public partial class BeforeGameHomeGuestTeamView : UserControl
    {
        public BeforeGameHomeGuestTeamView(BeforeGameHomeGuestTeamVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
