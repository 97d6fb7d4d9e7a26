/*
 * Code-behind for the intermission screen. It sets the injected view model as DataContext and
 * provides three text-box handlers: Enter moves focus to the next element, a click on a box
 * without keyboard focus only focuses it, and the select-all handler selects the whole text.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RENTELIO.Selderex.Gui.Game.Intermission.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.Intermission.Views
{
    /// <summary>
    /// Interaction logic for IntermissionMainView.xaml
    /// </summary>
    public partial class IntermissionMainView : UserControl
    {
        public const string ViewName = "IntermissionMainView";

        IntermissionMainVM vm;

        public IntermissionMainView(IntermissionMainVM viewmodel)
        {
            // DataContext is set before InitializeComponent, so bindings created while the XAML
            // loads resolve against this view model at once.
            this.DataContext = viewmodel;
            InitializeComponent();
            vm = viewmodel;
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                var request = new TraversalRequest(FocusNavigationDirection.Next);
                UIElement uiElement = Keyboard.FocusedElement as UIElement;
                if (uiElement != null)
                    uiElement.MoveFocus(request);
            }
        }

        protected void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            var parent = sender as FrameworkElement;
            // Marking the click handled keeps the text box from placing the caret at the click
            // point, so a select-all done on focus is not undone by the same click.
            if (parent != null && !parent.IsKeyboardFocusWithin)
            {
                e.Handled = true;
                parent.Focus();
            }
        }

        protected void TextBox_SelectAll(object sender, RoutedEventArgs e)
        {
            var parent = sender as TextBox;
            if (parent != null)
            {
                parent.SelectAll();
            }

        }
    }
}
