/*
 * Lists the kinds of game events, such as goals, penalties and timeouts.
 */
namespace RENTELIO.Selderex.Client.Game.Types
{
    public enum EventType
    {
        GameTime,
        GKSubst,
        Goal,
        GWS,
        Penalty,
        PenaltyShot,
        PeriodStatusChanged,
        Timeout,
        GameBreak,
    }
}
