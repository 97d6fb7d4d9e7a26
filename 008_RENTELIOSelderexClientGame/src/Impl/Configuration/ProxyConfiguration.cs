/*
 * Resolves the proxy service address once, at construction, from the proxy config section and the
 * startup arguments. It then exposes that address read-only through both implemented interfaces.
 */
using System;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Proxy;
using RENTELIO.Selderex.Types.Infrastructure;

namespace RENTELIO.Selderex.Client.Game.Impl.Configuration
{
    internal class ProxyConfiguration : IProxyConfiguration, IServerAddressProvider
    {
        private const string ConfigSectionName = "RENTELIO.Selderex.Proxy";

        public string ServiceAddress { get; private set; }

        public ProxyConfiguration(IConfigProvider configprovider, IStartupArgumentsProvider startupargsprovider)
        {
            IConfig config = configprovider.GetConfig(ConfigSectionName, true);

            // In test mode, an address passed in the startup arguments wins over the configured
            // TestModeServiceAddress. Outside test mode, only the ServiceAddress node is read and
            // any argument address is ignored.
            if (startupargsprovider.IsTestMode)
            {
                if (startupargsprovider.ArgsServerAddress.IsNullOrEmpty())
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
