/*
 * Same pattern as the single-player view, but the caller supplies a SelectPlayersVM that becomes
 * the control's binding source.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.ToI.Player.ViewModels;

namespace RENTELIO.Selderex.Gui.ToI.Player.Views
{
    /// <summary>
    /// Interaction logic for SelectPlayersView.xaml
    /// </summary>
    public partial class SelectPlayersView : UserControl
    {
        public SelectPlayersView(SelectPlayersVM vm)
        {
            InitializeComponent();
            // The XAML's bindings read from and write to this view model.
            this.DataContext = vm;
        }
    }
}
