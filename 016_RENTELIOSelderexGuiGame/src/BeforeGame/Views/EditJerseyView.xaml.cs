/*
 * Window code-behind for editing a jersey; after InitializeComponent, the injected
 * EditJerseyViewModel becomes its binding source.
 */
using System.Windows;
using RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.Views
{
    /// <summary>
    /// Interaction logic for EditJerseyView.xaml
    /// </summary>
    public partial class EditJerseyView : Window
    {
        public EditJerseyView(EditJerseyViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
