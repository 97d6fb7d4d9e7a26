/*
 * Builds a server connection from username, password, client version and OS version.
 */
using System;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface IServerConnectionFactory
    {
        IServerConnection Construct(string username, string pwd, Version clientversion, OperatingSystem osVersion);
    }
}
