/*
 * Builds the side-selection window from its XAML and sets the given SelectSidesVM as its
 * DataContext, so the window's bindings read from that view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using RENTELIO.Selderex.Gui.FaceOff.Main.ViewModels;
using RENTELIO.Selderex.Gui.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.FaceOff.Main.Views
{
    /// <summary>
    /// Interaction logic for SelectSidesView.xaml
    /// </summary>
    public partial class SelectSidesView : WindowBase
    {
        public SelectSidesView(SelectSidesVM vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
