using System.Windows;
using RENTELIO.Selderex.Gui.Shots.Register.ViewModels;

namespace RENTELIO.Selderex.Gui.Shots.Register.Views
{
    /// <summary>
    /// Interaction logic for RegisterShotInfoView.xaml
    /// </summary>
    public partial class RegisterShotInfoView : Infrastructure.Base.UCBase
    {
        public const string ViewName = "RegisterShotInfoView";

        public RegisterShotInfoView(RegisterShotInfoVM vm)
        {
            InitializeComponent();
            DataContext = vm;
            
            // Focus is moved on Loaded, because before then the elements cannot take keyboard
            // focus.
            Loaded += (s, e) =>
            {
                // Move focus to the first button so the arrow keys work for selecting shot type
                FocusFirstInputElement();
            };
        }
    }
}
