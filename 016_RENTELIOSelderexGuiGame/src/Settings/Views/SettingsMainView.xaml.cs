/*
 * Code-behind for the settings screen; the injected SettingsViewModel becomes the DataContext for
 * the XAML bindings.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Game.DuringGame.ViewModels;
using RENTELIO.Selderex.Gui.Game.Intermission.ViewModels;
using RENTELIO.Selderex.Gui.Game.Settings.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.Settings.Views
{
    public partial class SettingsMainView : UserControl
    {
        /// <summary>
        /// Matches the key GameGuiModule registers this view under.
        /// </summary>
        public const string ViewName = "SettingsMainView";
        public SettingsMainView(SettingsViewModel viewmodel)
        {
            InitializeComponent();
            DataContext = viewmodel;
        }
    }
}
