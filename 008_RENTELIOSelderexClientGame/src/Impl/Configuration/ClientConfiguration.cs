/*
 * Fixes this client's identity as the game client. The application name, directory name and client
 * name all resolve to the same constant, and the client is not team-specific. Wherever a
 * home/guest argument is accepted, it is ignored.
 */
using System;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Client.Infrastructure.Impl.Configuration;

namespace RENTELIO.Selderex.Client.Game.Impl.Configuration
{
    internal class ClientConfiguration : ClientConfigurationBase, IClientConfiguration
    {
        private const string GameConst = "Game";

        public ClientConfiguration(){ }

        public override string ApplicationName
        {
            get { return GameConst; }
        }

        public override string ClientDirectoryName
        {
            get { return GameConst; }
        }

        public override bool TeamSpecific
        {
            get { return false; }
        }

        public override ClientEnums.Type GetClientType(GameEnums.HomeGuest? homeguest)
        {
            return ClientEnums.Type.Game;
        }

        public override string GetClientName(GameEnums.HomeGuest? homeguest = null)
        {
            return GameConst;
        }

        /// <summary>
        /// Only the Game type has a name here; any other type throws ArgumentException.
        /// </summary>
        public override string GetClientName(ClientEnums.Type type)
        {
            switch (type)
            {
                case ClientEnums.Type.Game:
                    return GameConst;
                default:
                    throw new ArgumentException("ClientType");
            }
        }
    }
}
