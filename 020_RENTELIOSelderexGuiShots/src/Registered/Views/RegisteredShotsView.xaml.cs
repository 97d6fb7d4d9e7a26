/*
 * Shows registered shots in a grid bound to the view model. Double-clicks become the edit command,
 * and the grid scrolls when the view model raises ScrollToActionDisplay. The constructor
 * subscribes to that event, so the view model keeps this view referenced for as long as the
 * subscription lasts.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.Navigation;
using RENTELIO.Selderex.Client.Infrastructure;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Shots.Registered.ViewModels;
using static RENTELIO.Selderex.Gui.Shots.Registered.ViewModels.RegisteredShotsVM;

namespace RENTELIO.Selderex.Gui.Shots.Registered.Views
{
    /// <summary>
    /// Interaction logic for RegisteredShotsView.xaml
    /// </summary>
    public partial class RegisteredShotsView : UCBase
    {
        public const string ViewName = "RegisteredShotsView";

        private RegisteredShotsVM VM;

        public RegisteredShotsView(RegisteredShotsVM vm)
        {
            InitializeComponent();
            DataContext = vm;
            VM = vm;
            vm.ScrollToActionDisplay += vm_ScrollToActionDisplay;

        }

        private void DoubleClickHandler(object sender, MouseButtonEventArgs e)
        {
            VM.EditCommand.Execute();
        }

        private void vm_ScrollToActionDisplay(object sender, ScrollToObjectEventArgs e)
        {
            // A null Action is dropped rather than passed to ScrollIntoView, so raising the event
            // without a target leaves the grid where it is.
            if( e.Action == null)
            { return; }

            GW.ScrollIntoView(e.Action);
        }

    }
}
