/*
 * Code-behind of the group update view; it exposes its name as a constant and binds to the
 * UpdateGroupsVM it is given after InitializeComponent.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.AdminTool.SystemData.ViewModels;

namespace RENTELIO.Selderex.Gui.AdminTool.SystemData.Views
{
    /// <summary>
    /// Interaction logic for UpdateGroupsView.xaml
    /// </summary>
    public partial class UpdateGroupsView : UserControl
    {
        public const string ViewName = "UpdateGroupsView";

        public UpdateGroupsView(UpdateGroupsVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
