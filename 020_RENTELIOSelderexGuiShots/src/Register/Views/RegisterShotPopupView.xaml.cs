using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Shots.Register.ViewModels;

namespace RENTELIO.Selderex.Gui.Shots.Register.Views {
    /// <summary>
    /// Interaction logic for RegisterShotPopupView.xaml
    /// </summary>
    public partial class RegisterShotPopupView : UCBase {

        /// <summary>
        /// The name of the view, used by the <see cref="Prism.Regions.IRegionManager"/> to create the view.
        /// </summary>
        public const string ViewName = "RegisterShotPopupView";

        public RegisterShotPopupView( RegisterShotPopupVM vm ) {
            InitializeComponent();

            // Assigned after InitializeComponent so the bindings declared in the XAML resolve
            // against the view model passed in.
            DataContext = vm;
        }
    }
}
