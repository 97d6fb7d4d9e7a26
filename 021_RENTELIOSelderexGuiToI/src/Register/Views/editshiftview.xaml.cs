/*
 * Code-behind for the shift edit window: it binds the given EditShiftVM and asks it to hide its
 * popup both when the window closes and when the left mouse button goes down on the window.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.ToI.Register.ViewModels;


namespace RENTELIO.Selderex.Gui.ToI.Register.Views
{
    public partial class EditShiftView : WindowBase
    {
        EditShiftVM VM;

        public EditShiftView(EditShiftVM vm)
        {
            InitializeComponent();
            DataContext = vm;
            VM = vm;
            // Closing makes sure the view model's popup is hidden before the window goes away.
            this.Closing += new CancelEventHandler(EditShiftView_Closing);
           
        }

        void EditShiftView_Closing(object sender, CancelEventArgs e)
        {
            VM.hidePopup();
        }
      

        private void currentWindow_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            VM.hidePopup();
        }

    }
}
