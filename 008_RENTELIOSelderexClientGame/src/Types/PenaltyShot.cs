/*
 * Penalty shot event: the shooter id, the opposing goalkeeper id, and whether it scored.
 */
namespace RENTELIO.Selderex.Client.Game.Types;

public class PenaltyShot : GameEvent {
    public int PenaltyShotBy { get; set; }
    public int OpponentGoalKeeper { get; set; }
    public bool Scored { get; set; }
}
