/*
 * Code-behind for the goal positions window, a WindowBase. It receives its view model by injection
 * and uses it as the DataContext for the XAML bindings.
 */
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Shots.GoalPositions.ViewModels;

namespace RENTELIO.Selderex.Gui.Shots.GoalPositions.Views
{
  /// <summary>
  /// Interaction logic for GoalPositionsMainView.xaml
  /// </summary>
  public partial class GoalPositionsMainView : WindowBase
  {
    public const string ViewName = "GoalPositionsMainView";

    public GoalPositionsMainView(GoalPositionsMainVM vm)
    {
      InitializeComponent();

      DataContext = vm;
    }
  }
}
