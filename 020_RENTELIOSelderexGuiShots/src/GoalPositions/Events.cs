/*
 * Prism pub-sub events for the goal positions screen. Each event class is also its own payload, so
 * a publisher fills the properties (selected action, goal click point, keeper position or
 * visibility) and subscribers read them from the same object; ShotPositionSavedEvent carries no
 * data at all.
 */
using Prism.Events;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;
using RENTELIO.Selderex.Client.Shots.Types;

namespace RENTELIO.Selderex.Gui.Shots.GoalPositions
{
  public class ActionSelectedEvent : PubSubEvent<ActionSelectedEvent>
  {
    public ActionBase Action { get; set; }
  }

  public class ShotPositionSavedEvent : PubSubEvent<ShotPositionSavedEvent>
  {
  }

  public class GoalClickedEvent : PubSubEvent<GoalClickedEvent>
  {
    internal XYPosition Position { get; set; }
  }

  public class GKPositionChangedEvent : PubSubEvent<GKPositionChangedEvent>
  {
    public GoalKeeperPosition Position { get; set; }
  }

  public class GKVisibleChangedEvent : PubSubEvent<GKVisibleChangedEvent>
  {
    public bool GKVisible { get; set; }
  }
}
