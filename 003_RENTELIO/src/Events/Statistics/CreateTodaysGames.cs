/*
 * Event with a required group id plus an optional game id and client type, game data bytes, a
 * GameClockMessage and a group id to invalidate.
 */
using System;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Types;

namespace RENTELIO.Events.Statistics
{
    public class CreateTodaysGames
    {
        public int GroupId { get; set; }
        public int? GameId { get; set; }
        public ClientEnums.Type? ClientType { get; set; }
        public byte[] GameData { get; set; }
        public GameClockMessage GameClock { get; set; }
        public int? GroupIdToInvalidate { get; set; }
    }
}
