/*
 * Window code-behind that binds a PreviewPublishViewModel and closes itself from its close button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using RENTELIO.Selderex.Gui.Game.Reports.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.Reports.Views
{
    /// <summary>
    /// Interaction logic for PreviewPublishView.xaml
    /// </summary>
    public partial class PreviewPublishView : Window
    {
        public PreviewPublishView(PreviewPublishViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
        }

        /// <summary>
        /// Closing is handled here in code-behind; the view model has no close command.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
