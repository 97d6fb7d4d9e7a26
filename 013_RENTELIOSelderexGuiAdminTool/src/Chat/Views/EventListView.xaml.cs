/*
 * Code-behind for a user control whose constructor only builds the layout declared in its XAML; it
 * adds no logic of its own.
 */
using System.Windows.Controls;
using Telerik.Windows;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.Navigation;
using RENTELIO.Selderex.Gui.AdminTool.Chat.ViewModels;
using RENTELIO.Selderex.Gui.AdminTool.Settings.Views;

namespace RENTELIO.Selderex.Gui.AdminTool.Chat.Views
{
    /// <summary>
    /// Interaction logic for EventListView.xaml
    /// </summary>
    public partial class EventListView : UserControl
    {
        public EventListView()
        {
            // Builds the XAML-declared element tree, so named elements exist only after this call.
            InitializeComponent();            
        }
    }
}
