/*
 * Window that loads its XAML content and sets the SelectPlayerVM passed to the constructor as the
 * data context for its bindings.
 */
using System.Windows;
using RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.Views
{
    /// <summary>
    /// Interaction logic for SelectPlayerView.xaml
    /// </summary>
    public partial class SelectPlayerView : Window
    {
        public SelectPlayerView(SelectPlayerVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
