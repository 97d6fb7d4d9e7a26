/*
 * Code-behind for the send test page, bound to the injected SendTestVM.
 */
using System.Windows.Controls;

namespace RENTELIO.Selderex.Gui.GameClock.StandAlone.Test
{
    public partial class SendTest : UserControl
    {
        public SendTest(SendTestVM vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
