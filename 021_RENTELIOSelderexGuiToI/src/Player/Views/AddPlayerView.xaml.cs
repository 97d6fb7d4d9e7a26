using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.ToI.Player.ViewModels;

namespace RENTELIO.Selderex.Gui.ToI.Player.Views
{
    public partial class AddPlayerView : WindowBase
    {
        /// <summary>
        /// The dialog service builds the view model and hands it in.
        /// </summary>
        public AddPlayerView(AddPlayerVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
