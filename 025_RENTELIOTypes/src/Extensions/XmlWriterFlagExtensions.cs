using System.Xml;

namespace RENTELIO.Types.Extensions
{
    public static class XmlWriterFlagExtensions
    {
        /// <summary>
        /// Writes the attribute as "true" only when the flag is set; a false flag writes nothing,
        /// so it reads back as null (taken as false by the reader).
        /// </summary>
        public static void WriteAttributeTrueOrNull(this XmlWriter writer, string name, bool value)
        {
            if (value)
                writer.WriteAttributeString(name, XmlConvert.ToString(true));
        }
    }
}
