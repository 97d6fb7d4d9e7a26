/*
 * Defines a message as a label, a list of string parameters and a severity, serializable through
 * data-contract attributes, and converts messages and severities to their Impleo.Base equivalents.
 * Constructors chain so every instance starts with an empty parameter list and Info severity
 * before label, parameters and severity are layered on. An exception becomes an Error message
 * under a fixed label, with the exception text as its one parameter.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace RENTELIO.Types.Infrastructure.Messages
{
    public static class SeverityExtensions
    {
        public static Impleo.Base.Messages.Severity ToImpleo(this Severity s)
        {
            switch(s)
            {
                case Severity.Info:
                    return Impleo.Base.Messages.Severity.Information;
                case Severity.Warning:
                    return Impleo.Base.Messages.Severity.Warning;
                case Severity.Error:
                    return Impleo.Base.Messages.Severity.Error;
            }
            // Values outside the three named cases are cast across by their numeric value
            // unchanged.
            return (Impleo.Base.Messages.Severity)s;
        }

        public static Severity FromImpleo(this Impleo.Base.Messages.Severity s)
        {
            switch(s)
            {
                case Impleo.Base.Messages.Severity.Information:
                    return Severity.Info;
                case Impleo.Base.Messages.Severity.Warning:
                    return Severity.Warning;
                case Impleo.Base.Messages.Severity.Error:
                    return Severity.Error;
            }

            return (Severity)s;
        }
    }

    [DataContract]
    public class Message
    {
        const string FatalError = "@SYS1";

        [DataMember]
        public List<string> Parameters { get; private set; }

        [DataMember]
        public string Label { get; private set; }

        [DataMember]
        public Severity Severity { get; private set; }

        private Message(Severity severity = Severity.Info)
        {
            Parameters = new List<string>();
            Severity = severity;
        }

        public Message(string label) : this()
        {
            Label = label;
        }

        private Message() : this(Severity.Info)
        { }

        /// <summary>
        /// Each argument is stored as its ToString text and nulls stay null.
        /// </summary>
        public Message(string label, params object[] data) : this(label)
        {
            // A null params array, as from passing a lone null, becomes one null parameter rather
            // than none.
            foreach (var t in data ?? new object[] { null })
            {
                Parameters.Add(t == null ? null : t.ToString());
            }
        }

        public Message(Severity severity, string label, params object[] data) : this(label, data)
        {
            // Severity is set last, overriding the Info default laid down by the chained
            // constructors.
            this.Severity = severity;
        }

        /// <summary>
        /// Severity is Error and the exception's message text becomes parameter 0.
        /// </summary>
        public Message(Exception ex) : this(Severity.Error, FatalError, ex.Message)
        {
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // For Error severity, label "@ABC" and parameters "x" and "7" this yields "Error:
            // @ABC,0=x,1=7"; a null parameter prints as nothing after its equals sign.
            sb.AppendFormat("{0}: {1}", Severity.ToString(), Label);
            for (int i = 0; i < Parameters.Count; i++)
            {
                sb.AppendFormat(",{0}={1}", i, Parameters[i]);
            }
            return sb.ToString();
        }

        public string Text { get { return ToString(); } }

        public Impleo.Base.Messages.Message ToImpleoMessage()
        {
            // Severity is mapped through ToImpleo; label and parameters are handed over as they
            // are.
            return new Impleo.Base.Messages.Message(Severity.ToImpleo(), Label, Parameters);
        }
    }
}
