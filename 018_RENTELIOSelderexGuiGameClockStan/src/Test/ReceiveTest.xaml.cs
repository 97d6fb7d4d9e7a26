/*
 * Code-behind for the receive test page, bound to the injected ReceiveTestVM.
 */
using System.Windows.Controls;

namespace RENTELIO.Selderex.Gui.GameClock.StandAlone.Test
{
    public partial class ReceiveTest : UserControl
    {
        public ReceiveTest(ReceiveTestVM vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
