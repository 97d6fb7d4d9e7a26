/*
 * Exposes the connected computers and a Sending flag; InitiateSender and Close bracket its use.
 */
using System.Collections.Generic;
using RENTELIO.Selderex.Proxy.Services.GameClock;

namespace RENTELIO.Selderex.Client.Common.Contracts.GameInformation
{
    public interface ISendExternalClockUpdateService
    {
        List<ConnectedComputer> ConnectedIps { get; }
        bool Sending { get; }
        void InitiateSender();
        void Close();
    }
}
