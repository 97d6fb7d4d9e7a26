/*
 * Window code-behind for changing jerseys; after InitializeComponent, the injected ChangeJerseysVM
 * becomes its binding source.
 */
using System.Windows;
using RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.Views
{
    /// <summary>
    /// Interaction logic for ChangeJerseysView.xaml
    /// </summary>
    public partial class ChangeJerseysView : Window
    {
        public ChangeJerseysView(ChangeJerseysVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
