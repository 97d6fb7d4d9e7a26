/*
 * Code-behind for a chat control: it binds the given view model, feeds it the control's width,
 * keeps the list scrolled to the bottom as content grows, and runs the model's input-focused
 * command on focus and on typing.
 */
namespace RENTELIO.Selderex.Gui.Common.Chat
{
    using System.Windows.Controls;

    using RENTELIO.Selderex.Gui.Common.Chat.ViewModels;

    /// <summary>
    /// Interaction logic for ChatView.xaml
    /// </summary>
    public partial class ChatView : UserControl
    {
        public const string ViewName = "ChatView";

        private ChatVM VM;

        public ChatView(ChatVM vm)
        {
            this.InitializeComponent();
            this.DataContext = vm;
            this.VM = vm;
            // Each resize copies the new width into the view model, so the model always knows the
            // control's current width.
            this.SizeChanged += (s, e) =>
            {
                vm.Width = e.NewSize.Width;
            };
        }

        private void ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            ScrollViewer scrollViewer = sender as ScrollViewer;

            // Scrolls only when the scrollable height has changed, as when new content makes the
            // list taller. Manual scrolling leaves the height the same, so the user's position is
            // kept.
            if (LastScrollableHeight != scrollViewer.ScrollableHeight)
            {
                scrollViewer.ScrollToBottom();
                LastScrollableHeight = scrollViewer.ScrollableHeight;
            }
        }

        private double LastScrollableHeight;

        private void UserControl_GotFocus(object sender, System.Windows.RoutedEventArgs e)
        {
            this.VM.InputFocusedCommand.Execute();
        }

        /// <summary>
        /// Typing also runs the focus command, so it fires even when no new focus event arrives.
        /// </summary>
        private void TextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.VM.InputFocusedCommand.Execute();
        }
    }

}
