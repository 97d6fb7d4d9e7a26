/*
 * A WPF control for a ByNumbersVM whose player buttons can be dragged with the Telerik
 * drag-and-drop manager. The constructor loads the XAML, sets the view model as DataContext and
 * registers the drag handlers on the control itself. When a drag starts, dragHandler wraps the
 * player of the button under the pointer in a payload and builds a templated drag visual.
 * feedbackHandler keeps an arrow cursor for the whole drag, and the two preview handlers tint the
 * sending StackPanel while a drag is over it.
 */
namespace RENTELIO.Selderex.Gui.ToI.Lines.Views
{
    using global::RENTELIO.Selderex.Gui.ToI.Base;
    using global::RENTELIO.Selderex.Gui.ToI.Lines.ViewModels;
    using global::Telerik.Windows.Controls;
    using global::Telerik.Windows.DragDrop;
    using global::Telerik.Windows.DragDrop.Behaviors;
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ByNumbersView.xaml
    /// </summary>
    public partial class ByNumbersView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ByNumbersView"/> class.
        /// </summary>
        /// <param name="vm">The vm.</param>
        public ByNumbersView(ByNumbersVM vm)
        {
            InitializeComponent();

            DataContext = vm;

            // Registered on the control rather than on each button, so drags that begin on any
            // descendant element reach these handlers.
            DragDropManager.AddGiveFeedbackHandler(this, feedbackHandler);
            DragDropManager.AddDragInitializeHandler(this, dragHandler);
            DragDropManager.AddDragDropCompletedHandler(this, dragCompleteHandler);
        }

        private void dragCompleteHandler(object sender, DragDropCompletedEventArgs e)
        {
        }

        private void feedbackHandler(object sender, GiveFeedbackEventArgs args)
        {
            args.SetCursor(System.Windows.Input.Cursors.Arrow);
            args.Handled = true;
        }

        private void dragHandler(object sender, DragInitializeEventArgs args)
        {
            // Only elements bound to a SelectPlayerButtonDTO start a drag; for any other
            // DataContext the handler returns before args.Data is set.
            var playerData = (args.OriginalSource as System.Windows.FrameworkElement).DataContext as SelectPlayerButtonDTO;
            if (playerData == null)
                return;

            var payload = DragDropPayloadManager.GeneratePayload(null);
            // Drop targets read the player back under the "ToIPlayer" key, so the key must match
            // on both sides.
            payload.SetData("ToIPlayer", playerData.ToIPlayer);

            args.Data = payload;
            args.AllowedEffects = System.Windows.DragDropEffects.All;

            var controlWithPlayer = new ContentControl
                {
                    Content = playerData.ToIPlayer,
                    ContentTemplate = Resources["DraggablePlayerTemplate"] as System.Windows.DataTemplate,
                };

            args.DragVisual = controlWithPlayer;
        }

        private void tbPreviewDragOver(object sender, System.Windows.DragEventArgs e)
        {
            e.Handled = true;
            (sender as System.Windows.Controls.StackPanel).Background = System.Windows.Media.Brushes.LightGreen;
        }
        private void PreviewDragLeave(object sender, System.Windows.DragEventArgs e)
        {
            (sender as System.Windows.Controls.StackPanel).Background = System.Windows.Media.Brushes.Transparent;
        }
    }
}
