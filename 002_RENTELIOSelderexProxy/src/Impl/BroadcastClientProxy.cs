/*
 * Forwards clock and receiver commands for a game to a broadcast service, but only when
 * IsAvailable reports it reachable. Otherwise each command is skipped silently, and
 * GetClockSendSettings yields null.
 */
using RENTELIO.Selderex.Broadcast.Server.Contracts;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Types.Common;

namespace RENTELIO.Selderex.Proxy.Impl
{
  internal class BroadcastClientProxy :
    ProxyBase<IBroadcastClientService, IProxyConfiguration>,
    IBroadcastClientProxy
  {
    protected override string Path()
    {
      return "/BroadcastClient";
    }

    /// <summary>
    /// Uses the configuration's ServiceAddress in place of the base class's address.
    /// </summary>
    protected override string ProxyAddress(IProxyConfiguration config)
    {
      return config.ServiceAddress;
    }

    public void InitializeReceivers(int gameId)
    {
      if (!IsAvailable())
        return;

      Call(x => x.InitializeReceivers(gameId));
    }

    public void StopReceivers(int gameId)
    {
      if (!IsAvailable())
        return;

      Call(x => x.StopReceivers(gameId));
    }

    public ClockSendSettings GetClockSendSettings(int gameId)
    {
      // Null also comes back from here when the service is not available, before any call is made,
      // so callers must handle it.
      if (!IsAvailable())
        return null;

      return Call(x => x.GetClockSendSettings(gameId)).Value;
    }

    public void UpdateClock(int gameId, ClockUpdateInfo updateInfo)
    {
      if (!IsAvailable())
        return;

      Call(x => x.UpdateClock(gameId, updateInfo));
    }

    public void UpdateClock(int gameId, ClockUpdateInfoExtended updateInfo)
    {
      if (!IsAvailable())
        return;

      Call(x => x.UpdateClock(gameId, updateInfo));
    }
  }
}
