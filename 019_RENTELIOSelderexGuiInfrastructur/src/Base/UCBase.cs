/*
 * Base user control that applies focus requests from its view model by element tag and offers
 * shared input-event handlers. A request that arrives before the control is loaded is kept in
 * _ElementTag, carried out once by the Loaded handler and then cleared.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using RENTELIO.Selderex.Gui.Infrastructure.Util.Focus;
using Keyboard = System.Windows.Input.Keyboard;

namespace RENTELIO.Selderex.Gui.Infrastructure.Base
{
    public class UCBase : UserControl, IUCWindowBase
    {
        public string _ElementTag { get; private set; }
        public UCBase()
        {
            this._ElementTag = null;
            this.Loaded += new RoutedEventHandler(viewLoadedHandler);
        }

        /// <summary>
        /// Matches the UpdateFocusEvent delegate; if several requests arrive before loading, only
        /// the last tag is kept.
        /// </summary>
        public void updateFocus(Object sender, FocusEventArgs e)
        {
            if (this.IsLoaded)
            {
                FocusFunctions.FocusElementByTag(e.ElementTag, this, this.Dispatcher);
            }
            else
            {
                this._ElementTag = e.ElementTag;
            }
        }
        public void viewLoadedHandler(System.Object sender, EventArgs e)
        {
            if (this._ElementTag != null)
            {
                FocusFunctions.FocusElementByTag(this._ElementTag, this, this.Dispatcher);
                this._ElementTag = null;
            }
        }
        protected void FocusFirstInputElement(bool onlyEmpty = false)
        {
            FrameworkElement firstElement = this.GetFirstInputElement(onlyEmpty);
            this.FocusElement(firstElement);
        }
        /// <summary>
        /// Only RadMaskedTextInput controls are searched; onlyEmpty is forwarded to
        /// FocusFunctions.GetFirstElement.
        /// </summary>
        protected FrameworkElement GetFirstInputElement(bool onlyEmpty = false)
        {
            List<Type> types = new List<Type>();
            types.Add(typeof(RadMaskedTextInput));

            return FocusFunctions.GetFirstElement(this, types, onlyEmpty);
        }
        /// <summary>
        /// Focus is queued at ContextIdle priority, so it is applied after pending layout and input
        /// work rather than immediately.
        /// </summary>
        protected void FocusElement(FrameworkElement el)
        {
            Action a = new Action(() =>
            {
                Keyboard.Focus(el);
            });
            this.Dispatcher.BeginInvoke(a, DispatcherPriority.ContextIdle, null);
        }
        public void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e)
        {
            FocusFunctions.SelectivelyIgnoreMouseButton(sender, e);
        }

        public void TextBox_SelectAll(object sender, RoutedEventArgs e)
        {
            FocusFunctions.TextBox_SelectAll(sender, e);
        }

        public void GridContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            FocusFunctions.GridContextMenu_Opened(sender, e);
        }

        /// <summary>
        /// The mask is removed while SelectAll runs and is then set back to dd:dd; any sender that
        /// is not a RadMaskedTextInput is ignored.
        /// </summary>
        public void TimeInputBox_OnGotFocus(object sender, RoutedEventArgs e)
        {
            RadMaskedTextInput box = sender as RadMaskedTextInput;
            if(box != null)
            {
                box.Mask = "";
                box.SelectAll();
                box.Mask = @"dd:dd";
            }
        }

        protected virtual bool ValidateMask => false;
    }
}
