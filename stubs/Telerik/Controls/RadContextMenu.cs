// Stand-in for Telerik UI for WPF (not served): RadContextMenu as a WPF ContextMenu, attached through
// RadContextMenu.ContextMenu.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    public class RadContextMenu : ContextMenu
    {
        public static new readonly DependencyProperty ContextMenuProperty =
            DependencyProperty.RegisterAttached("ContextMenu", typeof(RadContextMenu), typeof(RadContextMenu),
                new PropertyMetadata(null, OnContextMenuChanged));

        /// <summary>
        /// The element under the pointer (or the focused one) when the menu was asked for.
        /// </summary>
        private DependencyObject _clickedElement;

        public static RadContextMenu GetContextMenu(DependencyObject element)
        {
            return (RadContextMenu)element.GetValue(ContextMenuProperty);
        }

        public static void SetContextMenu(DependencyObject element, RadContextMenu value)
        {
            element.SetValue(ContextMenuProperty, value);
        }

        private static void OnContextMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var owner = d as FrameworkElement;
            if (owner == null)
                return;
            owner.ContextMenuOpening -= OnOwnerContextMenuOpening;
            owner.ContextMenu = e.NewValue as RadContextMenu;
            if (e.NewValue != null)
                owner.ContextMenuOpening += OnOwnerContextMenuOpening;
        }

        private static void OnOwnerContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            var menu = GetContextMenu((DependencyObject)sender);
            if (menu != null)
                menu._clickedElement = e.OriginalSource as DependencyObject;
        }

        /// <summary>
        /// The nearest T at or above the element the menu was opened on, or null.
        /// </summary>
        public T GetClickedElement<T>() where T : DependencyObject
        {
            var current = _clickedElement;
            while (current != null && !(current is T))
            {
                current = current is Visual ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current);
            }
            return current as T;
        }
    }
}
