// Stand-in for Telerik UI for WPF (not served): the drag and drop event args and handlers that
// DragDropManager raises.
using System.Windows;
using System.Windows.Input;

namespace Telerik.Windows.DragDrop
{
    public delegate void DragInitializeEventHandler(object sender, DragInitializeEventArgs e);

    public delegate void DragDropCompletedEventHandler(object sender, DragDropCompletedEventArgs e);

    public delegate void GiveFeedbackEventHandler(object sender, GiveFeedbackEventArgs e);

    public class DragInitializeEventArgs : RadRoutedEventArgs
    {
        public DragInitializeEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }

        /// <summary>
        /// What is dragged; a drag starts only when a handler sets it.
        /// </summary>
        public object Data { get; set; }

        public DragDropEffects AllowedEffects { get; set; }

        /// <summary>
        /// Kept, not shown: WPF's drag shows the cursor only.
        /// </summary>
        public object DragVisual { get; set; }

        public Point DragVisualOffset { get; set; }
    }

    public class DragDropCompletedEventArgs : RadRoutedEventArgs
    {
        public DragDropCompletedEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }
    }

    public class GiveFeedbackEventArgs : RadRoutedEventArgs
    {
        private readonly System.Windows.GiveFeedbackEventArgs _args;

        public GiveFeedbackEventArgs(RoutedEvent routedEvent, System.Windows.GiveFeedbackEventArgs args)
            : base(routedEvent, args.OriginalSource)
        {
            _args = args;
        }

        /// <summary>
        /// Shows the given cursor in place of the default drag cursors.
        /// </summary>
        public void SetCursor(Cursor cursor)
        {
            _args.UseDefaultCursors = false;
            Mouse.SetCursor(cursor);
        }
    }
}
