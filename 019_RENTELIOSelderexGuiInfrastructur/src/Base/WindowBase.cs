/*
 * Base window that shares the focus-by-tag behavior of UCBase through IUCWindowBase and defers a
 * focus request made before loading to the Loaded handler. It applies a gradient background on
 * load and on every focus request. It also provides RadDateTimePicker parse handlers that pass the
 * typed text to DateTimeParsers and report success and the parsed value back to the picker.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Telerik.Windows.Controls;
using RENTELIO.Selderex.Gui.Infrastructure.Util.Focus;
using RENTELIO.Types.Extensions;
using Keyboard = System.Windows.Input.Keyboard;

namespace RENTELIO.Selderex.Gui.Infrastructure.Base
{
    /// <summary>
    /// Common surface of UCBase and WindowBase, so focus requests and input handlers can be wired
    /// the same way for user controls and windows.
    /// </summary>
    public interface IUCWindowBase
    {
        string _ElementTag { get; }
        void updateFocus(Object sender, FocusEventArgs e);
        void SelectivelyIgnoreMouseButton(object sender, MouseButtonEventArgs e);
        void TextBox_SelectAll(object sender, RoutedEventArgs e);
        void GridContextMenu_Opened(object sender, RoutedEventArgs e);
    }

    public class WindowBase : Window, IUCWindowBase
    {
        /// <summary>
        /// Pending focus tag; the protected setter lets subclasses preset it before the window
        /// loads, so the Loaded handler focuses that element.
        /// </summary>
        public string _ElementTag { get; protected set; }
        public WindowBase()
        {
            this._ElementTag = null;
            this.Loaded += new RoutedEventHandler(viewLoadedHandler);
        }

        /// <summary>
        /// Builds a new brush on each call: the first color holds from offset 0 to 0.75, then
        /// blends into the second color at offset 1.
        /// </summary>
        private void setBackground()
        {
            LinearGradientBrush b = new LinearGradientBrush();

            GradientStop stop = new GradientStop();
            stop.Color = (Color)ColorConverter.ConvertFromString("#D5E4F2");
            stop.Offset = 0.0;
            b.GradientStops.Add(stop);

            stop = new GradientStop();
            stop.Color = (Color)ColorConverter.ConvertFromString("#D5E4F2");
            stop.Offset = 0.75;
            b.GradientStops.Add(stop);

            stop = new GradientStop();
            stop.Color = (Color)ColorConverter.ConvertFromString("#e1eaf2");
            stop.Offset = 1.0;
            b.GradientStops.Add(stop);

            // set this brush to be the Background property of sample and apply
            this.Background = b;
        }
        /// <summary>
        /// Unlike UCBase, this also reapplies the background on each request, whether the window is
        /// loaded or not.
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
            setBackground();
        }
        /// <summary>
        /// Consumes a pending tag once and clears it, then applies the background.
        /// </summary>
        public void viewLoadedHandler(System.Object sender, EventArgs e)
        {

            if (this._ElementTag != null)
            {
                FocusFunctions.FocusElementByTag(this._ElementTag, this, this.Dispatcher);
                this._ElementTag = null;
            }


            setBackground();


        }
        protected void FocusFirstInputElement(bool onlyEmpty = false)
        {
            FrameworkElement firstElement = this.GetFirstInputElement(onlyEmpty);
            this.FocusElement(firstElement);
        }

        /// <summary>
        /// Only RadMaskedTextInput controls are searched, as in UCBase.
        /// </summary>
        protected FrameworkElement GetFirstInputElement(bool onlyEmpty = false)
        {
            List<Type> types = new List<Type>();
            types.Add(typeof(RadMaskedTextInput));

            return FocusFunctions.GetFirstElement(this, types, onlyEmpty);
        }

        /// <summary>
        /// Queued at ContextIdle, so focus is set after pending layout and input work.
        /// </summary>
        protected void FocusElement(FrameworkElement el)
        {
            Action a = new Action(() =>
            {
                Keyboard.Focus(el);
            });
            this.Dispatcher.BeginInvoke(a, DispatcherPriority.ContextIdle, null);
        }

        /// <summary>
        /// The parser fills result by reference and returns whether the text was understood, and
        /// both are handed back to the picker. The time and date-time handlers below follow the
        /// same pattern.
        /// </summary>
        protected void RadDateTimePicker_ParseDateValue(object sender, ParseDateTimeEventArgs args)
        {
            DateTime? result = new DateTime();
            args.IsParsingSuccessful = DateTimeParsers.ParseDate(args.TextToParse, ref result);
            args.Result = result;
        }

        protected void RadDateTimePicker_ParseTimeValue(object sender, ParseDateTimeEventArgs args)
        {
            DateTime? result = new DateTime();
            args.IsParsingSuccessful = DateTimeParsers.ParseTime(args.TextToParse, ref result);
            args.Result = result;
        }

        protected void RadDateTimePicker_ParseDateTimeValue(object sender, ParseDateTimeEventArgs args)
        {
            DateTime? result = new DateTime();
            args.IsParsingSuccessful = DateTimeParsers.ParseDateTime(args.TextToParse, ref result);
            args.Result = result;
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
    }

}
