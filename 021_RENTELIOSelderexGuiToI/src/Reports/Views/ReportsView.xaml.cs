using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.ToI.Player.ViewModels;
using RENTELIO.Selderex.Gui.ToI.Reports.ViewModels;

namespace RENTELIO.Selderex.Gui.ToI.Reports.Views
{
    public partial class ReportsView : WindowBase
    {
        /// <summary>
        /// Binds the window to the reports view model it is given.
        /// </summary>
        public ReportsView(ReportsVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
