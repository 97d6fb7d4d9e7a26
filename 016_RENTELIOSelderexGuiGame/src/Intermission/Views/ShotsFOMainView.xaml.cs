/*
 * Hosts the shots view: the injected view model becomes the DataContext once the XAML is loaded.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Game.Intermission.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.Intermission.Views
{
    /// <summary>
    /// Interaction logic for ShotsFOMainView.xaml
    /// </summary>
    public partial class ShotsFOMainView : UserControl
    {
        public ShotsFOMainView(ShotsFOMainVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
