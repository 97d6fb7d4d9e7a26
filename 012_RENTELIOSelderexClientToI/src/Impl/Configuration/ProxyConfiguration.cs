using System;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Proxy;
using RENTELIO.Selderex.Types.Infrastructure;

namespace RENTELIO.Selderex.Client.ToI.Impl.Configuration
{	
	/// <summary>
	/// Proxy configuration for the client
	/// </summary>
    public class ProxyConfiguration : IProxyConfiguration, IServerAddressProvider
	{		
		#region Constants
		/// <summary>
		/// The config section name, contains data related to this object
		/// </summary>
		private const string ConfigSectionName = "RENTELIO.Selderex.Proxy";
        #endregion


        #region Properties

        /// <summary>
        /// The address of the server
        /// </summary>
        public string ServiceAddress { get; private set; }

        #endregion


        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public ProxyConfiguration(IConfigProvider configprovider, IStartupArgumentsProvider startupargsprovider)
        {
            // The section is read for every mode, including test mode with a startup address.
            IConfig c = configprovider.GetConfig(ConfigSectionName, true);

            // In test mode, an address given in the startup arguments wins over the configured
            // test address.
            if (startupargsprovider.IsTestMode)
            {
                if (startupargsprovider.ArgsServerAddress.IsNullOrEmpty())
                    this.ServiceAddress =c.Node.GetStringNode("TestModeServiceAddress", true);
                else
                    this.ServiceAddress = startupargsprovider.ArgsServerAddress;
            }
            else
                this.ServiceAddress = c.Node.GetStringNode("ServiceAddress", true);
        }
		
		#endregion		
	}
}
