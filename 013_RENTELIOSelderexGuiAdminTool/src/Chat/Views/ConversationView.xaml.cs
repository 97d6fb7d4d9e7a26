using System;
using System.Windows;
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.AdminTool.Chat.ViewModels;

namespace RENTELIO.Selderex.Gui.AdminTool.Chat.Views
{
    /// <summary>
    /// Interaction logic for ConversationView.xaml
    /// </summary>
    public partial class ConversationView : UserControl
    {
        ConversationVM VM;

        // help to automatically scroll to the bottom event as rows will be added while user in the middle
        // based on https://stackoverflow.com/a/7138169
        private double LastScrollableHeight;

        public ConversationView()
        {
            InitializeComponent();
        }

        private void ScrollViewer_ScrollChanged(Object sender, ScrollChangedEventArgs e)
        {
            var sv = sender as ScrollViewer;
            // Only a change in scrollable height (rows added or removed) triggers the jump; a user
            // scrolling alone leaves it equal, so their position is kept until the content height
            // changes.
            if (LastScrollableHeight != sv.ScrollableHeight)
            {
                sv.ScrollToBottom();
                // Record the height after scrolling so the next event compares against the new
                // content size.
                LastScrollableHeight = sv.ScrollableHeight;
            }
        }
    }
}
