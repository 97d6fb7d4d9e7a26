/*
 * WPF code-behind that loads the clock markup and binds it to the given view model.
 */
using System.Windows.Controls;
using RENTELIO.Selderex.Gui.GameClock.Clock.ViewModels;

namespace RENTELIO.Selderex.Gui.GameClock.Clock.Views
{
  public partial class GameClockView : UserControl
  {
    public GameClockView(GameClockVM vm)
    {
      this.InitializeComponent();
      this.DataContext = vm;
    }
  }
}
