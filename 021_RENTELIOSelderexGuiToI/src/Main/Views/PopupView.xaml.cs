/*
 * Hosts the popup, with the injected PopupVM as the data context for its bindings.
 */
using RENTELIO.Selderex.Gui.ToI.Main.ViewModels;
using System.Windows.Controls;

namespace RENTELIO.Selderex.Gui.ToI.Main.Views
{
    public partial class PopupView : UserControl
    {
        public PopupView(PopupVM vm):base()
        {
           
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
