using System;
using System.Linq;

namespace Impleo.Base.Messages;

/// <summary>
/// An error whose text is a message label with its parameters.
/// </summary>
public class MessageException : Exception
{
    public MessageException(string label, params object[] data)
        : this(new Message(Severity.Error, label, data.Select(d => d?.ToString())))
    {
    }

    private MessageException(Message message)
        : base(message.ToString())
    {
        ErrorMessage = message;
    }

    public Message ErrorMessage { get; }
}
