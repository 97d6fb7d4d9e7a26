/*
 * WPF status bar control that binds itself to the injected StatusBarViewModel and its
 * connectionStatusView child to ConnectionStatusViewModel, then calls sendBootstrapComplete on
 * each Loaded event.
 */
using System.Windows;
using RENTELIO.Selderex.Gui.Common.StatusBar.ViewModels;
using System.Windows.Controls;

namespace RENTELIO.Selderex.Gui.Common.StatusBar.Views
{
    /// <summary>
    /// Interaction logic for StatusBar.xaml
    /// </summary>
    public partial class StatusBar : UserControl
    {
        public StatusBar(StatusBarViewModel viewmodel, ConnectionStatusViewModel connstatusvm)
        {
            InitializeComponent();

            this.DataContext = viewmodel;

            this.connectionStatusView.DataContext = connstatusvm;

            this.Loaded += (s, e) => { viewmodel.sendBootstrapComplete(); };
        }
    }
}
