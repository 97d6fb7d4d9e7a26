using System.Xml;

namespace RENTELIO.Types.Extensions
{
    /// <summary>
    /// Attribute writing for the report and statistics XML. A null value writes an empty attribute,
    /// so every element of a kind has the same attributes (the DataSet that reads the XML takes
    /// its columns from them).
    /// </summary>
    public static class XmlWriterExtensions
    {
        public static void WriteAttribute(this XmlWriter writer, string name, string value)
        {
            writer.WriteAttributeString(name, value ?? string.Empty);
        }

        public static void WriteAttribute(this XmlWriter writer, string name, int? value)
        {
            writer.WriteAttributeString(name, value.HasValue ? XmlConvert.ToString(value.Value) : string.Empty);
        }

        public static void WriteAttribute(this XmlWriter writer, string name, bool? value)
        {
            writer.WriteAttributeString(name, value.HasValue ? XmlConvert.ToString(value.Value) : string.Empty);
        }

        public static void WriteAttribute(this XmlWriter writer, string name, decimal? value)
        {
            writer.WriteAttributeString(name, value.HasValue ? XmlConvert.ToString(value.Value) : string.Empty);
        }

        public static void WriteAttribute(this XmlWriter writer, string name, double? value)
        {
            writer.WriteAttributeString(name, value.HasValue ? XmlConvert.ToString(value.Value) : string.Empty);
        }
    }
}
