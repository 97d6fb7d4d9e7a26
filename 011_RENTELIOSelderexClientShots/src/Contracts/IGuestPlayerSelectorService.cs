namespace RENTELIO.Selderex.Client.Shots.Contracts
{
    /// <summary>
    /// The player selector of the guest team.
    /// </summary>
    public interface IGuestPlayerSelectorService : IPlayerSelectorService
    {
    }
}
