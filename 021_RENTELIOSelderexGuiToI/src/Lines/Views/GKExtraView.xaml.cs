using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Selderex.Gui.ToI.Base;
using RENTELIO.Selderex.Gui.ToI.Lines.ViewModels;
using Telerik.Windows.DragDrop;
using RENTELIO.Selderex.Gui.ToI.Constants;

namespace RENTELIO.Selderex.Gui.ToI.Lines.Views
{
    /// <summary>
    /// The goalkeepers and the extra players; a player dropped on an extra slot becomes that extra player.
    /// </summary>
    public partial class GKExtraView : UserControl
    {
        private const string DropFormat = "ToIPlayer";

        GKExtraVM VM;

        public GKExtraView(GKExtraVM vm)
        {
            InitializeComponent();
            DataContext = vm;
            VM = vm;

            DragDropManager.AddDragInitializeHandler(this, dragHandler);
        }

        /// <summary>
        /// A player button of this view is dragged as its ToIPlayer, under the key the other
        /// views read.
        /// </summary>
        private void dragHandler(object sender, DragInitializeEventArgs args)
        {
            var playerData = (args.OriginalSource as FrameworkElement).DataContext as SelectPlayerButtonDTO;
            if (playerData == null || playerData.ToIPlayer == null)
                return;

            var payload = DragDropPayloadManager.GeneratePayload(null);
            payload.SetData(DropFormat, playerData.ToIPlayer);

            args.Data = payload;
            args.AllowedEffects = DragDropEffects.All;
            args.DragVisual = new ContentControl
            {
                Content = playerData.ToIPlayer,
                ContentTemplate = Resources["DraggablePlayerTemplate"] as DataTemplate,
            };
        }

        private void tbPreviewDragOver(object sender, DragEventArgs e)
        {
            e.Handled = true;
            (sender as Control).Background = Brushes.LightGreen;
        }

        private void PreviewDragLeave(object sender, DragEventArgs e)
        {
            (sender as Control).ClearValue(Control.BackgroundProperty);
        }

        /// <summary>
        /// The target's Tag holds the extra slot the player is dropped on.
        /// </summary>
        private void OnDropHandler(object sender, DragEventArgs e)
        {
            var target = sender as Control;
            target.ClearValue(Control.BackgroundProperty);
            var plr = e.Data.GetData(DropFormat) as ToIPlayer;
            if (plr == null)
            {
                return;
            }
            VM.HandleDrop(plr, (Enums.ExtraTagEnum)target.Tag);
        }
    }
}
