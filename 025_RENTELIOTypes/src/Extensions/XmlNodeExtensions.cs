using System.Xml;

namespace RENTELIO.Types.Extensions
{
    /// <summary>
    /// Attribute reading for XmlNode (the users and settings file, the local game files). A
    /// missing or empty attribute reads as null, as XmlWriterExtensions.WriteAttribute writes a
    /// null value empty.
    /// </summary>
    public static class XmlNodeExtensions
    {
        public static string ReadAttributeString(this XmlNode node, string name)
        {
            var attribute = node.Attributes == null ? null : node.Attributes[name];
            return attribute == null ? null : attribute.Value;
        }

        public static int? ReadAttributeInt(this XmlNode node, string name)
        {
            var value = node.ReadAttributeString(name);
            return string.IsNullOrEmpty(value) ? (int?)null : XmlConvert.ToInt32(value);
        }

        /// <summary>
        /// Reads "true"/"false" (and "1"/"0"), as XmlConvert writes them.
        /// </summary>
        public static bool? ReadAttributeBool(this XmlNode node, string name)
        {
            var value = node.ReadAttributeString(name);
            return string.IsNullOrEmpty(value) ? (bool?)null : XmlConvert.ToBoolean(value);
        }
    }
}
