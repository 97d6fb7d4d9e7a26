/*
 * Code-behind that builds the view and sets the injected OtherReportsVM as the data context for
 * its bindings.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.AdminTool.Other.ViewModels;

namespace RENTELIO.Selderex.Gui.AdminTool.Other.Views
{
    public partial class OtherReportsView : UserControl
    {
        public OtherReportsView(OtherReportsVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
