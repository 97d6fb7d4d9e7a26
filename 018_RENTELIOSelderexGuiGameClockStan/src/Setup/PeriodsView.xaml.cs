/*
 * Code-behind for the period setup page; the injected PeriodsVM becomes its data context.
 */
using System.Windows.Controls;

namespace RENTELIO.Selderex.Gui.GameClock.StandAlone.Setup
{
    public partial class PeriodsView : UserControl
    {
        public PeriodsView(PeriodsVM vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
