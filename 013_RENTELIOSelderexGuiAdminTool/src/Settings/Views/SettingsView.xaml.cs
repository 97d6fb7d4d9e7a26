/*
 * Hosts the settings screen and binds it to the SettingsVM it receives, once InitializeComponent
 * has built the XAML controls.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.AdminTool.Settings.ViewModels;

namespace RENTELIO.Selderex.Gui.AdminTool.Settings.Views
{
    /// <summary>
    /// Interaction logic for SettingsView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage(Justification = "No tests required")]
    public partial class SettingsView : UserControl
    {
        public SettingsView(SettingsVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
