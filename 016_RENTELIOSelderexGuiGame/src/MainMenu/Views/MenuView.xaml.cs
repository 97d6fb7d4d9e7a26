using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using RENTELIO.Selderex.Gui.Game.MainMenu.ViewModels;


namespace RENTELIO.Selderex.Gui.Game.MainMenu.Views
{
    /// <summary>
    /// Interaction logic for MenuView.xaml
    /// </summary>
    public partial class MenuView : UserControl
    {
        /// <summary>
        /// Name of the menu View
        /// </summary>
        public const string ViewName = "MenuView";

        /// <summary>
        /// The view model is injected and used only as the data context.
        /// </summary>
        public MenuView(MenuViewModel viewmodel)
        {
            InitializeComponent();
            DataContext = viewmodel;

        }
    }
}
