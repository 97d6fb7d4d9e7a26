/*
 * User control code-behind that binds a ReportsMainVM as its data context.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using RENTELIO.Selderex.Gui.Game.Reports.ViewModels;


namespace RENTELIO.Selderex.Gui.Game.Reports.Views
{
    /// <summary>
    /// Interaction logic for ReportsMainView.xaml
    /// </summary>
    public partial class ReportsMainView : UserControl
    {
        /// <summary>
        /// Name string for this view, equal to the class name.
        /// </summary>
        public const string ViewName = "ReportsMainView";


        public ReportsMainView(ReportsMainVM viewmodel)
        {
            InitializeComponent();
            DataContext = viewmodel;
        }

    }
}
