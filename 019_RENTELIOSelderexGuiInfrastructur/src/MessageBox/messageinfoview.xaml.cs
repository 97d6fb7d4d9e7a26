/*
 * Code-behind for the information dialog; the button click only closes the window, and callers
 * read no result from it.
 */
using System.Windows;

namespace RENTELIO.Selderex.Gui.Infrastructure.MessageBox
{
    public partial class MessageInfoView : Window
    {
        public MessageInfoView(MessageInfoViewModel vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }

        private void RadButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
