/*
 * Settings dialog window. It loads its XAML and sets the given EditSettingsVM as DataContext, so
 * all content and commands come from that view model.
 */
using System.Windows;
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.GameClock.Clock.ViewModels;
using RENTELIO.Selderex.Gui.Infrastructure.Extensions;

namespace RENTELIO.Selderex.Gui.GameClock.Clock.Views
{
    /// <summary>
    /// Interaction logic for EditSettingsView.xaml
    /// </summary>
    public partial class EditSettingsView : Window
    {
        public EditSettingsView(EditSettingsVM vm)
        {
            this.InitializeComponent();
            this.DataContext = vm;
        }
    }
}
