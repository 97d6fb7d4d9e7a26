namespace RENTELIO.Selderex.Client.FaceOff.Contracts.DuringGame
{
    /// <summary>
    /// The player selector of the guest team; it adds nothing, so the two teams can be registered
    /// and resolved separately.
    /// </summary>
    public interface IGuestPlayerSelectorService : IPlayerSelectorService
    {
    }
}
