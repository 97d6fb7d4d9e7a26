using System;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using static RENTELIO.Types.Enums.Base;

namespace RENTELIO.Selderex.Client.Common.CommonTypes.Chat
{
    /// <summary>
    /// Chat entry shown in the client; only IsNew and IsImportant notify the view when changed.
    /// </summary>
    public class ChatMessage : NotificationObject
    {
        private bool _IsNew;
        private bool _IsImportant;

        public int Id { get; set; }
        public int ChatMessageTypeId { get; set; }
        /// <summary>
        /// Derived on every read from ChatMessageTypeId, so it raises no change notification of its
        /// own; a message counts as system only when its type id equals the System chat type.

        /// </summary>
        public bool IsSystem => ChatMessageTypeId == ChatMessageType.System.ToId();
        public bool IsNew
        {
            get => _IsNew;
            // No equality check here: assigning the same value still raises PropertyChanged, so
            // bindings refresh on every set.
            set
            {
                _IsNew = value;
                RaisePropertyChanged(() => IsNew);
            }
        }
        public bool IsImportant
        {
            get => _IsImportant;
            set
            {
                _IsImportant = value;
                RaisePropertyChanged(() => IsImportant);
            }
        }
        public ClientEnums.Type ClientType { get; set; }
        public DateTime Received { get; set; }
        /// <summary>
        /// Both display strings are computed from Received on read and are not re-notified if
        /// Received changes after binding.
        /// </summary>
        public string ReceivedDisplay => Received.ToRENTELIOTimeFormat();
        public string ReceivedFullDisplay => Received.ToRENTELIODateTimeFormat();
        public string From { get; set; }
        public string Message { get; set; }
        public int CreatedBy { get; set; }
    }
}
