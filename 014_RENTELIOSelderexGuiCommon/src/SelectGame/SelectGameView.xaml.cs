/*
 * Code-behind for the game selection view. The constructor takes its view model as the data
 * context. Tree selection changes are pushed into that view model, and a double-click on a
 * selected game item calls the view model's SelectGame.
 */
using Prism.Regions;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Unity;
using System.Windows.Input;
using Prism.Commands;
using Prism.Events;

namespace RENTELIO.Selderex.Gui.Common.SelectGame
{
    public partial class SelectGameView : UserControl
    {
        public SelectGameView(SelectGameViewModel vm)
        {
            InitializeComponent();
			DataContext = vm;
        }

        /// <summary>
        /// The tree's selected item cannot be bound, so each selection is handed to the view model.
        /// </summary>
        private void radTreeTournaments_SelectedItemChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<object> e)
        {
            ((SelectGameViewModel)DataContext).SelectedTreeItem = e.NewValue;
        }

        private void radTreeTournaments_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
			var tv = sender as RadTreeView;
			if (tv == null || tv.SelectedItem == null)
				return;
			// Only a GameDTO item starts a selection, and the view model acts on the item it
			// already received through SelectedTreeItem. A double-click on any other kind of tree
			// item does nothing.
			if(tv.SelectedItem is GameDTO dto)
			{
				var vm = (SelectGameViewModel)DataContext;
				vm.SelectGame();
			}
        }

    }

}
