/*
 * Abstract base for client game events that holds the shared id, period, time within the period,
 * team and user. Type maps the runtime subclass to an EventType and returns null for any subclass
 * not listed in the switch.
 */
using RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Client.Game.Types;

public abstract class GameEvent {
    public int Id { get; set; }
    public int PeriodNumber { get; set; }
    public int TimeInPeriod { get; set; }
    public Team Team { get; set; }
    public int UserId { get; set; }

    public EventType? Type => this switch {
        GKSubst _ => EventType.GKSubst,
        GameTime _ => EventType.GameTime,
        Goal _ => EventType.Goal,
        Penalty _ => EventType.Penalty,
        PenaltyShot _ => EventType.PenaltyShot,
        Timeout _ => EventType.Timeout,
        GameEvents.GameBreakEvent _ => EventType.GameBreak,
        _ => null
    };
    
    /// <summary>
    /// An Id of 0 marks an event that has not been stored yet; SetData replaces it with the source
    /// EventId, so a translated event is new only if its source id is also 0.
    /// </summary>
    public bool IsNewEvent => this.Id == 0; 

    public GameEvent() {
        Id = 0; // 0 == New Event
    }
}
