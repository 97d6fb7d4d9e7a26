/*
 * Describes this client to the shared configuration base as a team-specific game clock client. Its
 * directory name answers both name lookups, and its display name serves as the application name.
 */
using RENTELIO.Selderex.Client.Infrastructure.Impl.Configuration;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;

using System;

using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.GameClock.Impl { 
    public class ClientConfiguration : ClientConfigurationBase, IClientConfiguration
    {
        #region Constants

        private const string ClientDirName = "GameClock.Standalone";
        private const string ClientDisplName = "Game Clock Standalone";

        #endregion

        public override string ApplicationName { get { return ClientDisplName; } }

        public override bool TeamSpecific {  get { return true; } }
        
        /// <summary>
        /// The home/guest argument is ignored, so this client reports the GameClock type whatever
        /// is passed.
        /// </summary>
        public override ClientEnums.Type GetClientType(GameEnums.HomeGuest? homeguest)
        {
            return ClientEnums.Type.GameClock;
        }

        #region Overriden accessors
        public override string ClientDirectoryName
        {
            get
            {
                return ClientDirName;
            }
        }

        /// <summary>
        /// Both overloads return the directory name rather than the display name, whatever argument
        /// they receive.
        /// </summary>
        public override string GetClientName(GameEnums.HomeGuest? homeguest = null)
        {
            return ClientDirName;
        }

        public override string GetClientName(ClientEnums.Type type)
        {
            return ClientDirName;
        }
        #endregion
    }
}
