using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using RENTELIO.Selderex.Gui.Game.MainMenu.ViewModels;


namespace RENTELIO.Selderex.Gui.Game.MainMenu.Views
{
    /// <summary>
    /// Interaction logic for MainMenuView.xaml
    /// </summary>
    public partial class MainMenuView : UserControl
    {
        /// <summary>
        /// Name of the main menu View
        /// </summary>
        public const string ViewName = "MainMenuView";

        /// <summary>
        /// The view model is injected and used only as the data context.
        /// </summary>
        public MainMenuView(MainMenuViewModel viewmodel)
        {
            InitializeComponent();
            DataContext = viewmodel;

        }
    }
}
