/*
 * Base WPF window that moves keyboard focus to a named element and lets a first mouse click only
 * focus a control. FocusElement queues the lookup on the dispatcher, and views attach
 * SelectivelyIgnoreMouseButton as a handler.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace RENTELIO.Selderex.Gui.Game.BaseClasses
{
    public class FocusWindowBase : Window
    {
        /// <summary>
        /// A null name queues nothing, while a name missing from the view throws only later, inside
        /// the queued action.
        /// </summary>
        protected void FocusElement(string elementname)
        {
            if (elementname == null)
                return;
            var action = new Action(
                () =>
                {
                    var tempToGotFocus = FindName(elementname);
                    if (tempToGotFocus == null)
                        throw new ArgumentNullException(string.Format("ElementToFocus '{0}' does not exist in view!",
                            elementname));

                    (tempToGotFocus as FrameworkElement).Focus();
                }
            );
            // We wait for the window to show then focus the element.
            Dispatcher.BeginInvoke(action, DispatcherPriority.Send);
        }
        protected void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            var parent = sender as FrameworkElement;
            if(parent != null)
            {
                // If focus is already inside the element, the click passes through; otherwise the
                // click is swallowed and only moves focus there.
                if (parent.IsKeyboardFocusWithin == false)
                {
                    e.Handled = true;
                    parent.Focus();                    
                }
            }
        }
    }
}
