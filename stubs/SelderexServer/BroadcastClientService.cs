// Stand-in for the game server (not part of this code): IBroadcastClientService, as 002's
// BroadcastClientProxy calls it. Its calls carry no context.
using System.Collections.Generic;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Common;
using RENTELIO.Types.Infrastructure.Messages;

namespace SelderexServer
{
    public partial class SelderexService
    {
        readonly HashSet<int> _Receivers = new HashSet<int>();
        readonly Dictionary<int, ClockUpdateInfo> _Clocks = new Dictionary<int, ClockUpdateInfo>();

        public ExecutionResult<ClockSendSettings> GetClockSendSettings(int gameId)
        {
            return AnswerAnyone(() =>
            {
                var game = GameElement(gameId);
                return new ClockSendSettings { Send = game.ReadABool("SendClock"), SendExtendedClockInfo = game.ReadABool("SendExtendedClockInfo") };
            });
        }

        public ExecutionResult InitializeReceivers(int gameId)
        {
            return ActAnyone(() => _Receivers.Add(GameElement(gameId).ReadAInt("Id")));
        }

        public ExecutionResult StopReceivers(int gameId)
        {
            return ActAnyone(() => _Receivers.Remove(GameElement(gameId).ReadAInt("Id")));
        }

        public ExecutionResult UpdateClock(int gameId, ClockUpdateInfo updateInfo)
        {
            return ActAnyone(() => _Clocks[GameElement(gameId).ReadAInt("Id")] = updateInfo);
        }

        public ExecutionResult UpdateClock(int gameId, ClockUpdateInfoExtended updateInfo)
        {
            return ActAnyone(() => _Clocks[GameElement(gameId).ReadAInt("Id")] = updateInfo);
        }
    }
}
