/*
 * Hosts the zone entry popup: it builds its XAML content, then binds the given
 * RegisterZoneEntryPopupVM as its data context.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.FaceOff.Register.ViewModels;

namespace RENTELIO.Selderex.Gui.FaceOff.Register.Views
{
    /// <summary>
    /// Interaction logic for RegisterZoneEntryPopup.xaml
    /// </summary>
    public partial class RegisterZoneEntryPopup : UserControl
    {
        public RegisterZoneEntryPopup(RegisterZoneEntryPopupVM dc)
        {
            this.InitializeComponent();
            this.DataContext = dc;
        }
    }
}
