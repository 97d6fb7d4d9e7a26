/*
 * Code-behind for the goalkeeper controls view. It receives its view model by injection and sets
 * it as the DataContext, so the XAML bindings resolve against it.
 */
using Prism.Events;
using System.Windows.Controls;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Selderex.Gui.Shots.GoalPositions.ViewModels;

namespace RENTELIO.Selderex.Gui.Shots.GoalPositions.Views
{
  /// <summary>
  /// Interaction logic for GoalPositionsControlsView.xaml
  /// </summary>
  public partial class GoalPositionsControlsView : UserControl
  {
    /// <summary>
    /// Name under which this view is identified; it matches the class name.
    /// </summary>
    public const string ViewName = "GoalPositionsControlsView";

    public GoalPositionsControlsView(GoalPositionsControlsVM vm)
    {
      InitializeComponent();

      DataContext = vm;
    }
  }
}
