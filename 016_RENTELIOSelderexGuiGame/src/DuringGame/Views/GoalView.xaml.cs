using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Game.DuringGame.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.DuringGame.Views
{
    /// <summary>
    /// Interaction logic for GoalView.xaml
    /// </summary>
    public partial class GoalView : UCBase
    {
        /// <summary>
        /// The view model reads the tag of the focused field and moves focus by tag, so focus
        /// changes are handed to it and its focus requests to the base.
        /// </summary>
        public GoalView(GoalViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
            vm.UpdateFocusNew += updateFocus;
            GotKeyboardFocus += (s, e) => vm.CurrentlyFocused = e.NewFocus;
        }
    }
}
