/*
 * Code-behind for a players-on-ice view that supports two kinds of drag. Dragging an on-ice entry
 * carries a "PlayerOnIceDTO" payload and swaps positions. Dropping a "ToIPlayer" payload places
 * that player at a position. Drop targets are TextBoxes whose Tag holds a position. Drag-over
 * turns them green, and leaving or dropping resets them. The dropped data is handed to the view
 * model's SwithPositions or dropHandler.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using Telerik.Windows.Controls;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using System.Linq;
using RENTELIO.Selderex.Gui.ToI.OnIce.ViewModels;
using Telerik.Windows.DragDrop;
using Telerik.Windows.DragDrop.Behaviors;
using RENTELIO.Selderex.Gui.ToI.Base;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Gui.ToI.OnIce.Views
{
  public partial class PlayersOnIceView
  {

    PlayersOnIceVM VM { get; set; }

    public PlayersOnIceView(PlayersOnIceVM vm)
    {
      InitializeComponent();
      DataContext = vm;
      VM = vm;
      // The handler is registered on the whole view, so a drag that starts from any child can
      // begin a switch drag.
      Telerik.Windows.DragDrop.DragDropManager.AddDragInitializeHandler(this, dragHandler);
    }

    private void dragHandler(object sender, DragInitializeEventArgs args)
    {
      // The element under the mouse supplies the DataContext. Elements not bound to a
      // PlayerOnIceDTO give null, and then no drag starts.
      PlayerOnIceDTO dragTarget = (args.OriginalSource as FrameworkElement).DataContext as PlayerOnIceDTO;
      if (dragTarget == null)
      {
        return;
      }
      IDragPayload payload = DragDropPayloadManager.GeneratePayload(null);
      payload.SetData(SwitchDropFormat, dragTarget);
      args.Data = payload;
      args.AllowedEffects = System.Windows.DragDropEffects.All;
      // The drag visual renders the player through the view's DraggablePlayerTemplate resource.
      args.DragVisual = new ContentControl()
      {
        Content = dragTarget.Player,
        ContentTemplate = this.Resources["DraggablePlayerTemplate"] as DataTemplate

      };
    }

    private void MouseDoubleClickHandler(object sender, MouseButtonEventArgs e)
    {
    }

    private const string DropFormat = "ToIPlayer";
    private const string SwitchDropFormat = "PlayerOnIceDTO";

    private void tbPreviewDragOver(object sender, System.Windows.DragEventArgs e)
    {
      // Only the two known formats mark the event handled and highlight the box. Any other payload
      // leaves the box unchanged.
      if (!e.Data.GetFormats().Any(x => x == DropFormat || x.Equals(SwitchDropFormat)))
      {
        return;
      }
      e.Handled = true;
      (sender as TextBox).Background = Brushes.LightGreen;
    }

    private void PreviewDragLeave(object sender, System.Windows.DragEventArgs e)
    {
    (sender as TextBox).Background = Brushes.Transparent;
    }


    private void PreviewDrop(object sender, System.Windows.DragEventArgs e)
    {
      // TextBoxes leave the preview unhandled so the drop reaches OnDropHandler. A drop on any
      // other element is marked handled and goes no further.
      if (sender is TextBox)
      {
        e.Handled = false;
        return;
      }

      e.Handled = true;
    }

    private void OnDropHandler(object sender, System.Windows.DragEventArgs e)
    {

      // Only the first listed format decides the branch. Anything other than SwitchDropFormat is
      // treated as a placement.
      if (e.Data.GetFormats().First().Equals(SwitchDropFormat))
      {
        handlePositionSwitch(sender, e);
      }
      else
      {
        handlePositionShift(sender, e);
      }
    }

    private void handlePositionSwitch(object sender, System.Windows.DragEventArgs e)
    {
      PlayerOnIceDTO from = (e.Data as System.Windows.DataObject).GetData(SwitchDropFormat) as PlayerOnIceDTO;
      TextBox target = sender as TextBox;
      // The Tag must hold a PlayerEnums.Position, because the cast unboxes it directly.
      PlayerEnums.Position to = (PlayerEnums.Position) target.Tag;
      // The highlight is cleared before the null check, so it resets even when the payload is
      // missing.
      target.Background = Brushes.Transparent;
      if (from == null)
      {
        return;
      }
      VM.SwithPositions(from, to);
    }

    private void handlePositionShift(object sender, System.Windows.DragEventArgs e)
    {
      ToIPlayer data = (e.Data as System.Windows.DataObject).GetData(DropFormat) as ToIPlayer;
      TextBox target = sender as TextBox;
      PlayerEnums.Position pos = (PlayerEnums.Position)target.Tag;
      target.Background = Brushes.Transparent;
      if (data == null)
      {
        return;
      }
      VM.dropHandler(data, pos);
    }
  }
}
