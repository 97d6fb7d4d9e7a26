using Prism.Regions;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Proxy;
using Xunit;

// The tests share the clock's broadcast port, the ApplicationData folder (XDG_CONFIG_HOME) and the
// process-wide Resolver, so they run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Selderex.Tests
{
    /// <summary>
    /// What a program's start hands to the container before the configurators run: the region
    /// manager of its shell, its start arguments and, from its own configurator, the proxy
    /// configuration.
    /// </summary>
    public class TestHost : IRegionManager, IStartupArgumentsProvider, IProxyConfiguration
    {
        public IRegionCollection Regions { get; } = new RegionCollection();

        public bool IsTestMode => true;

        public string ArgsServerAddress { get; set; }

        public string ServiceAddress => ArgsServerAddress ?? "net.tcp://127.0.0.1:52100";
    }
}
