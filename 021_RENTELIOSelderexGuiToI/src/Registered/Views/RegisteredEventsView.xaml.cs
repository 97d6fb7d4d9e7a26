/*
 * Shows the list of registered events with the given view model as its binding source. It also
 * keeps a typed reference to that view model, so a double-click on the grid can run its edit
 * command directly.
 */
using System.Windows;
using System.Windows.Controls;
using Prism.Regions;
using Telerik.Windows.Controls.GridView;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.ToI.Types.Events;
using RENTELIO.Selderex.Gui.Infrastructure.Events;
using RENTELIO.Selderex.Gui.ToI.Constants;
using RENTELIO.Selderex.Gui.ToI.Registered.ViewModels;
using Unity;

namespace RENTELIO.Selderex.Gui.ToI.Registered.Views
{
    /// <summary>
    /// Interaction logic for RegisteredEventsView.xaml
    /// </summary>
    public partial class RegisteredEventsView : UserControl
    {
        RegisteredEventsVM VM;
        public RegisteredEventsView(RegisteredEventsVM vm)
        {
            InitializeComponent();
            this.DataContext = vm;
            VM = vm;
        }

        /// <summary>
        /// A double click on a row edits the selected event.
        /// </summary>
        private void DoubleClickHandler(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Runs the command without checking whether it can run now.
            VM.EditCommand.Execute();
        }
    }
}
