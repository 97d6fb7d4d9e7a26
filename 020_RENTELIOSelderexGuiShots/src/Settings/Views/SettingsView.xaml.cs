/*
 * Code-behind for the settings window: it builds the XAML content and then uses the injected
 * SettingsVM as the data context, while ViewName gives the view's string name.
 */
using System.Windows;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Shots.Settings.ViewModels;

namespace RENTELIO.Selderex.Gui.Shots.Settings.Views
{
    /// <summary>
    /// Interaction logic for SettingsView.xaml
    /// </summary>
    public partial class SettingsView : WindowBase
    {
        public const string ViewName = "SettingsView";

        public SettingsView(SettingsVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
