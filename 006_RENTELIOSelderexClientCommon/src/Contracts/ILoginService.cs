/*
 * Lists cached users, logs one in with password, client version and optionally OS version,
 * returning a LoginContext, and logs out. Connection type defaults to Remote; Logout sends a
 * logout by default.
 */
using System;
using System.Collections.Generic;
using RENTELIO.Types.Enums;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface ILoginService
    {
        IList<SELDEREXUser> GetAllCachedUsers();
        LoginContext LoginUser(SELDEREXUser usr, string pwd, Version clientversion, ConnectionEnums.ConnectionType type = ConnectionEnums.ConnectionType.Remote);
        LoginContext LoginUser(SELDEREXUser usr, string pwd, Version clientversion, OperatingSystem osVersion, ConnectionEnums.ConnectionType type = ConnectionEnums.ConnectionType.Remote);
        void Logout(bool sendLogout = true);
    }
}
