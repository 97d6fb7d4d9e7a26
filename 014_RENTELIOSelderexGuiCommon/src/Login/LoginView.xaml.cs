/*
 * Code-behind for the login control; it binds the passed view model and focuses the user name box.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;


namespace RENTELIO.Selderex.Gui.Common.Login
{
    /// <summary>
    /// Interaction logic for LoginView.xaml
    /// </summary>
    public partial class LoginView : UserControl
    {
        public const string ViewName = "LoginView";

        public LoginView(LoginViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;

            // Focus is deferred to Loaded, when the control is in the visual tree.
            Loaded += (s, e) => { rcbUsername.Focus(); };
        }
    }
}
