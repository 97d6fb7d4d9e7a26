/*
 * Builds the menu view from its XAML and sets the given MenuVM as its DataContext, so the view's
 * bindings read from that view model.
 */
using System.Windows;
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.FaceOff.Main.ViewModels;

namespace RENTELIO.Selderex.Gui.FaceOff.Main.Views
{
    /// <summary>
    /// Interaction logic for MenuView.xaml
    /// </summary>
    public partial class MenuView : UserControl
    {
        public MenuView(MenuVM vm)
        {
            InitializeComponent();
            DataContext = vm;            
        }
    }
}
