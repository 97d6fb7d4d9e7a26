/*
 * Event whose values are all optional: group id, game id, client type and group id to invalidate,
 * plus a game data byte array.
 */
using System;
using RENTELIO.Base.Enums;

namespace RENTELIO.Events.Statistics
{
    public class CreateLiveStatistics
    {
        public int? GroupId { get; set; }
        public int? GameId { get; set; }
        public ClientEnums.Type? ClientType { get; set; }
        public byte[] GameData { get; set; }
        public int? GroupIdToInvalidate { get; set; }
    }
}
