/*
 * Window for the reports dialog. The injected view model becomes the DataContext right after
 * InitializeComponent, so the XAML bindings resolve against it.
 */
using System.Windows;
using RENTELIO.Selderex.Gui.Shots.Reports.ViewModels;

namespace RENTELIO.Selderex.Gui.Shots.Reports.Views
{
    /// <summary>
    /// Interaction logic for ReportsView.xaml
    /// </summary>
    public partial class ReportsView: Infrastructure.Base.WindowBase
    {
        public ReportsView(ReportsVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
