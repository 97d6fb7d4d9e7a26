using System.Windows.Controls;
using RENTELIO.Selderex.Gui.ToI.Lines.ViewModels;

namespace RENTELIO.Selderex.Gui.ToI.Lines.Views
{
    public partial class TabControlView : UserControl
    {
        /// <summary>
        /// The view model is injected by the container and becomes the data context.
        /// </summary>
        public TabControlView(TabControlVM vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
