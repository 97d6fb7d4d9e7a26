/*
 * User control that loads its XAML and binds it to the SelectTeamViewModel passed to its
 * constructor, which holds the screen's logic.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Game.DuringGame.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.DuringGame.Views
{
    /// <summary>
    /// Interaction logic for SelectTeamView.xaml
    /// </summary>
    public partial class SelectTeamView : UserControl
    {
        public SelectTeamView(SelectTeamViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
