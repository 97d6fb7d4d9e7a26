/*
 * Returns a named application configuration section as IConfig. A missing section, or one not
 * handled by ConfigHandler, yields null from the "as" cast.
 */
using System.Configuration;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Infrastructure.Utility.Configuration;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.Infrastructure.Impl.Configuration
{
    class ConfigProvider : IConfigProvider
    {
        public IConfig GetConfig(string name, bool mandatory = true)
        {
            var config = ConfigurationManager.GetSection(name) as ConfigHandler;
            // Mandatory sections throw MessageException; optional ones return null to the caller.
            if (config == null && mandatory)
                throw new MessageException("Missing configuration section '{0}' in application configuration.", name);
            return config;
        }
    }
}
