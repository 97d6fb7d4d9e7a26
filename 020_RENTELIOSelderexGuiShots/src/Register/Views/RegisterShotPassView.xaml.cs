/*
 * Code-behind for a WPF user control whose content is defined in the paired XAML markup.
 */
using System.Windows.Controls;

namespace RENTELIO.Selderex.Gui.Shots.Register.Views
{
    /// <summary>
    /// Interaction logic for RegisterShotPassView.xaml.
    /// </summary>
    public partial class RegisterShotPassView : UserControl
    {
        public RegisterShotPassView()
        {
            // Loads the XAML-defined content, so it must run before any named element is used.
            this.InitializeComponent();
        }
    }
}
