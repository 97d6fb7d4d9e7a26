/*
 * Carries a list of Message objects rather than deriving from MessageException, and builds its
 * text from that list. Every constructor but the list one adds a single Info or exception-based
 * message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENTELIO.Types.Infrastructure.Messages
{
	public class NotChangedException : Exception
	{
		public List<Message> Messages { get; private set; }

		public NotChangedException(List<Message> messages) : this()
		{
			this.Messages = messages;
		}

		/// <summary>
		/// Runs ahead of the other constructors so that Messages exists before they add to it.
		/// </summary>
		private NotChangedException()
		{
			this.Messages = new List<Message>();
		}

		public NotChangedException(Exception ex) : this()
		{
			this.Messages.Add(new Message(ex));
		}

		public NotChangedException(string key) : this()
		{
			this.Messages.Add(new Message(Severity.Info, key));
		}

		public NotChangedException(string key, params object[] data) : this()
		{
			this.Messages.Add(new Message(Severity.Info, key, data));
		}

		/// <summary>
		/// The first Info message wins, then the first of any severity; an empty list yields "No
		/// Messages".
		/// </summary>
		public override string ToString()
		{
			var message = this.Messages.FirstOrDefault(x => x.Severity == Severity.Info) ?? this.Messages.FirstOrDefault();

			return message == null ? "No Messages" : message.ToString();
		}

		public override string Message => ToString();
	}
}
