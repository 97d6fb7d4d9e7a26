/*
 * Settings dialog window; the SettingsVM it receives becomes its DataContext, so
 * FaceOffDialogService can pass in an already initialised view model.
 */
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.FaceOff.Settings.ViewModels;

namespace RENTELIO.Selderex.Gui.FaceOff.Settings.Views
{
    /// <summary>
    /// Interaction logic for SettingsView.xaml
    /// </summary>
    public partial class SettingsView : WindowBase
    {
        public SettingsView(SettingsVM vm)
        {
            this.InitializeComponent();
            this.DataContext = vm;
        }

    }
}
