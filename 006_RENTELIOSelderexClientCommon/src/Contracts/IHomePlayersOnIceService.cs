namespace RENTELIO.Selderex.Client.Common.Contracts
{
    /// <summary>
    /// Players on ice of the home team, read from the home time-on-ice file.
    /// </summary>
    public interface IHomePlayersOnIceService : IPlayersOnIceService
    {
    }
}
