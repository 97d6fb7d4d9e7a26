/*
 * Display-ready shots-light event: a preformatted game-time string and event text, the acting and
 * opponent players as PlayerLookup entries, the period, a home flag, the action type and the
 * nullable causing-situation ids.
 */
using System.Runtime.Serialization;
using RENTELIO.Selderex.Server.Types.WebClientService.Game;

namespace RENTELIO.Selderex.Server.Types.WebClientService.ShotsLight
{
    [DataContract]
    public class ShotsLightDisplayEvent
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public System.DateTime CreatedAt { get; set; }

        [DataMember]
        public string GameTimeDisplay { get; set; }

        [DataMember]
        public string EventDisplay { get; set; }

        [DataMember]
        public PlayerLookup Player { get; set; }

        [DataMember]
        public int Period { get; set; }
        
        [DataMember]
        public bool TeamIsHome { get; set; }

        [DataMember]
        public int ActionTypeId { get; set; }

        [DataMember]
        public int? CausingSituationId { get; set; }

        [DataMember]
        public int? CausingSituationTypeId { get; set; }        

        /// <summary>
        /// Unlike the nullable OpponentPlayerJersey on ActionBase, an absent opponent here can only
        /// appear as a null reference.
        /// </summary>
        [DataMember]
        public PlayerLookup OpponentPlayer { get; set; }
    }
}
