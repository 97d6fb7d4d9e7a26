/*
 * Display row of preformatted strings plus an integer Sort key; the setters are internal, so only
 * this assembly fills it.
 */
namespace RENTELIO.Selderex.Client.Game.Types;

public class GWSDisplay {
    public int Sort { get; internal set; }
    public string Score { get; internal set; }
    public string TeamName { get; internal set; }
    public string ShooterJerseyNumber { get; internal set; }
    public string OGKJerseyNumber { get; internal set; }
    public string Scored { get; internal set; }
}
