/*
 * Implements ILoginContext by bundling a session's connection type, logged-in user and server
 * connection, all of which only this assembly can set.
 */
using System;
using RENTELIO.Selderex.Client.Common.CommonTypes.SettingsManager;
using DataTable = System.Data.DataTable;

using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Types.Enums;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public class LoginContext : ILoginContext
    {
        public ConnectionEnums.ConnectionType Type { get; internal set; }
        public SELDEREXUser User { get; internal set; }
        public IServerConnection ServerConnection { get; internal set; }

        
    }
}
