using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;

namespace RENTELIO.Selderex.Gui.Infrastructure.Util.Focus
{
    /// <summary>
    /// Focus and input handlers shared by UCBase and WindowBase.
    /// </summary>
    public static class FocusFunctions
    {
        /// <summary>
        /// Focuses the first element below root whose Tag is the given string. The focus is posted
        /// at ContextIdle so that it follows pending layout and binding work.
        /// </summary>
        public static void FocusElementByTag(string tag, DependencyObject root, Dispatcher dispatcher)
        {
            if (tag == null)
            {
                return;
            }
            FrameworkElement el = findElements(root).FirstOrDefault(x => tag.Equals(x.Tag as string));
            if (el == null)
            {
                return;
            }
            dispatcher.BeginInvoke(new Action(() =>
            {
                Keyboard.Focus(el);
            }), DispatcherPriority.ContextIdle, null);
        }

        /// <summary>
        /// First element below root of one of the given types; with onlyEmpty, the first one
        /// that holds no text yet. Null when there is none.
        /// </summary>
        public static FrameworkElement GetFirstElement(DependencyObject root, List<Type> types, bool onlyEmpty = false)
        {
            return findElements(root).FirstOrDefault(x => types.Any(t => t.IsInstanceOfType(x))
                                                         && (!onlyEmpty || String.IsNullOrEmpty(getText(x))));
        }

        /// <summary>
        /// The first click only focuses the element and is swallowed, so that the select-all
        /// handler can mark the whole text; later clicks pass through.
        /// </summary>
        public static void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            var parent = sender as FrameworkElement;
            if (parent != null && !parent.IsKeyboardFocusWithin)
            {
                e.Handled = true;
                parent.Focus();
            }
        }

        public static void TextBox_SelectAll(object sender, RoutedEventArgs e)
        {
            var box = sender as TextBox;
            if (box != null)
            {
                box.SelectAll();
            }
        }

        /// <summary>
        /// Selects the right-clicked row, so the menu's commands act on that row.
        /// </summary>
        public static void GridContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            var menu = sender as RadContextMenu;
            var row = menu?.GetClickedElement<GridViewRow>();
            if (row != null)
            {
                row.IsSelected = true;
            }
        }

        private static string getText(FrameworkElement el)
        {
            if (el is RadMaskedTextInput)
            {
                return (el as RadMaskedTextInput).Value;
            }
            if (el is TextBox)
            {
                return (el as TextBox).Text;
            }
            return null;
        }

        /// <summary>
        /// The visual tree below root, depth first, in document order.
        /// </summary>
        private static IEnumerable<FrameworkElement> findElements(DependencyObject root)
        {
            int count = VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(root, i);
                if (child is FrameworkElement)
                {
                    yield return (FrameworkElement)child;
                }
                foreach (FrameworkElement el in findElements(child))
                {
                    yield return el;
                }
            }
        }
    }
}
