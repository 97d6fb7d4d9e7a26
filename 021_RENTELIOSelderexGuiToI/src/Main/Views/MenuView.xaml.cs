/*
 * Hosts the menu, with the injected MenuVM as the data context for its bindings.
 */
using RENTELIO.Selderex.Gui.ToI.Main.ViewModels;
using System.Windows.Controls;

namespace RENTELIO.Selderex.Gui.ToI.Main.Views
{
    public partial class MenuView : UserControl
    {
        public MenuView(MenuVM vm):base()
        {
           
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
