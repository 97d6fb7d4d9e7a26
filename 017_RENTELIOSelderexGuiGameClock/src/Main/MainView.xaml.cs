/*
 * WPF code-behind that binds the main view to its view model and focuses the clock.
 */
using System.Windows;
using System.Windows.Controls;

namespace RENTELIO.Selderex.Gui.GameClock.Main
{
  public partial class MainView : UserControl
  {
    public MainView(MainVM vm)
    {
      this.InitializeComponent();
      this.DataContext = vm;
    }

    private void UserControl_Loaded(object sender, RoutedEventArgs e)
    {
      // Done on Loaded, since an element not yet shown in the visual tree cannot take keyboard
      // focus.
      GuiClock.Focus();
    }
  }
}
