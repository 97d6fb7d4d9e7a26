/*
 * Event with a required game id and client type, game data bytes, and an optional group id and
 * group id to invalidate.
 */
using RENTELIO.Base.Enums;

namespace RENTELIO.Events.Statistics
{
    public class CreateStatistics
    {
        public int GameId { get; set; }
        public ClientEnums.Type ClientType { get; set; }
        public byte[] GameData { get; set; }
        public int? GroupId { get; set; }
        public int? GroupIdToInvalidate { get; set; }
    }
}
