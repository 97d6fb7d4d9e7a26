/*
 * Hosts the notes editor: the injected view model becomes the DataContext once the XAML is loaded.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Game.Intermission.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.Intermission.Views
{
    public partial class EditNotesView : UserControl
    {
        public const string ViewName = "EditNotesView";

        public EditNotesView(EditNotesViewModel vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
