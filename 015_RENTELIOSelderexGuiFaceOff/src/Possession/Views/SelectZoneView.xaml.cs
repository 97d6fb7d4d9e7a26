/*
 * Code-behind that loads the zone-selection markup and sets the injected SelectZoneVM as its data
 * context, so all bindings resolve against it.
 */
using System.Windows;
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.FaceOff.Possession.ViewModels;
using RENTELIO.Selderex.Gui.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.FaceOff.Possession.Views
{
    /// <summary>
    /// Interaction logic for SelectZoneView.xaml
    /// </summary>
    public partial class SelectZoneView : UserControl
    {
        public SelectZoneView(SelectZoneVM vm)
        {
            this.InitializeComponent();
            this.DataContext = vm;
        }
    }
}
