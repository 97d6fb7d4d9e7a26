/*
 * Event with a refresh-all flag, an optional game id to resend, and a nested GameInfoData holding
 * a group id, game id and game date.
 */
using System;

namespace RENTELIO.Events.Statistics
{
    public class Distribution
    {
        public bool RefreshAll { get; set; }
        public GameInfoData GameInfo { get; set; }
        public int? GameIdToResend { get; set; }
        public class GameInfoData
        {
            public int GroupId { get; set; }
            public int GameId { get; set; }
            public DateTime GameDate { get; set; }
        }
    }
}
