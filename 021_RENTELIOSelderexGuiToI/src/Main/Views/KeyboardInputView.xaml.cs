/*
 * Hosts the keyboard input panel, with the injected KeyboardInputVM as its binding data context.
 */
using RENTELIO.Selderex.Gui.ToI.Main.ViewModels;
using System.Windows.Controls;

namespace RENTELIO.Selderex.Gui.ToI.Main.Views
{
    public partial class KeyboardInputView : UserControl
    {
        public KeyboardInputView(KeyboardInputVM vm):base()
        {
            
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
