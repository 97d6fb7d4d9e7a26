/*
 * Two Prism events, each its own payload type: an updated preliminary team roster, with team id
 * and change time, and a received chat message for a game id.
 */
using System;
using Prism.Events;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes.Chat;

namespace RENTELIO.Selderex.Client.Common.Events
{
    public class PreliminaryTeamRosterUpdated : PubSubEvent<PreliminaryTeamRosterUpdated>
    {
        public int TeamId { get; set; }
        public DateTime Changed { get; set; }
    }

    public class ChatMessageReceivedEvent : PubSubEvent<ChatMessageReceivedEvent>
    {
        public int GameId { get; set; }
    }
}
