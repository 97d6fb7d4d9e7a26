/*
 * Shows a fatal error window bound to a FatalErrorViewModel, which Unity passes in through the
 * marked constructor; pressing the button closes it with a true dialog result.
 */
using System.Windows;
using Unity;

namespace RENTELIO.Selderex.Gui.Infrastructure.MessageBox
{
    /// <summary>
    /// Interaction logic for FatalErrorView.xaml
    /// </summary>
    public partial class FatalErrorView : Window
    {
        public FatalErrorView()
        {
            InitializeComponent();
        }

        [InjectionConstructor]
        public FatalErrorView(FatalErrorViewModel vm) : this()
        {
            DataContext = vm;
        }


        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
    }
}
