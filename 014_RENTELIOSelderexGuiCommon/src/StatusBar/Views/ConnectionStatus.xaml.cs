using System.Windows.Controls;

namespace RENTELIO.Selderex.Gui.Common.StatusBar.Views
{
    /// <summary>
    /// Interaction logic for ConnectionStatus.xaml; the status bar sets its DataContext to the
    /// ConnectionStatusViewModel.
    /// </summary>
    public partial class ConnectionStatus : UserControl
    {
        public ConnectionStatus()
        {
            InitializeComponent();
        }
    }
}
