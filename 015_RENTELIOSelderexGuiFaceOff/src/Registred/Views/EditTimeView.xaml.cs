/*
 * Dialog window for editing an event's time. The constructor builds the XAML content and then
 * binds the given EditTimeVM as its data context.
 */
using RENTELIO.Selderex.Gui.FaceOff.Registred.ViewModels;
using RENTELIO.Selderex.Gui.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.FaceOff.Registred.Views
{
    /// <summary>
    /// Interaction logic for EditTimeView.xaml
    /// </summary>
    public partial class EditTimeView : WindowBase
    {
        public EditTimeView(EditTimeVM vm)
        {
            InitializeComponent();

            DataContext = vm;
        }
    }
}
