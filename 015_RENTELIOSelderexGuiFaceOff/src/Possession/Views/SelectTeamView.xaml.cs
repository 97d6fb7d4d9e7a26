/*
 * Code-behind that loads the team-selection markup and sets the injected SelectTeamVM as its data
 * context, so all bindings resolve against it.
 */
using System.Windows;
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.FaceOff.Possession.ViewModels;
using RENTELIO.Selderex.Gui.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.FaceOff.Possession.Views
{
    /// <summary>
    /// Interaction logic for SelectTeamView.xaml
    /// </summary>
    public partial class SelectTeamView : UserControl
    {
        public SelectTeamView(SelectTeamVM vm)
        {
            this.InitializeComponent();
            this.DataContext = vm;
        }
    }
}
