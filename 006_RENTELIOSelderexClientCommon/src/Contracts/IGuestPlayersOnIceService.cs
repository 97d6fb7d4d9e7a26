namespace RENTELIO.Selderex.Client.Common.Contracts
{
    /// <summary>
    /// Players on ice of the guest team, read from the guest time-on-ice file.
    /// </summary>
    public interface IGuestPlayersOnIceService : IPlayersOnIceService
    {
    }
}
