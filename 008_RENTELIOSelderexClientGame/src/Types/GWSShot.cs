/*
 * One GWS shot, linking shooter, shooter's team and OGK by integer id, with a Sort order.
 */
namespace RENTELIO.Selderex.Client.Game.Types;
public class GWSShot {
    public int Sort { get; set; }
    public bool Scored { get; set; }
    public int ShooterId { get; set; }
    public int ShooterTeamId { get; set; }
    public int OGKId { get; set; }
}
