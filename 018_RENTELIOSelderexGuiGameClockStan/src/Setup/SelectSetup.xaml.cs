/*
 * Code-behind for the start page; the injected SelectSetupVM becomes its data context.
 */
using System.Windows.Controls;

namespace RENTELIO.Selderex.Gui.GameClock.StandAlone.Setup
{
    public partial class SelectSetup : UserControl
    {
        public SelectSetup(SelectSetupVM vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
