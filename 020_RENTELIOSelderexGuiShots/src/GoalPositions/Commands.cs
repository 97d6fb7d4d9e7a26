/*
 * Shared static Prism composite commands for goalkeeper move, style change, rotation and snapshot
 * creation. Executing one of them runs every command registered with it.
 */
using Prism.Commands;

namespace RENTELIO.Selderex.Gui.Shots.GoalPositions
{
  public static class Commands
  {
    public static CompositeCommand MoveGKCommand = new CompositeCommand();
    public static CompositeCommand ChangeGKStyleCommand = new CompositeCommand();
    public static CompositeCommand RotateGKCommand = new CompositeCommand();

    public static CompositeCommand CreateSnapshotComand = new CompositeCommand();
  }
}
