/*
 * User control that loads its XAML and binds it to the SelectEventViewModel passed to its
 * constructor, which holds the screen's logic.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Game.DuringGame.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.DuringGame.Views
{
    /// <summary>
    /// Interaction logic for SelectEventView.xaml
    /// </summary>
    public partial class SelectEventView : UserControl
    {
        public SelectEventView(SelectEventViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
