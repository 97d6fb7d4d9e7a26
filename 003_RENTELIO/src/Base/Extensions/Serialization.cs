/*
 * Converts objects to and from XML with XmlSerializer, using a MemoryStream, a byte array or an
 * XDocument. The stream and document pairs are separate paths: ToSerializedXml hands the caller a
 * stream it owns, DeSerializeXml reads bytes, and SerializeToDoc and DeserializeFromDoc go through
 * an in-memory XDocument.
 */
using System.IO;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace RENTELIO.Base.Extensions
{
    public static class Serialization
    {
        public static MemoryStream ToSerializedXml<T>(this T toSerialize)
        {
            var memoryStream = new MemoryStream();
            // The serializer is built from the runtime type, so a derived object is written with
            // its own members. A null argument throws here.
            var xmlSerializer = new XmlSerializer(toSerialize.GetType());
            var writer = new StreamWriter(memoryStream, Encoding.UTF8);

            xmlSerializer.Serialize(writer, toSerialize);
            return memoryStream;
        }

        public static T DeSerializeXml<T>(this byte[] data)
        {
            try
            {
                var memstream = new MemoryStream(data);
                var reader = new StreamReader(memstream, Encoding.UTF8);
                var serializer = new XmlSerializer(typeof(T));
                // Any failure, such as malformed XML or a root element that does not match T,
                // returns default(T). For reference types that is null.
                return (T)serializer.Deserialize(reader);
            }
            catch
            {
                return default(T);
            }
        }

        public static T DeserializeFromDoc<T>(this XDocument doc)
        {
            var serializer = new XmlSerializer(typeof(T));
            // Deserialization starts at the root element. A document without a root throws a
            // NullReferenceException here.
            using (var reader = doc.Root.CreateReader())
                return (T)serializer.Deserialize(reader);
        }

        public static XDocument SerializeToDoc<T>(this T value)
        {
            var serializer = new XmlSerializer(typeof(T));
            var doc = new XDocument();
            // Disposing the writer at the end of the using block closes it and commits the written
            // nodes into the document before it is returned.
            using (var writer = doc.CreateWriter())
                serializer.Serialize(writer, value);

            return doc;
        }
    }

}
