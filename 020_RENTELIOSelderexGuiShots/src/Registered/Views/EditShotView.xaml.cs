/*
 * Hands the injected view model to the window as its data context and forwards the window's
 * lifetime events to it. Loading navigates to player selection, and closing shuts the
 * player-selection dialog.
 */
using System.Windows;
using Prism.Regions;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Shots.Registered.ViewModels;

namespace RENTELIO.Selderex.Gui.Shots.Registered.Views
{
    /// <summary>
    /// Interaction logic for EditShotView.xaml
    /// </summary>
    public partial class EditShotView : WindowBase
    {
        private EditShotVM VM;
        public const string ViewName = "EditShotView";

        public EditShotView(EditShotVM vm)
        {
            // Kept so the Loaded and Closing handlers can call the view model directly without
            // casting DataContext.
            VM = vm;
            InitializeComponent();
            DataContext = vm;
        }

        private void currentWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            VM.closeSelectPlayerDialog();
        }

        private void currentWindow_Loaded(object sender, RoutedEventArgs e)
        {
            VM.navigateToSelectPlayer();
        }

    }
}
