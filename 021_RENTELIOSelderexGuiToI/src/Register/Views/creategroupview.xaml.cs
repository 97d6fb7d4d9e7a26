/*
 * Code-behind for a dialog where a player is dragged onto a text box that stands for a position on
 * the ice. The constructor binds the given CreateGroupVM and registers Telerik drag handlers on
 * the whole window. When a drag starts, dragHandler packs the SelectedPlayer under the key
 * "SelectedPlayer". The text box handlers highlight the box under the cursor. OnDropHandler reads
 * the player back under the same key, takes the position from the box's Tag and passes both to
 * VM.DropHandler.
 */
using Telerik.Windows.DragDrop;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.ToI.Register.ViewModels;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Gui.ToI;
using Telerik.Windows.Data;
namespace RENTELIO.Selderex.Gui.ToI.Register.Views
{
    public partial class CreateGroupView : WindowBase
    {
        /// <summary>
        /// Same object as DataContext, kept typed so that drops can be forwarded to DropHandler.
        /// </summary>
        CreateGroupVM VM;


        public CreateGroupView(CreateGroupVM vm)
        {
            InitializeComponent();
            DataContext = vm;
            VM = vm;

            
            // create incoming connections
            Telerik.Windows.DragDrop.DragDropManager.AddGiveFeedbackHandler(this,
                           new Telerik.Windows.DragDrop.GiveFeedbackEventHandler(feedbackHandler));
            // Both handlers hang on the window, so a drag from any element inside it goes through
            // dragHandler.
            Telerik.Windows.DragDrop.DragDropManager.AddDragInitializeHandler(this,
                                 new DragInitializeEventHandler(dragHandler));

        }
  

        private void feedbackHandler(object sender,
                            Telerik.Windows.DragDrop.GiveFeedbackEventArgs args)
        {
            // Forces the plain arrow cursor; setting Handled stops the default effect-based
            // cursors.
            args.SetCursor(Cursors.Arrow);
            args.Handled = true;
        }

        private void dragHandler(object sender, DragInitializeEventArgs args)
        {
            SelectedPlayer srcPlayer = ((FrameworkElement)args.OriginalSource).DataContext as SelectedPlayer;

            // A drag started on anything whose DataContext is not a SelectedPlayer returns without
            // setting Data, so it carries no payload.
            if (srcPlayer == null)
            {
                return;
            }

            // Create new instance of DragPayload
            Telerik.Windows.DragDrop.Behaviors.IDragPayload payload = Telerik.Windows.DragDrop.DragDropPayloadManager.GeneratePayload(null);

            // Set some data into the DragPayload
            payload.SetData("SelectedPlayer", srcPlayer);

            // Add it to DragInitializeEventArgs
            args.Data = payload;

            args.AllowedEffects = System.Windows.DragDropEffects.All;

            // The offset is the mouse position relative to the grabbed element, so the drag visual
            // stays where it was grabbed instead of jumping to its corner.
            args.DragVisualOffset = Mouse.GetPosition((FrameworkElement)args.OriginalSource);
            // The drag visual renders the player with the window's "DraggableRow" resource
            // template.
            args.DragVisual = new ContentControl()
            {
                Content = srcPlayer,
                ContentTemplate = this.Resources["DraggableRow"] as DataTemplate
            };

        }

        private void tbPreviewDragOver(object sender, System.Windows.DragEventArgs e)
        {
            // Marks the event handled and tints the box light green while a drag hovers over it.
            e.Handled = true;

            (sender as TextBox).Background = Brushes.LightGreen;
        }

        /// <summary>
        /// Undoes the green hover tint from tbPreviewDragOver.
        /// </summary>
        private void PreviewDragLeave(object sender, System.Windows.DragEventArgs e)
        {
            (sender as TextBox).Background = Brushes.White;
        }

        private void PreviewDrop(object sender, System.Windows.DragEventArgs e)
        {
            // Drops on a TextBox stay unhandled so they can go on to OnDropHandler; drops on any
            // other element are swallowed.
            if (sender is TextBox)
            {
                e.Handled = false;
                return;
            }

            e.Handled = true;
        }

        private void OnDropHandler(object sender, System.Windows.DragEventArgs e)
        {
            // The key must match the "SelectedPlayer" key set in dragHandler, or srcPlayer is
            // null.
            SelectedPlayer srcPlayer = ((System.Windows.DataObject)e.Data).GetData("SelectedPlayer") as SelectedPlayer;
            
            TextBox tb = sender as TextBox;

            // Each target box's Tag must hold a PlayerEnums.Position; any other Tag makes this
            // cast throw.
            PlayerEnums.Position pp = (PlayerEnums.Position) tb.Tag;

            // Clears the hover tint, since the drop ends the drag over this box.
            tb.Background = Brushes.White;

            VM.DropHandler(srcPlayer, pp);
        }

    }
}
