/*
 * Display-ready face-off record: a preformatted game-time string, the winner and loser as
 * PlayerLookup entries, the zone, the period, and whether the winner is the home team.
 */
using System.Runtime.Serialization;

using RENTELIO.Selderex.Server.Types.WebClientService.Game;

namespace RENTELIO.Selderex.Server.Types.WebClientService.FaceOffLight
{
    [DataContract]
    public class FoLightDisplayEvent
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public System.DateTime CreatedAt { get; set; }

        [DataMember]
        public string GameTimeDisplay { get; set; }

        [DataMember]
        public PlayerLookup WinnerPlayer { get; set; }

        [DataMember]
        public PlayerLookup LostPlayer { get; set; }

        /// <summary>
        /// A non-nullable int, unlike the nullable Zone on EventFaceOff.
        /// </summary>
        [DataMember]
        public int ZoneId { get; set; }

        [DataMember]
        public int Period { get; set; }
        
        [DataMember]
        public bool IsWinnerHome { get; set; }
    }
}
