/*
 * Hosts the icing window: it loads its XAML, binds the given RegisterIcingVM and takes keyboard
 * focus once loaded.
 */
using System.Windows;
using RENTELIO.Selderex.Gui.FaceOff.Register.ViewModels;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using Prism.Regions;

namespace RENTELIO.Selderex.Gui.FaceOff.Register.Views
{
    /// <summary>
    /// RegisterIcingView.xaml
    /// </summary>
    public partial class RegisterIcingView : WindowBase
    {
        public RegisterIcingView(RegisterIcingVM vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }

        private void currentWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Focusable must be set first, because Focus does nothing on an element that can't
            // take focus.
            currentWindow.Focusable = true;
            currentWindow.Focus();
        }
    }
}
