/*
 * Game event that carries the incoming GK id, filled from a GKSubstitution's Goalie.
 */
namespace RENTELIO.Selderex.Client.Game.Types;

public class GKSubst : GameEvent {
    public int? GKInId { get; set; }
    public bool IsFirstGKIn { get; set; }
}
