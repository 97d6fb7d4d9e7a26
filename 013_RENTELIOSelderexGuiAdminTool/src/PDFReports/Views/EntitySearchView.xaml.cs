/*
 * Hosts the entity search form and binds it to the EntitySearchVM it receives, after
 * InitializeComponent has built the XAML controls.
 */
using RENTELIO.Selderex.Gui.AdminTool.PDFReports.ViewModels;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

namespace RENTELIO.Selderex.Gui.AdminTool.PDFReports.Views
{
    /// <summary>
    /// Interaction logic for EntitySearchView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage(Justification = "No tests required")]
    public partial class EntitySearchView : UserControl
    {
        public EntitySearchView(EntitySearchVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
