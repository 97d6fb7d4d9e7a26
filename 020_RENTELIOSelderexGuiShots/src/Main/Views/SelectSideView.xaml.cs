/*
 * Window code-behind that loads the side-selection markup and binds it to the injected
 * SelectSideVM; the static ViewName holds a string name for this window.
 */
using System.Windows;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Shots.Main.ViewModels;

namespace RENTELIO.Selderex.Gui.Shots.Main.Views
{
    /// <summary>
    /// Interaction logic for SelectSideView.xaml
    /// </summary>
    public partial class SelectSideView : WindowBase
    {
        public static string ViewName = "SelectSideView";

        public SelectSideView(SelectSideVM vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
