/*
 * User control that binds to the TeamPlayerPenaltyViewModel passed to its constructor and keeps a
 * reference to it, so that a double-click on the penalty grid can start editing.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Game.DuringGame.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.DuringGame.Views
{
    /// <summary>
    /// Interaction logic for TeamPlayerPenaltyView.xaml
    /// </summary>
    public partial class TeamPlayerPenaltyView : UserControl
    {
        private readonly TeamPlayerPenaltyViewModel viewmodel;

        public TeamPlayerPenaltyView(TeamPlayerPenaltyViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
            viewmodel = vm;
        }

        /// <summary>
        /// Handler for a double-click on the penalty grid; all editing logic is left to the view
        /// model's EditEvent.
        /// </summary>
        private void PenaltyGrid_DoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            viewmodel.EditEvent();
        }
    }
}
