/*
 * Window code-behind for a game break list. It binds a GameBreakVM, routes focus requests to
 * TimeInputBox and turns a double click on the player grid into an edit request.
 */
using System.Windows;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Gui.Game.MainMenu.ViewModels;
using RENTELIO.Selderex.Gui.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.Game.MainMenu.Views
{
    /// <summary>
    /// Interaction logic for GameBreakView.xaml
    /// </summary>
    public partial class GameBreakView : WindowBase
    {
        /// <summary>
        /// Kept so the double-click handler can reach the view model after construction.
        /// </summary>
        private readonly GameBreakVM viewmodel = null;
        public GameBreakView(GameBreakVM vm)
        {
            viewmodel = vm;
            DataContext = vm;
            InitializeComponent();
            _ElementTag = "TimeInputBox";
            vm.UpdateFocusNew += updateFocus;
        }

        private void PlayerGridView_DoubleClick(object sender, Telerik.Windows.RadRoutedEventArgs e)
        {
            // Hands the double click straight to the view model, which decides what to edit.
            viewmodel.EditEvent();
        }
    }
}
