/*
 * Window hosting the preview and publish dialog, with the given PreviewPublishVM as the data
 * context for its XAML bindings.
 */
using System.Windows;
using RENTELIO.Selderex.Gui.Common.Impl.Reports.ViewModels;

namespace RENTELIO.Selderex.Gui.Common.Impl.Reports.Views
{
    /**
     * Interaction logic for PreviewPublishView xaml
     */
    public partial class PreviewPublishView : Window
    {
        public PreviewPublishView(PreviewPublishVM vm)
        {
            this.InitializeComponent();
            this.DataContext = vm;
        }
    }
}
