/*
 * Exposes the chat message list, clears it, and sends one text with Say.
 */
using System.Collections.Generic;
using RENTELIO.Selderex.Client.Common.CommonTypes.Chat;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface IChatService
    {
        void ClearMessages();
        IList<ChatMessage> Messages { get; }
        void Say(string message);
    }
}
