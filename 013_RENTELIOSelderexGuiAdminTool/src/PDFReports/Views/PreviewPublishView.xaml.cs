/*
 * Window for the preview and publish dialog, bound to the PreviewPublishVM it receives. The close
 * button closes the window without calling the view model.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using RENTELIO.Selderex.Gui.AdminTool.PDFReports.ViewModels;
using RENTELIO.Selderex.Gui.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.AdminTool.PDFReports.Views
{
    [ExcludeFromCodeCoverage(Justification = "No tests required")]
    public partial class PreviewPublishView : WindowBase
    {
        public PreviewPublishView(PreviewPublishVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
