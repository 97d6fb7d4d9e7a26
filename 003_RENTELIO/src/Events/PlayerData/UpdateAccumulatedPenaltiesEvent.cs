/*
 * Event carrying a game id, an update-suspension flag and a CreatedAt timestamp.
 */
using System;

namespace RENTELIO.Events.PlayerData
{
    public class UpdateAccumulatedPenaltiesEvent
    {
        public int GameId { get; set; }
        public bool UpdateSuspension { get; set; }
        public DateTime CreatedAt { get; set; }
    }
}
