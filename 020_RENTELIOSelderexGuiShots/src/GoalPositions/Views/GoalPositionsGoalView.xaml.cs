/*
 * Code-behind for the goal picture. It binds to the injected goal view model and forwards each
 * mouse press on the goal or keeper image to that view model as a point.
 */
using Prism.Events;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RENTELIO.Selderex.Client.Common;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.Shots.GoalPositions.ViewModels;

namespace RENTELIO.Selderex.Gui.Shots.GoalPositions.Views
{
  /// <summary>
  /// Interaction logic for GoalPositionsGoalView.xaml
  /// </summary>
  public partial class GoalPositionsGoalView : UserControl
  {
    public const string ViewName = "GoalPositionsGoalView";
    private readonly GoalPositionsGoalVM vm;

    public GoalPositionsGoalView(GoalPositionsGoalVM vm)
    {
      InitializeComponent();

      this.vm = vm;
      DataContext = vm;

      imgGoal.MouseDown += imgGoal_MouseDown;
      // The keeper image uses the same handler, so a press over the keeper still counts as a click
      // on the goal.
      imgGK.MouseDown += imgGoal_MouseDown;
    }

    private void imgGoal_MouseDown(object sender, MouseButtonEventArgs e)
    {
      // Measured against imgGoal even when the keeper image was hit, so both images give
      // coordinates in the goal image's space.
      var p = Mouse.GetPosition(imgGoal);
      vm.GoalClicked(p.X, p.Y);
    }
  }
}
