using System.Windows;
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Common.GameInformation.ViewModels;

namespace RENTELIO.Selderex.Gui.Common.GameInformation.Views
{
    /// <summary>
    /// Interaction logic for <see cref="GameInfoView"/> xaml
    /// Has PERIOD and GAME STATUS CONTEXT MENUS
    /// </summary>

    public partial class GameInfoView : UserControl
    {
        
        /// <summary>
        /// Takes the base view model type, so any derived game-info view model can drive this view.
        /// </summary>
        public GameInfoView(GameInfoVMBase vm)
        {
            this.InitializeComponent();  
            this.DataContext = vm;
        }

        // A left click opens the button's menu here. The menu takes its data context from its
        // placement target, so that is set to the clicked button, as a right click does.

        // GAME => CurrentPeriod
        private void CurrentPeriod_Click(object sender, RoutedEventArgs e)
        {
            this.cmCurrentPeriod.PlacementTarget = (UIElement)sender;
            this.cmCurrentPeriod.IsOpen = true;
        }

        // PERIOD => PeriodStatus
        private void PeriodStatus_Click(object sender, RoutedEventArgs e)
        {
            this.cmPeriodStatus.PlacementTarget = (UIElement)sender;
            this.cmPeriodStatus.IsOpen = true;
        }

        // GAME => GameStatus
        private void GameStatus_Click(object sender, RoutedEventArgs e)
        {
            this.cmGameStatus.PlacementTarget = (UIElement)sender;
            this.cmGameStatus.IsOpen = true;
        }
    }
}
