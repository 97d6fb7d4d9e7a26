/*
 * Window whose constructor sets the given HandleLocalViewModel as its data context. All XAML
 * bindings in this window therefore resolve against that view model.
 */
using Prism.Events;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace RENTELIO.Selderex.Gui.Common.SelectGame.Views
{
	public partial class HandleLocalView : Window
    {
        public HandleLocalView(RENTELIO.Selderex.Gui.Common.SelectGame.ViewModels.HandleLocalViewModel vm)
        {
			this.InitializeComponent();
			DataContext = vm;
        }
    }
}
