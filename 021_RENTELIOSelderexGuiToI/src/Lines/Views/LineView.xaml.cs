using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Selderex.Gui.ToI.Base;
using RENTELIO.Selderex.Gui.ToI.Lines.ViewModels;
using Telerik.Windows.DragDrop;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Gui.ToI.Lines.Views
{
    /// <summary>
    /// One line of the team (registered once per line under the names below); a player dropped on a position moves to this line and position.
    /// </summary>
    public partial class LineView : UserControl
    {
        public const string ViewNameLineOne = "LineViewOne";
        public const string ViewNameLineTwo = "LineViewTwo";
        public const string ViewNameLineThree = "LineViewThree";
        public const string ViewNameLineFour = "LineViewFour";

        private const string DropFormat = "ToIPlayer";

        LineVM VM;

        public LineView(LineVM vm)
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
        /// The target's Tag holds the position the player is dropped on.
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
            VM.HandleDrop(plr, (PlayerEnums.Position)target.Tag);
        }
    }
}
