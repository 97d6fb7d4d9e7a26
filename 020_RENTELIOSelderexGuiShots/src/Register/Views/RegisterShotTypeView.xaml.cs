using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Shots.Register.ViewModels;

namespace RENTELIO.Selderex.Gui.Shots.Register.Views {
    /// <summary>
    /// Interaction logic for RegisterShotTypeView.xaml
    /// </summary>
    public partial class RegisterShotTypeView : UserControl {

        /// <summary>
        /// The name of the view, used by the <see cref="Prism.Regions.IRegionManager"/> to create the view.
        /// </summary>
        public const string ViewName = "RegisterShotTypeView";

        public RegisterShotTypeView( RegisterShotTypeVM vm ) {

            InitializeComponent();

            // The view keeps no other reference to the view model, so it reaches it only through
            // this DataContext.
            DataContext = vm;
        }
    }
}
