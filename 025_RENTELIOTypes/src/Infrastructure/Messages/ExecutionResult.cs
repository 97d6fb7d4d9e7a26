/*
 * Collects severity-tagged messages from an operation, and optionally a value, so callers can
 * chain additions, test for errors and turn the outcome into text or an exception. The Add methods
 * append to one list and return the same instance for chaining. HasError looks only for Error
 * severity, while ToString joins every message, one per line. The generic subclass adds a value
 * and tuple deconstruction, and the exception type wraps a whole result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;

namespace RENTELIO.Types.Infrastructure.Messages
{
    [DataContract]
    public class ExecutionResult
    {
        [DataMember]
        public ExceptionType ExceptionType { get; set; }

        [DataMember]
        public List<Message> Messages { get; private set; }

        public ExecutionResult()
        {
            Messages = new List<Message>();
        }

        /// <summary>
        /// Appends the other result's messages after the existing ones; its ExceptionType is not
        /// carried over, and a null argument throws when its Messages is read.
        /// </summary>
        public void AddMessages(ExecutionResult result)
        {
            Messages.AddRange(result.Messages);
        }

        public bool HasError
        {
            // Warnings and info messages alone leave this false; a single Error among them makes
            // it true.
            get { return Messages.Any(x => x.Severity == Severity.Error); }
        }

        public bool HasMessages
        {
            get { return Messages.Any(); }
        }

        /// <summary>
        /// Returning this lets calls chain, as in result.AddWarning(a).AddError(b).
        /// </summary>
        public ExecutionResult AddSeverity(Severity sev, string msg, params object[] data)
        {
            Messages.Add(new Message(sev, msg, data));
            return this;
        }

        public ExecutionResult AddInfo(string msg, params object[] data)
        {
            Messages.Add(new Message(Severity.Info, msg, data));
            return this;
        }

        public ExecutionResult AddWarning(string msg, params object[] data)
        {
            Messages.Add(new Message(Severity.Warning, msg, data));
            return this;
        }

        public ExecutionResult AddError(string msg, params object[] data)
        {
            Messages.Add(new Message(Severity.Error, msg, data));
            return this;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach(var message in Messages)
            {
                sb.AppendLine(message.ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Only the two logon cases get dedicated exception types; any other ExceptionType yields a
        /// MessageException built on this result's own message list.
        /// </summary>
        public Exception CreateException()
        {
            switch (this.ExceptionType)
            {
                case ExceptionType.NotLoggedOn:
                    return new NotLoggedOnException();
                case ExceptionType.AlreadyLoggedOn:
                    return new AlreadyLoggedOnException();
                default:
                    return new MessageException(this.Messages);
            }

        }

    }

    [DataContract]
    public class ExecutionResult<T> : ExecutionResult
    {
        [DataMember]
        public T Value { get; set; }

        /// <summary>
        /// Lets callers write var (text, value) = result; the text is the newline-joined message
        /// list from ToString.
        /// </summary>
        public void Deconstruct(out string Messages, out T Value)
        {
            Messages = ToString();
            Value = this.Value;
        }

        public void Deconstruct(out bool HasError, out string Messages, out T Value)
        {
            HasError = this.HasError;
            Messages = ToString();
            Value = this.Value;
        }
    }

    public class ExecutionResultException : Exception
    {
        public ExecutionResult Result { get; private set; }

        /// <summary>
        /// The exception text is captured from the result at construction, so messages added later
        /// show only through Result.
        /// </summary>
        public ExecutionResultException(ExecutionResult result) : base(result.ToString())
        {
            Result = result;
        }
    }
}
