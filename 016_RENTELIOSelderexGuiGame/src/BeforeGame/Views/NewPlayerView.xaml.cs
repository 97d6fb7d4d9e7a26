/*
 * Window that loads its XAML content and sets the NewPlayerViewModel passed to the constructor as
 * the data context for its bindings.
 */
using System.Windows;
using RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.Views
{
    /// <summary>
    /// Interaction logic for NewPlayerView.xaml
    /// </summary>
    public partial class NewPlayerView : Window
    {
        public NewPlayerView(NewPlayerViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
