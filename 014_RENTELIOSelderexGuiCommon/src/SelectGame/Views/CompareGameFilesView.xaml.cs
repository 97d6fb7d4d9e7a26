/*
 * Window for comparing two game files. Its constructor sets the given CompareGameFilesVM as the
 * data context, so the XAML bindings read labels, rows and commands from it.
 */
using Prism.Events;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace RENTELIO.Selderex.Gui.Common.SelectGame.Views
{
	public partial class CompareGameFilesView : Window
    {
        public CompareGameFilesView(RENTELIO.Selderex.Gui.Common.SelectGame.ViewModels.CompareGameFilesVM vm)
        {
			this.InitializeComponent();
			DataContext = vm;
        }
    }
}
