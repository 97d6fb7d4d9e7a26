/*
 * Code-behind that loads the team-info markup and sets the injected TeamInfoVM as its data
 * context. It also holds two constant names, one for a left and one for a right instance of the
 * view.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.FaceOff.Possession.ViewModels;
using RENTELIO.Selderex.Gui.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.FaceOff.Possession.Views
{
    /// <summary>
    /// Interaction logic for TeamInfoView.xaml
    /// </summary>
    public partial class TeamInfoView:UserControl
    {
        public const string LeftInfoViewName = "LeftInfoView";
        public const string RightInfoViewName = "RightInfoView";

        public TeamInfoView(TeamInfoVM vm)
        {
            this.InitializeComponent();
            this.DataContext = vm;
        }


    }
}
