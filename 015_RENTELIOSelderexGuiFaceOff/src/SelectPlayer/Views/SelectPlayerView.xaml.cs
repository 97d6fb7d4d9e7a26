/*
 * User control showing the player selection grid, bound to an injected SelectPlayerVM. The two
 * string constants give separate names for a home instance and a guest instance of this view.
 */
namespace RENTELIO.Selderex.Gui.FaceOff.SelectPlayer.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using RENTELIO.Selderex.Gui.FaceOff.SelectPlayer.ViewModels;
    using RENTELIO.Selderex.Gui.Infrastructure.Extensions;

    /// <summary>
    /// Interaction logic for SelectPlayerView.xaml
    /// </summary>
    public partial class SelectPlayerView : UserControl
    {
        public const string ViewHomeName = "SelectHomePlayerView";

        public const string ViewGuestName = "SelectGuestPlayerView";

        public SelectPlayerView(SelectPlayerVM vm)
        {
            this.InitializeComponent();

            this.DataContext = vm;
 
        }

    }
}
