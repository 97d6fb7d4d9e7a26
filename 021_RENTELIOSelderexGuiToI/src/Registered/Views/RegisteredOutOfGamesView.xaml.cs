/*
 * Shows registered out-of-game events in a grid and acts as a drop target for dragged players.
 * During a drag over the grid, its border turns green. Leaving or dropping restores the stored
 * grey border. A drop passes the player to the view model, and a double-click runs the view
 * model's end-out-of-game command.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Client.ToI.Types.Player;
using RENTELIO.Selderex.Gui.Infrastructure;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.ToI.Base;
using RENTELIO.Selderex.Gui.ToI.Registered.ViewModels;

namespace RENTELIO.Selderex.Gui.ToI.Registered.Views
{
    /// <summary>
    /// Interaction logic for RegisteredOutOfGamesView.xaml
    /// </summary>
    public partial class RegisteredOutOfGamesView : UCBase
    {
        RegisteredOutOfGamesVM VM;
        public RegisteredOutOfGamesView(RegisteredOutOfGamesVM vm)
        {
            InitializeComponent();
            base.DataContext = vm;
            VM = vm;
        }

        private void DoubleClickHandler(object sender, MouseButtonEventArgs e)
        {
            // The command gets a null item here, not the clicked row.
            VM.performEndOutOfGameCommand.Execute((OutOfGameDisplay)null);
        }

        /// <summary>
        /// The grid's normal border colour, restored after the green drag highlight.
        /// </summary>
        private System.Windows.Media.SolidColorBrush GVBorderBrush = (System.Windows.Media.SolidColorBrush)new BrushConverter().ConvertFrom("#A6A6A6");

        private void tbPreviewDragOver(object sender, DragEventArgs e)
        {
            // Marking the event handled lets the drag continue over the grid while the border
            // shows it as a target.
            e.Handled = true;
            (sender as Telerik.Windows.Controls.RadGridView).BorderBrush = System.Windows.Media.Brushes.LightGreen;
        }

        private void PreviewDragLeave(object sender, DragEventArgs e)
        {
            (sender as Telerik.Windows.Controls.RadGridView).BorderBrush = GVBorderBrush;
        }

        private void PreviewDrop(object sender, DragEventArgs e)
        {
            // Only a drop on the grid itself stays unhandled, so it reaches OnDropHandler; drops
            // on other senders are marked handled here.
            if (sender is Telerik.Windows.Controls.RadGridView)
            {
                e.Handled = false;
                return;
            }

            e.Handled = true;
        }

        private void OnDropHandler(object sender, DragEventArgs e)
        {
            // Payloads are looked up by the type's simple name: an on-ice entry is unwrapped to
            // its player, and any other payload is read as a player directly.
            if (e.Data.GetFormats().Any(f => f.Equals(typeof(PlayerOnIceDTO).Name)))
            {
                PlayerOnIceDTO droppedData = e.Data.GetData(typeof(PlayerOnIceDTO).Name) as PlayerOnIceDTO;
                (sender as Telerik.Windows.Controls.RadGridView).BorderBrush = GVBorderBrush;
                VM.HandleDrop(droppedData.Player);
            }
            else
            {
                // If the data has no player under this name, the cast yields null and that null is
                // passed to HandleDrop.
                var pp = e.Data.GetData(typeof(ToIPlayer).Name) as ToIPlayer;
                (sender as Telerik.Windows.Controls.RadGridView).BorderBrush = GVBorderBrush;
                VM.HandleDrop(pp);
            }
        }
    }
}
