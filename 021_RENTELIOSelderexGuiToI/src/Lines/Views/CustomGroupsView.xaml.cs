/*
 * A WPF control for a CustomGroupsVM whose player buttons act as Telerik drag sources. The
 * constructor loads the XAML, binds the view model and attaches give-feedback, drag-initialize and
 * drag-completed handlers to the control. Unlike the numbers and position views, it has no
 * drag-over highlighting.
 */
namespace RENTELIO.Selderex.Gui.ToI.Lines.Views
{
    using global::RENTELIO.Selderex.Gui.ToI.Base;
    using global::RENTELIO.Selderex.Gui.ToI.Lines.ViewModels;
    using global::Telerik.Windows.DragDrop;
    using global::Telerik.Windows.DragDrop.Behaviors;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Windows;
    using global::System.Windows.Controls;

    /// <summary>
    /// Interaction logic for CustomGroupsView.xaml
    /// </summary>
    public partial class CustomGroupsView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CustomGroupsView"/> class.
        /// </summary>
        /// <param name="vm">The vm.</param>
        public CustomGroupsView(CustomGroupsVM vm)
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
            // The arrow cursor replaces the effect-based drag cursor for every drag in this
            // control.
            args.SetCursor(System.Windows.Input.Cursors.Arrow);
            args.Handled = true;
        }

        private void dragHandler(object sender, DragInitializeEventArgs args)
        {
            // The player comes from the DataContext of the element where the drag began; an
            // element bound to anything other than a SelectPlayerButtonDTO yields null, and no
            // drag is set up.
            var playerData = (args.OriginalSource as FrameworkElement).DataContext as SelectPlayerButtonDTO;
            if (playerData == null)
                return;

            var payload = DragDropPayloadManager.GeneratePayload(null);
            payload.SetData("ToIPlayer", playerData.ToIPlayer);

            args.Data = payload;
            // All effects are allowed, so the drop target decides whether the drop copies, moves
            // or links.
            args.AllowedEffects = System.Windows.DragDropEffects.All;

            var controlWithPlayer = new ContentControl
                {
                    Content = playerData.ToIPlayer,
                    ContentTemplate = this.Resources["DraggablePlayerTemplate"] as System.Windows.DataTemplate,
                };

            args.DragVisual = controlWithPlayer;
        }
    }
}
