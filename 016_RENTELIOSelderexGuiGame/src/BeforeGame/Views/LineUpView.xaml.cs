using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.Views
{
    /// <summary>
    /// Interaction logic for LineUpView.xaml
    /// </summary>
    public partial class LineUpView : UCBase
    {
        /// <summary>
        /// The view model reads the tag of the focused field and moves focus by tag, so focus
        /// changes are handed to it and its focus requests to the base.
        /// </summary>
        public LineUpView(LineUpViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
            vm.UpdateFocusNew += updateFocus;
            GotKeyboardFocus += (s, e) => vm.CurrentlyFocused = e.NewFocus;
        }
    }
}
