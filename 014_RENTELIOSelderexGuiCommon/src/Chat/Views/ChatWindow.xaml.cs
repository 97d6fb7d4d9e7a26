/*
 * Window that binds the given ChatWindowVM and calls its PerformInit once loaded, so region
 * navigation runs only after the visual tree exists.
 */
namespace RENTELIO.Selderex.Gui.Common.Chat.Views
{
    using System.Windows;

    using RENTELIO.Selderex.Gui.Common.Chat.ViewModels;

    /// <summary>
    /// Interaction logic for ChatWindow.xaml
    /// </summary>
    public partial class ChatWindow : Window
    {
        public ChatWindow(ChatWindowVM vm)
        {
            InitializeComponent();

            this.DataContext = vm;

            this.Loaded += (s, e) =>
                {
                    vm.PerformInit();
                };
        }
    }
}
