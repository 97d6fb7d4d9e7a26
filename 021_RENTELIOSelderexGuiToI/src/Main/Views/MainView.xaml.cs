using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RENTELIO.Selderex.Gui.ToI.Main.ViewModels;

namespace RENTELIO.Selderex.Gui.ToI.Main.Views
{
	using Commands = RENTELIO.Selderex.Gui.ToI.Commands;

	public partial class MainView : UserControl
	{
		public MainView(MainVM vm):base()
		{
			
			InitializeComponent();
			this.DataContext = vm;

			// Hovering over the view takes the focus back, so keystrokes reach UserControl_KeyDown
			// again, but only while keyboard input is allowed.
			this.MouseEnter += MainView_MouseEnter;
		}

		private void MainView_MouseEnter(object sender, MouseEventArgs e)
		{
			// CanExecute is false while a popup is open, so the mouse does not take the focus away
			// from the popup.
			if (Commands.KeyboardInputCommand.CanExecute(bool.FalseString))
			{
				this.Focus();
			}
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			// Focus is taken on load so keys typed right away go to this view; only a focusable
			// element takes it.
			this.Focusable = true;
			this.Focus();
		}

		private void UserControl_KeyDown(object sender, KeyEventArgs e)
		{
			//Need to check if keyboard input is available
			//Because the dialog will not be notified
			//when the focus is changed
			if (!Commands.KeyboardInputCommand.CanExecute(bool.FalseString))
			{
				// Leaving the key unhandled lets it route on to the open popup or dialog.
				e.Handled = false;
				return;
			}
			// The key name, such as "D7" or "Return", is sent as a string and parsed back into a
			// Key by the keyboard view model.
			Commands.KeyboardInputCommand.Execute(e.Key.ToString());
			// Taken on the way down (PreviewKeyDown), before a focused child such as the button
			// clicked last: Enter would click it again.
			e.Handled = true;
		}
	}
}
