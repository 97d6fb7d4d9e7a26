/*
 * Gives the admin tool a single identity. It reports the AdminTool client type and the name
 * "AdminTool" whatever home or guest side is passed, uses that name for its application and client
 * directory, and is not team specific.
 */
using System;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Infrastructure.Impl.Configuration;

namespace RENTELIO.Selderex.Client.AdminTool.Impl.Configuration
{
    internal class ClientConfiguration : ClientConfigurationBase, IClientConfiguration
    {
        private const string ClientName = "AdminTool";

        public ClientConfiguration()
        {
        }

        public override string ApplicationName => ClientName;

        public override string ClientDirectoryName => ClientName;

        public override bool TeamSpecific => false;

        public override ClientEnums.Type GetClientType(GameEnums.HomeGuest? homeguest)
        {
            return ClientEnums.Type.AdminTool;
        }

        public override string GetClientName(GameEnums.HomeGuest? homeguest = null)
        {
            return ClientName;
        }

        /// <summary>
        /// Only the AdminTool type maps to a name; any other type reaches the default branch and
        /// throws.
        /// </summary>
        public override string GetClientName(ClientEnums.Type type)
        {
            switch (type)
            {
                case ClientEnums.Type.AdminTool:
                    return ClientName;
                default:
                    // This client has no name for the other stations' types.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
