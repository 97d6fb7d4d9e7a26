/*
 * Shell window code-behind; App resolves it as the shell, with ShellVM as data context.
 */
using System.Windows;

namespace RENTELIO.Selderex.Gui.GameClock.StandAlone.Shell
{
    public partial class ShellView : Window
    {
        public ShellView(ShellVM vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
