/*
 * Defines three change kinds: GameHas, ToIHas and HasEndTime.
 */
namespace RENTELIO.Selderex.Client.ToI.Types.Player
{
    public enum GamePenaltyChangeType
    {
        GameHas,
        ToIHas,
        HasEndTime
    }
}
