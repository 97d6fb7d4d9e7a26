/*
 * Window for the add-player dialog. The XAML is loaded first, and the AddPlayerVM handed in by the
 * dialog factory in SelectPlayerVM then becomes its DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.FaceOff.SelectPlayer.ViewModels;

namespace RENTELIO.Selderex.Gui.FaceOff.SelectPlayer.Views
{
    using RENTELIO.Selderex.Gui.Infrastructure.Base;
    /// <summary>
    /// Interaction logic for AddPlayerView.xaml
    /// </summary>

    public partial class AddPlayerView : WindowBase
    {
        public AddPlayerView(AddPlayerVM vm)
        {
            this.InitializeComponent();

            this.DataContext = vm;
        }
    }
}
