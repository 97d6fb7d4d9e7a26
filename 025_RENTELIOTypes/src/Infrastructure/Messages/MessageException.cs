/*
 * Wraps one or more messages in an exception whose Message text is taken from them. The list
 * constructor keeps the caller's list as given; the others start from an empty list and add a
 * single Error message built from an exception or from a label with parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENTELIO.Types.Infrastructure.Messages
{
    public class MessageException : Exception
    {
        public List<Message> Messages { get; private set; }

        public MessageException(List<Message> messages)
        {
            this.Messages = messages;
        }

        private MessageException()
        {
            this.Messages = new List<Message>();
        }

        public MessageException(Exception ex)
            : this()
        {
            Messages.Add(new Message(ex));
        }

        public MessageException(string key)
            : this()
        {
            Messages.Add(new Message(Severity.Error, key));
        }

        public MessageException(string key, params object[] data)
            : this()
        {
            Messages.Add(new Message(Severity.Error, key, data));
        }

        /// <summary>
        /// Prefers the first Error message, falls back to the first of any severity, and returns
        /// "No Messages" when the list is empty.
        /// </summary>
        public override string ToString()
        {
            var message = Messages.FirstOrDefault(x => x.Severity == Severity.Error);
            if (message == null)
            {
                message = Messages.FirstOrDefault();
            }
            return message == null ? "No Messages" : message.ToString();
        }

        public override string Message { get { return ToString(); } }
    }
}
