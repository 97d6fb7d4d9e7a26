/*
 * Chat message sent as a data contract and also marked Serializable; the sender appears twice, as
 * the display text in From and as the user id in CreatedBy.
 */
using System;
using System.Runtime.Serialization;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Server.Types.InfoService
{
    [Serializable]
    [DataContract]
    public class ChatMessage
    {
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Value of Base.ChatMessageType.
        /// </summary>
        [DataMember]
        public int ChatMessageTypeId { get; set; }

        /// <summary>
        /// Sent as the enum itself, unlike ChatMessageTypeId, so both ends need matching
        /// ClientEnums.Type members.
        /// </summary>
        [DataMember]
        public ClientEnums.Type ClientType { get; set; }

        [DataMember]
        public DateTime Received { get; set; }

        [DataMember]
        public string From { get; set; }

        [DataMember]
        public string Message { get; set; }

        /// <summary>
        /// Id of the user who wrote the message.
        /// </summary>
        [DataMember]
        public int CreatedBy { get; set; }
    }
}
