/*
 * User control whose constructor builds its XAML content and then makes the given ClientsInfoVM
 * the data context for its bindings.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.Common.GameInformation.ViewModels;

namespace RENTELIO.Selderex.Gui.Common.GameInformation.Views
{
    /// <summary>
    /// Interaction logic for <see cref="ClientsInfoView"/> xaml
    /// </summary>
    public partial class ClientsInfoView : UserControl
    {

        public ClientsInfoView(ClientsInfoVM vm)
        {
            this.InitializeComponent();
            this.DataContext = vm;
        }
    }
}
