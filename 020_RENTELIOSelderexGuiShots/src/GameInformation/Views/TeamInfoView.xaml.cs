/*
 * Code-behind that loads the team info XAML and makes the TeamInfoVM passed in by the caller the
 * view's DataContext for its bindings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using RENTELIO.Selderex.Gui.Shots.GameInformation.ViewModels;

namespace RENTELIO.Selderex.Gui.Shots.GameInformation.Views
{
    /// <summary>
    /// Interaction logic for TeamInfoView.xaml
    /// </summary>
    public partial class TeamInfoView : UserControl
    {
        public TeamInfoView(TeamInfoVM vm)
        {
            this.InitializeComponent();
            this.DataContext = vm;
        }
    }
}
