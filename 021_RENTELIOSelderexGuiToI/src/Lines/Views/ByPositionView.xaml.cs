/*
 * A WPF control for a ByPositionVM that lets a player be dragged off its button through the
 * Telerik DragDropManager, working the same way as the by-numbers view. After InitializeComponent
 * and the DataContext assignment, three handlers are attached to the control. Drag start builds a
 * "ToIPlayer" payload and a visual from the DraggablePlayerTemplate resource, give-feedback fixes
 * the cursor, and drag completion does nothing. Two preview handlers colour the StackPanel that
 * raised them: light green while a drag is over it, and transparent once it leaves.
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
    using global::System.Windows;
    using global::System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ByPositionView.xaml
    /// </summary>
    public partial class ByPositionView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ByPositionView"/> class.
        /// </summary>
        /// <param name="vm">The vm.</param>
        public ByPositionView(ByPositionVM vm)
        {
            this.InitializeComponent();

            this.DataContext = vm;

            DragDropManager.AddGiveFeedbackHandler(this, this.feedbackHandler);
            DragDropManager.AddDragInitializeHandler(this, this.dragHandler);
            DragDropManager.AddDragDropCompletedHandler(this, this.dragCompleteHandler);
        }

        private void dragCompleteHandler(object sender, DragDropCompletedEventArgs e)
        {
        }

        private void feedbackHandler(object sender, Telerik.Windows.DragDrop.GiveFeedbackEventArgs args)
        {
            args.SetCursor(System.Windows.Input.Cursors.Arrow);
            // Marking feedback handled keeps the arrow set here instead of the default drag cursor
            // for the chosen effect.
            args.Handled = true;
        }

        private void dragHandler(object sender, DragInitializeEventArgs args)
        {
            var playerData = (args.OriginalSource as FrameworkElement).DataContext as SelectPlayerButtonDTO;
            if (playerData == null)
                return;

            var payload = DragDropPayloadManager.GeneratePayload(null);
            payload.SetData("ToIPlayer", playerData.ToIPlayer);

            args.Data = payload;
            args.AllowedEffects = System.Windows.DragDropEffects.All;

            var controlWithPlayer = new ContentControl
                {
                    Content = playerData.ToIPlayer,
                    ContentTemplate = this.Resources["DraggablePlayerTemplate"] as System.Windows.DataTemplate,
                };

            args.DragVisual = controlWithPlayer;
        }

        private void tbPreviewDragOver(object sender, System.Windows.DragEventArgs e)
        {
            // Handled here so the event goes no further; the green tint stays until
            // PreviewDragLeave sets the background back to transparent.
            e.Handled = true;
            (sender as StackPanel).Background = System.Windows.Media.Brushes.LightGreen;
        }
        private void PreviewDragLeave(object sender, System.Windows.DragEventArgs e)
        {
            (sender as StackPanel).Background = System.Windows.Media.Brushes.Transparent;
        }
    }
}
