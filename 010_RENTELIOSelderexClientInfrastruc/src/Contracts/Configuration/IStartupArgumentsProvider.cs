namespace RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration
{
    /// <summary>
    /// What the application was started with; the GUI sets it before the container is configured.
    /// </summary>
    public interface IStartupArgumentsProvider
    {
        /// <summary>
        /// Test mode keeps its own data files and connects to the test server address.
        /// </summary>
        bool IsTestMode { get; }
        /// <summary>
        /// Server address given on the command line; empty when none was given. Used only in test
        /// mode.
        /// </summary>
        string ArgsServerAddress { get; }
    }
}
