/*
 * User control that takes a GlobalEventsVM as the data context for its XAML bindings; ViewName
 * gives the view a fixed string name.
 */
using System.Windows.Controls;

namespace RENTELIO.Selderex.Gui.Common.GlobalEvents
{
    /// <summary>
    /// Interaction logic for <see cref="GlobalEventsView"/> xaml
    /// </summary>
    public partial class GlobalEventsView : UserControl
    {
        public const string ViewName = "GlobalEventsView";


        public GlobalEventsView(GlobalEventsVM vm)
        {
            this.InitializeComponent();
            this.DataContext = vm;
        }
    }
}
