using System.Xml;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration
{
    /// <summary>
    /// Reads values out of a configuration section's XML.
    /// </summary>
    public static class ConfigNodeExtensions
    {
        /// <summary>
        /// Text of the child element with the given name, trimmed. A missing element gives null, or
        /// a MessageException when it is mandatory.
        /// </summary>
        public static string GetStringNode(this XmlNode node, string name, bool mandatory = false)
        {
            var child = node[name];
            if (child == null)
            {
                if (mandatory)
                    throw new MessageException("Missing node '{0}' in configuration section '{1}'.", name, node.Name);
                return null;
            }
            return child.InnerText.Trim();
        }

        /// <summary>
        /// Value of the attribute with the given name, or null when the node has no such attribute.
        /// </summary>
        public static string GetStringAttr(this XmlNode node, string name)
        {
            var attr = node.Attributes == null ? null : node.Attributes[name];
            return attr == null ? null : attr.Value;
        }
    }
}
