/*
 * Builds a WPF user control from its XAML and binds it to a SelectPlayerVM that the caller
 * supplies.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.ToI.Player.ViewModels;

namespace RENTELIO.Selderex.Gui.ToI.Player.Views
{
    /// <summary>
    /// Interaction logic for SelectPlayerView.xaml
    /// </summary>
    public partial class SelectPlayerView : UserControl
    {
        public SelectPlayerView(SelectPlayerVM vm)
        {
            InitializeComponent();
            // Bindings declared in the XAML resolve against vm from this point.
            this.DataContext = vm;
        }
    }
}
