/*
 * Window that loads its markup and binds the given SettingsVM as its DataContext.
 */
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.ToI.Settings.ViewModels;

namespace RENTELIO.Selderex.Gui.ToI.Settings.Views
{
    public partial class SettingsView : WindowBase
    {
        public SettingsView(SettingsVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
