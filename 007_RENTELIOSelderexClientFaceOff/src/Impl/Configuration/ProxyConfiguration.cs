/*
 * Resolves the server address once, at construction, from the proxy config section and the startup
 * arguments. In test mode, a server address passed in the arguments wins over the
 * TestModeServiceAddress node. Outside test mode, the ServiceAddress node is used. The address
 * cannot change afterwards, because only the constructor sets it.
 */
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Proxy;
using RENTELIO.Selderex.Types.Infrastructure;

namespace RENTELIO.Selderex.Client.FaceOff.Impl.Configuration
{
    internal class ProxyConfiguration : IProxyConfiguration, IServerAddressProvider
    {
        private const string ConfigSectionName = "RENTELIO.Selderex.Proxy";

        #region ctor

        public ProxyConfiguration(IConfigProvider configprovider, IStartupArgumentsProvider startupargsprovider)
        {
            IConfig config = configprovider.GetConfig(ConfigSectionName, true);

            // Example: test mode with an empty argument address reads TestModeServiceAddress; test
            // mode with an argument address set ignores both config nodes.
            if (startupargsprovider.IsTestMode)
            {
                //get address from arguments if set, otherwise testmodeserviceaddress
                this.ServiceAddress = string.IsNullOrEmpty(startupargsprovider.ArgsServerAddress)
                                          ? config.Node.GetStringNode("TestModeServiceAddress")
                                          : startupargsprovider.ArgsServerAddress;
            }
            else
            {
                this.ServiceAddress = config.Node.GetStringNode("ServiceAddress");
            }
        }

        #endregion ctor

        #region interface

        public string ServiceAddress { get; private set; }

        #endregion interface
    }
}
