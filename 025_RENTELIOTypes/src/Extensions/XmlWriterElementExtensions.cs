using System.Xml;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Types.Extensions
{
    /// <summary>
    /// Element writing for the statistics XML. Like the attributes in XmlWriterExtensions, a null
    /// value still writes its element, empty, so every document has the same elements.
    /// </summary>
    public static class XmlWriterElementExtensions
    {
        public static void WriteElementString(this XmlWriter writer, string name, int? value)
        {
            writer.WriteElementString(name, value.HasValue ? XmlConvert.ToString(value.Value) : string.Empty);
        }

        /// <summary>
        /// Writes a message as its label and severity, with one Parameter element per parameter,
        /// e.g. &lt;GameStatusOnlineMessage Label="@GTR5" Severity="Info" /&gt;, so the reader can
        /// translate the label itself.
        /// </summary>
        public static void WriteMessageElement(this XmlWriter writer, string name, Message message)
        {
            writer.WriteStartElement(name);
            if (message != null)
            {
                writer.WriteAttributeString("Label", message.Label ?? string.Empty);
                writer.WriteAttributeString("Severity", message.Severity.ToString());
                foreach (string parameter in message.Parameters)
                {
                    writer.WriteElementString("Parameter", parameter);
                }
            }
            writer.WriteEndElement();
        }
    }
}
