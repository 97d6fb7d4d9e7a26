/*
 * Window showing the reports dialog. The constructor builds the XAML content and then sets the
 * given ReportsVM as its data context.
 */
using System.Windows;
using RENTELIO.Selderex.Gui.FaceOff.Reports.ViewModels;
using RENTELIO.Selderex.Gui.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.FaceOff.Reports.Views
{
    /// <summary>
    /// Interaction logic for ReportsView.xaml
    /// </summary>
    public partial class ReportsView : WindowBase
    {
        public ReportsView(ReportsVM vm)
        {
            InitializeComponent();

            DataContext = vm;
        }

    }
}
