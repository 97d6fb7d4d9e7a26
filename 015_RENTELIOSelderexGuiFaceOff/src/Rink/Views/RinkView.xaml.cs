/*
 * Hosts the rink display and binds it to the injected RinkViewVM, which becomes the DataContext
 * before the XAML is loaded.
 */
namespace RENTELIO.Selderex.Gui.FaceOff.Rink.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using RENTELIO.Selderex.Gui.FaceOff.Rink.ViewModels;

    /// <summary>
    /// Interaction logic for RinkView.xaml
    /// </summary>
    public partial class RinkView : UserControl
    {
        public RinkView(RinkViewVM vm)
        {
            this.DataContext = vm;
            this.InitializeComponent();
        }

    }
}
