/*
 * Game clock client: opened for a game id and client type, then closed.
 */
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.Common.Contracts.GameClock
{
    public interface IGameClockClient
    {
        void Open(int gameid, ClientEnums.Type type);
        void Close();
    }
}
