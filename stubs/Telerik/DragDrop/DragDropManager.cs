// Stand-in for Telerik UI for WPF (not served): DragDropManager, handing its handlers on to WPF's drag
// and drop.
using System;
using System.Windows;
using System.Windows.Input;

namespace Telerik.Windows.DragDrop
{
    public static class DragDropManager
    {
        public static readonly RoutedEvent DragInitializeEvent =
            EventManager.RegisterRoutedEvent("DragInitialize", RoutingStrategy.Bubble, typeof(DragInitializeEventHandler), typeof(DragDropManager));

        public static readonly RoutedEvent DragDropCompletedEvent =
            EventManager.RegisterRoutedEvent("DragDropCompleted", RoutingStrategy.Bubble, typeof(DragDropCompletedEventHandler), typeof(DragDropManager));

        public static readonly RoutedEvent GiveFeedbackEvent =
            EventManager.RegisterRoutedEvent("GiveFeedback", RoutingStrategy.Bubble, typeof(GiveFeedbackEventHandler), typeof(DragDropManager));

        private static readonly DependencyProperty TrackerProperty =
            DependencyProperty.RegisterAttached("Tracker", typeof(DragTracker), typeof(DragDropManager), new PropertyMetadata(null));

        /// <summary>
        /// The handler runs when a drag starts on the element or inside it; the drag goes on only
        /// when it sets the args' Data.
        /// </summary>
        public static void AddDragInitializeHandler(DependencyObject element, DragInitializeEventHandler handler)
        {
            var uiElement = (UIElement)element;
            // Here adding the handler alone makes the element draggable; Telerik's manager also
            // needs DragDropManager.AllowDrag set to true on the element before a drag starts.
            if (uiElement.GetValue(TrackerProperty) == null)
                uiElement.SetValue(TrackerProperty, new DragTracker(uiElement));
            uiElement.AddHandler(DragInitializeEvent, handler);
        }

        public static void AddDragDropCompletedHandler(DependencyObject element, DragDropCompletedEventHandler handler)
        {
            ((UIElement)element).AddHandler(DragDropCompletedEvent, handler);
        }

        public static void AddGiveFeedbackHandler(DependencyObject element, GiveFeedbackEventHandler handler)
        {
            System.Windows.DragDrop.AddGiveFeedbackHandler(element, (sender, e) =>
            {
                var args = new GiveFeedbackEventArgs(GiveFeedbackEvent, e);
                handler(sender, args);
                if (args.Handled)
                    e.Handled = true;
            });
        }

        /// <summary>
        /// Watches the pointer on one element and starts WPF's drag once it moves far enough with
        /// the left button held.
        /// </summary>
        private class DragTracker
        {
            private readonly UIElement _owner;
            private DependencyObject _pressedOn;
            private Point _start;

            public DragTracker(UIElement owner)
            {
                _owner = owner;
                owner.PreviewMouseLeftButtonDown += OnPreviewMouseLeftButtonDown;
                owner.PreviewMouseLeftButtonUp += (s, e) => _pressedOn = null;
                owner.PreviewMouseMove += OnPreviewMouseMove;
            }

            private void OnPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
            {
                _pressedOn = e.OriginalSource as DependencyObject;
                _start = e.GetPosition(_owner);
            }

            private void OnPreviewMouseMove(object sender, MouseEventArgs e)
            {
                if (_pressedOn == null || e.LeftButton != MouseButtonState.Pressed)
                    return;
                var delta = e.GetPosition(_owner) - _start;
                if (Math.Abs(delta.X) < SystemParameters.MinimumHorizontalDragDistance
                    && Math.Abs(delta.Y) < SystemParameters.MinimumVerticalDragDistance)
                    return;
                var source = _pressedOn as UIElement;
                _pressedOn = null;
                if (source != null)
                    StartDrag(source);
            }

            private static void StartDrag(UIElement source)
            {
                var args = new DragInitializeEventArgs(DragInitializeEvent, source);
                source.RaiseEvent(args);
                if (args.Data == null)
                    return;
                var payload = args.Data as DragPayload;
                var data = payload != null ? payload.DataObject : args.Data;
                System.Windows.DragDrop.DoDragDrop(source, data, args.AllowedEffects);
                source.RaiseEvent(new DragDropCompletedEventArgs(DragDropCompletedEvent, source));
            }
        }
    }
}
