/*
 * Flat, string-formatted row for listing events, filled by EventExtensions.Translate from a
 * statistics display event.
 */
using System;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Client.FaceOff.Types
{
    public class EventDisplay
    {
        public int Id { get; set; }
        public int Sort { get; internal set; }
        public string CreatedAt { get; set; }
        public bool IsSteppedThrough { get; set; }

        public bool HasPlayers
        {
            // False only for a face-off missing its winner or loser jersey; every other event type
            // counts as having players, so an icing with both null still yields true.
            get => !(Type == GameEnums.EventTypeFO.FaceOff && (WonBy == null || LostBy == null));
        }
        public string Event => Type.ToEnumDescription();
        public int Period { get; set; }
        public string GameTime { get; set; }
        public Team Team { get; set; }
        public string WonBy { get; set; }
        public string LostBy { get; set; }
        public string Zone { get; set; }
        public GameEnums.EventTypeFO Type { get; set; }
        public string ErrorInfo { get; set; }
    }
}
