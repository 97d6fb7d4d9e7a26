/*
 * Wraps a broadcast client proxy for a single game. Initialize runs once: it reads that game's
 * clock send settings into AllowSend and SendExternal, and registers receivers with the proxy only
 * when extended info is enabled. Clock updates, in basic or extended form, pass straight through
 * to the proxy.
 */
using System;
using RENTELIO.Selderex.Client.Common.Contracts.GameInformation;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Types.Common;

namespace RENTELIO.Selderex.Client.Common.Impl.Broadcast
{
    class ServerBroadcastService : IServerBroadcastService
    {
        private IBroadcastClientProxy _BroadcastClientProxy;
        public bool IsInitialized { get; private set; }
        public ServerBroadcastService(IBroadcastClientProxy broadcastClientProxy)
        {
            _BroadcastClientProxy = broadcastClientProxy;
        }

        public void Initialize(int gameId)
        {
            try
            {
                // Later calls return at once, even when they pass a different game id.
                if (IsInitialized)
                {
                    return;
                }
                // The flag is set before the settings fetch, so a failed fetch is not retried on
                // the next call.
                IsInitialized = true;
                GetClockSendSettings(gameId);
                if(SendExternal)
                {
                    _BroadcastClientProxy.InitializeReceivers(gameId);
                }
            }
            catch (Exception)
            {

            }
        }
        public bool AllowSend { get; private set; }
        public bool SendExternal { get; private set; }

        private void GetClockSendSettings(int gameId)
        {
            try
            {
                var settings = _BroadcastClientProxy.GetClockSendSettings(gameId);
                // Missing settings turn both flags off. If the proxy call throws, the flags keep
                // their previous values, which are false on a fresh instance.
                if (settings != null)
                {
                    AllowSend = settings.Send;
                    SendExternal = settings.SendExtendedClockInfo;
                }
                else
                {
                    AllowSend = false;
                    SendExternal = false;
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Neither overload checks IsInitialized or AllowSend; the argument type picks which proxy
        /// overload runs.
        /// </summary>
        public void UpdateClock(int gameNumber, ClockUpdateInfo updateInfo)
        {
            _BroadcastClientProxy.UpdateClock(gameNumber, updateInfo);
        }
        public void UpdateClock(int gameNumber, ClockUpdateInfoExtended updateInfo)
        {
            _BroadcastClientProxy.UpdateClock(gameNumber, updateInfo);
        }
    }
}
