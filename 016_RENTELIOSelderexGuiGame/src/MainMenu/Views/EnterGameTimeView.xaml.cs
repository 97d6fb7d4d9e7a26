/*
 * Window code-behind that binds an EnterGameTimeViewModel and routes its focus requests to the
 * element tagged TimeInputBox.
 */
using System.Windows;
using RENTELIO.Selderex.Gui.Game.MainMenu.ViewModels;
using RENTELIO.Selderex.Gui.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.Game.MainMenu.Views
{
    /// <summary>
    /// Interaction logic for EnterGameTimeView.xaml
    /// </summary>
    public partial class EnterGameTimeView : WindowBase
    {
        public EnterGameTimeView(EnterGameTimeViewModel vm)
        {
            InitializeComponent();

            DataContext = vm;
            _ElementTag = "TimeInputBox";
            // Subscribing lets the view model's SetFocus call reach this window.
            vm.UpdateFocusNew += updateFocus;
        }
    }
}
