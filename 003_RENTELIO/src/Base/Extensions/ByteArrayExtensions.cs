/*
 * Parses a byte array as an XML document through an XmlReader over a MemoryStream.
 */
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace RENTELIO.Base.Extensions
{
    public static class ByteArrayExtensions
    {
        public static XDocument ToXDoc(this byte[] data)
        {
            return XDocument.Load(XmlReader.Create(new MemoryStream(data)));
        }
    }
}
