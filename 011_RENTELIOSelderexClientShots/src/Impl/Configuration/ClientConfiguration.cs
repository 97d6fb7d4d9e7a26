/*
 * Supplies the shots client's settings to the shared configuration base: application and directory
 * name are both "Shots", the client is team specific, and a home or guest side maps both to a
 * client type and to a name, "ShotsHome" or "ShotsGuest".
 */
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.Shots.Impl.Configuration
{
    using System;
    using RENTELIO.Selderex.Client.Infrastructure.Impl.Configuration;

    public class ClientConfiguration : ClientConfigurationBase, Infrastructure.Contracts.Configuration.IClientConfiguration
    {
        private const string Shots = "Shots";

        private const string ShotsHome = "ShotsHome";

        private const string ShotsGuest = "ShotsGuest";

        public ClientConfiguration()
        {
        }

        public override string ApplicationName => Shots;

        public override bool TeamSpecific => true;

        public override ClientEnums.Type GetClientType(GameEnums.HomeGuest? homeguest)
        {
            if (homeguest.HasValue)
            {
                switch (homeguest.Value)
                {
                    case GameEnums.HomeGuest.Home:
                        return ClientEnums.Type.ShotsHome;
                    case GameEnums.HomeGuest.Guest:
                        return ClientEnums.Type.ShotsGuest;
                }
            }

            // A null side, or any value other than Home or Guest, ends here, so callers must
            // always pass a side.
            throw new ArgumentNullException("HomeGuest is needed for shots");
        }


        public override string ClientDirectoryName => Shots;

        /// <summary>
        /// Despite the null default, calling without a side always throws, just as GetClientType
        /// does.
        /// </summary>
        public override string GetClientName(GameEnums.HomeGuest? homeguest = null)
        {
            if (homeguest.HasValue)
            {
                switch (homeguest.Value)
                {
                    case GameEnums.HomeGuest.Home:
                        return ShotsHome;
                    case GameEnums.HomeGuest.Guest:
                        return ShotsGuest;
                }
            }

            throw new ArgumentNullException("HomeGuest is needed for shots");
        }

        /// <summary>
        /// Reverse mapping from client type to the same names, so
        /// GetClientName(GetClientType(Home)) gives "ShotsHome"; any other client type throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override string GetClientName(ClientEnums.Type type)
        {
            switch (type)
            {
                case ClientEnums.Type.ShotsHome:
                    return ShotsHome;
                case ClientEnums.Type.ShotsGuest:
                    return ShotsGuest;
                default:
                    throw new ArgumentOutOfRangeException("ClientType");
            }
        }
    }
}
