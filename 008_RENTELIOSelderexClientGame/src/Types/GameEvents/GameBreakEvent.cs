using System;
using RENTELIO.Statistics.SingleGame.Game.Display;

namespace RENTELIO.Selderex.Client.Game.Types.GameEvents;

/// <summary>
/// A break in the game (interruption, postponement, ...), naming the setup break by its id. The
/// break is resumed when ResumeAt is set; TeamId is set only for breaks that select a team.
/// </summary>
public class GameBreakEvent : GameEvent {
    public int GameBreakId { get; set; }
    public DateTime? ResumeAt { get; set; }
    public int? TeamId { get; set; }
}

public static class GameBreakEventExtensions {
    /// <summary>
    /// The event-list row of a registered break, named after its setup break and showing the team
    /// when the break names one.
    /// </summary>
    public static GameEventDisplay TranslateDisplay(this RENTELIO.Statistics.SingleGame.Game.Domain.Events.GameBreakEvent x) =>
        (x.Team != null ? new DisplayEventGameBreak(x, x.Team) : new DisplayEventGameBreak(x)).Translate();
}
