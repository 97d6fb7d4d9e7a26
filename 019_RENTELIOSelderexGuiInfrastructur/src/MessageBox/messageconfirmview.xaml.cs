/*
 * Code-behind for the confirm dialog: it loads its XAML and binds it to the given view model.
 */
using Prism.Commands;
using System.Windows;

namespace RENTELIO.Selderex.Gui.Infrastructure.MessageBox
{
    public partial class MessageConfirmView : Window
    {
        public MessageConfirmView(MessageConfirmViewModel vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
