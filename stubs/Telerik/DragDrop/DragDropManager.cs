// Stand-in for Telerik UI for WPF (not served): DragDropManager, handing its handlers on to WPF's drag and drop.
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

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

        public static readonly DependencyProperty AllowDragProperty =
            DependencyProperty.RegisterAttached("AllowDrag", typeof(bool), typeof(DragDropManager), new PropertyMetadata(false));

        private static readonly DependencyProperty TrackerProperty =
            DependencyProperty.RegisterAttached("Tracker", typeof(DragTracker), typeof(DragDropManager), new PropertyMetadata(null));

        public static bool GetAllowDrag(DependencyObject element)
        {
            return (bool)element.GetValue(AllowDragProperty);
        }

        public static void SetAllowDrag(DependencyObject element, bool value)
        {
            element.SetValue(AllowDragProperty, value);
        }

        /// <summary>
        /// The handler runs when a drag starts on the element or inside it; the drag goes on only
        /// when it sets the args' Data.
        /// </summary>
        public static void AddDragInitializeHandler(DependencyObject element, DragInitializeEventHandler handler)
        {
            var uiElement = (UIElement)element;
            if (uiElement.GetValue(TrackerProperty) == null)
            {
                uiElement.SetValue(TrackerProperty, new DragTracker(uiElement));
            }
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
                {
                    e.Handled = true;
                }
            });
        }

        public static void AddDragEnterHandler(DependencyObject element, DragEventHandler handler)
        {
            System.Windows.DragDrop.AddDragEnterHandler(element, handler);
        }

        public static void AddDragOverHandler(DependencyObject element, DragEventHandler handler)
        {
            System.Windows.DragDrop.AddDragOverHandler(element, handler);
        }

        public static void AddDragLeaveHandler(DependencyObject element, DragEventHandler handler)
        {
            System.Windows.DragDrop.AddDragLeaveHandler(element, handler);
        }

        public static void AddDropHandler(DependencyObject element, DragEventHandler handler)
        {
            System.Windows.DragDrop.AddDropHandler(element, handler);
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
                {
                    return;
                }
                var delta = e.GetPosition(_owner) - _start;
                if (Math.Abs(delta.X) < SystemParameters.MinimumHorizontalDragDistance
                    && Math.Abs(delta.Y) < SystemParameters.MinimumVerticalDragDistance)
                {
                    return;
                }
                var source = FindDragSource(_pressedOn);
                _pressedOn = null;
                if (source != null)
                {
                    StartDrag(source);
                }
            }

            /// <summary>
            /// The nearest element marked AllowDrag, else the element that was pressed.
            /// </summary>
            private UIElement FindDragSource(DependencyObject pressed)
            {
                for (var current = pressed; current != null && current != _owner; current = Parent(current))
                {
                    if (GetAllowDrag(current) && current is UIElement)
                    {
                        return (UIElement)current;
                    }
                }
                return pressed as UIElement;
            }

            private static DependencyObject Parent(DependencyObject element)
            {
                return element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }

            private static void StartDrag(UIElement source)
            {
                var args = new DragInitializeEventArgs(DragInitializeEvent, source);
                source.RaiseEvent(args);
                if (args.Cancel || args.Data == null)
                {
                    return;
                }
                var payload = args.Data as DragPayload;
                var data = payload != null ? payload.DataObject : args.Data;
                var effects = System.Windows.DragDrop.DoDragDrop(source, data, args.AllowedEffects);
                source.RaiseEvent(new DragDropCompletedEventArgs(DragDropCompletedEvent, source, effects));
            }
        }
    }
}
