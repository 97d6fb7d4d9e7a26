namespace RENTELIO.Selderex.Client.Infrastructure.Contracts.Manual
{
    /// <summary>
    /// Where the user finds help: the manual's address and the remote-support program.
    /// </summary>
    public interface ISupportProvider
    {
        string Url { get; }
        void LaunchTeamviewer();
    }
}
