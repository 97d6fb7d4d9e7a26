/*
 * Hosts the game files screen; its constructor takes a GamefilesVM and makes it the data context
 * that all of the view's bindings resolve against.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.AdminTool.GameFile.ViewModels;

namespace RENTELIO.Selderex.Gui.AdminTool.GameFile.Views {
    /// <summary>
    ///     Interaction logic for GamefilesView.xaml
    /// </summary>
    public partial class GamefilesView : UserControl {
        public GamefilesView( GamefilesVM gfv ) {
            InitializeComponent();
            DataContext = gfv;
        }
    }
}
