/*
 * Flat view of one game event for lists and reports, mostly preformatted strings, built by
 * GameEventExtensions.Translate from a DisplayEventBase; the setters are internal.
 */
namespace RENTELIO.Selderex.Client.Game.Types;

public class GameEventDisplay {
    public int Id { get; internal set; }
    public string Time { get; internal set; }
    public int Period { get; internal set; }
    public string Team { get; internal set; }
    public string EventName { get; internal set; }
    public string GoalScoredBy { get; internal set; }
    public string Assistant1 { get; internal set; }
    public string Assistant2 { get; internal set; }
    public string GameSituation { get; internal set; }
    public string PositivePart { get; internal set; }
    public string NegativePart { get; internal set; }
    public int? PlayerNumber { get; internal set; }
    public string Minutes { get; internal set; }
    public string Offence { get; internal set; }
    public string StartTime { get; internal set; }
    public string EndTime { get; internal set; }
    public string SetOff { get; internal set; }
    /// <summary>
    /// IsGKIn and IsGoal are flags derived from the display event type, so a view can mark those
    /// rows without parsing EventName.
    /// </summary>
    public bool IsGKIn { get; internal set; }
    public bool IsGoal { get; internal set; }
    public bool? IsHomeTeam { get; internal set; }
    /// <summary>
    /// Nullable sort key for telling duplicates apart; Translate always leaves it null.
    /// </summary>
    public int? DuplicateSort { get; internal set; }
}
