/*
 * Fixed identity for the face-off client. Application name, directory name and client name are all
 * "FaceOff", whatever home or guest value is passed, and the client is not team specific. Naming
 * by client type accepts only the FaceOff type.
 */
using System;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Infrastructure.Impl.Configuration;

namespace RENTELIO.Selderex.Client.FaceOff.Impl.Configuration
{
    internal class ClientConfiguration : ClientConfigurationBase, IClientConfiguration
    {
        private const string ClientName = "FaceOff";

        public ClientConfiguration()
        {
        }

        public override string ApplicationName => ClientName;

        public override string ClientDirectoryName => ClientName;

        public override bool TeamSpecific => false;

        public override ClientEnums.Type GetClientType(GameEnums.HomeGuest? homeguest)
        {
            return ClientEnums.Type.FaceOff;
        }

        public override string GetClientName(GameEnums.HomeGuest? homeguest = null)
        {
            return ClientName;
        }

        public override string GetClientName(ClientEnums.Type type)
        {
            switch (type)
            {
                case ClientEnums.Type.FaceOff:
                    return ClientName;
                default:
                    // Any client type other than FaceOff throws, because this configuration can
                    // only name itself.
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
