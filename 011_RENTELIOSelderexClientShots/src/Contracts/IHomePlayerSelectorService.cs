namespace RENTELIO.Selderex.Client.Shots.Contracts
{
    /// <summary>
    /// The player selector of the home team.
    /// </summary>
    public interface IHomePlayerSelectorService : IPlayerSelectorService
    {
    }
}
