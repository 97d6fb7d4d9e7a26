/*
 * Works out the server address the proxy talks to, once, when it is constructed, from the
 * configuration section named by ConfigSectionName. In test mode an address given on the command
 * line wins over the configured test address; outside test mode only the ServiceAddress node
 * counts.
 */
namespace RENTELIO.Selderex.Client.AdminTool.Impl.Configuration
{
    using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
    using RENTELIO.Selderex.Proxy;
    using RENTELIO.Selderex.Types.Infrastructure;

    public class ProxyConfiguration : IProxyConfiguration, IServerAddressProvider
    {
        private const string ConfigSectionName = "RENTELIO.Selderex.Proxy";

        public string ServiceAddress { get; private set; }

        public ProxyConfiguration(Infrastructure.Contracts.Configuration.IConfigProvider configprovider, Infrastructure.Contracts.Configuration.IStartupArgumentsProvider startupargsprovider)
        {
            var config = configprovider.GetConfig(ConfigSectionName, true);
            if (startupargsprovider.IsTestMode)
            {
                // An empty command-line address counts as none given and falls back to
                // TestModeServiceAddress.
                if (string.IsNullOrEmpty(startupargsprovider.ArgsServerAddress))
                {
                    this.ServiceAddress = config.Node.GetStringNode("TestModeServiceAddress", true);
                }
                else
                {
                    this.ServiceAddress = startupargsprovider.ArgsServerAddress;
                }
            }
            else
            {
                this.ServiceAddress = config.Node.GetStringNode("ServiceAddress", true);
            }
        }
    }
}
