/*
 * Declares the game clock proxy, the callback that receives Ping with the connected computers, and
 * the factory. GameClockProxyFactory.Construct returns a proxy that is already opened.
 */
using System.Collections.Generic;
using RENTELIO.Selderex.Proxy.Services.GameClock;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Proxy.Contracts
{
    public interface IGameClockProxy
    {
        void Close();
        void Reconnect();
        bool IsClosed { get; }
    }

    public interface IGameClockProxyCallback
    {
        void Ping( List<ConnectedComputer> connectedIps );
    }

    public interface IGameClockProxyFactory
    {
        IGameClockProxy Construct(int gameId, ClientEnums.Type type, IGameClockProxyCallback callback );
    }
}
