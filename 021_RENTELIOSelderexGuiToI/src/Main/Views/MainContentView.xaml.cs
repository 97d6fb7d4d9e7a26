using System.Windows.Controls;
using RENTELIO.Selderex.Gui.ToI.Main.ViewModels;

namespace RENTELIO.Selderex.Gui.ToI.Main.Views
{
    public partial class MainContentView : UserControl
    {
        /// <summary>
        /// The view model is injected by the container and fills the content regions.
        /// </summary>
        public MainContentView(MainContentVM vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
