using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;

namespace RENTELIO.Selderex.Gui.Infrastructure.Impl
{
    /// <summary>
    /// Holds what the App read at start (Shift held, first argument); the App fills it and
    /// registers it as IStartupArgumentsProvider.
    /// </summary>
    public class StartupArgumentsProvider : IStartupArgumentsProvider
    {
        public bool IsTestMode { get; set; }
        public string ArgsServerAddress { get; set; }
    }
}
