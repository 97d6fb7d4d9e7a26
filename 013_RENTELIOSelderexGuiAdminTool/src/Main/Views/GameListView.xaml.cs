/*
 * Code-behind for the tournament tree: it sets the injected GameListVM as DataContext, and
 * whenever a tree node expands it passes that node's data item to the view model's
 * SelectNodeCommand.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows;
using RENTELIO.Selderex.Gui.AdminTool.Main.ViewModels;

namespace RENTELIO.Selderex.Gui.AdminTool.Main.Views
{
    public partial class GameListView : UserControl
    {
        private GameListVM VM;

        /// <summary>
        /// The vm is kept both as DataContext for XAML bindings and in VM for the expand handler.
        /// </summary>
        public GameListView(GameListVM vm)
        {
            this.InitializeComponent();
            this.DataContext = vm;
            this.VM = vm;
        }

        private void RadTreeTournaments_OnExpanded(object sender, RadRoutedEventArgs e)
        {
            if (e.OriginalSource != null)
            {
                // OriginalSource is the expanded element, and its DataContext is the bound node
                // object that the command receives.
                VM.SelectNodeCommand.Execute((e.OriginalSource as FrameworkElement).DataContext);
            }
        }
    }
}
