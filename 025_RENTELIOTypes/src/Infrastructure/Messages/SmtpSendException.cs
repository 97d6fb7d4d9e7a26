/*
 * Gives SMTP send failures their own exception type while reusing every MessageException
 * constructor, so message lists, exceptions and labels are wrapped the same way.
 */
using System.Collections.Generic;
using System;

namespace RENTELIO.Types.Infrastructure.Messages
{
    public class SmtpSendException : MessageException
    {
        public SmtpSendException(List<Message> messages) : base(messages) { }
        public SmtpSendException(Exception ex) : base(ex) { }
        public SmtpSendException(string key) : base(key) { }
        public SmtpSendException(string key, params object[] data) : base(key, data) { }
    }
}
