/*
 * Provides an XmlWriter that writes indented UTF-8 XML into its own memory buffer, whose bytes can
 * later be copied out or written to another stream. Every XmlWriter member is forwarded unchanged
 * to an inner writer created over that buffer, so this class controls only the settings and access
 * to the output. Because the inner writer buffers, Flush or Close must come before ToArray or
 * WriteTo, or the last content is missing.
 */
using System.Text;
using System.Xml;

namespace RENTELIO.Types.Infrastructure.Xml
{
    public class MemoryStreamXmlWriter : XmlWriter
    {
        readonly System.IO.MemoryStream _MS;
        readonly XmlWriter _Writer;

        public MemoryStreamXmlWriter()
            : base()
        {
            _MS = new System.IO.MemoryStream();

            // Document conformance requires exactly one root element, and the XML declaration is
            // written at the start.
            XmlWriterSettings wSet = new XmlWriterSettings();
            wSet.OmitXmlDeclaration = false;
            wSet.ConformanceLevel = ConformanceLevel.Document;
            // Leaving the memory stream open lets ToArray and WriteTo still read it after Close.
            wSet.CloseOutput = false;
            wSet.Indent = true;
            wSet.Encoding = Encoding.UTF8;

            _Writer = XmlWriter.Create(_MS, wSet);
        }

        /// <summary>
        /// Returns a copy of everything flushed so far, from the start of the buffer.
        /// </summary>
        public byte[] ToArray()
        {
            return _MS.ToArray();
        }

        /// <summary>
        /// Copies the whole buffer into the target stream regardless of the buffer's current
        /// position.
        /// </summary>
        public void WriteTo(System.IO.Stream stream)
        {
            _MS.WriteTo(stream);
        }

        /// <summary>
        /// Closes only the inner writer, which completes any open elements and flushes; the memory
        /// stream stays open.
        /// </summary>
        public override void Close()
        {
            _Writer.Close();
        }

        public override void Flush()
        {
            _Writer.Flush();
        }

        public override string LookupPrefix(string ns)
        {
            return _Writer.LookupPrefix(ns);
        }

        public override void WriteBase64(byte[] buffer, int index, int count)
        {
            _Writer.WriteBase64(buffer, index, count);
        }

        public override void WriteCData(string text)
        {
            _Writer.WriteCData(text);
        }

        public override void WriteCharEntity(char ch)
        {
            _Writer.WriteCharEntity(ch);
        }

        public override void WriteChars(char[] buffer, int index, int count)
        {
            _Writer.WriteChars(buffer, index, count);
        }

        public override void WriteComment(string text)
        {
            _Writer.WriteComment(text);
        }

        public override void WriteDocType(string name, string pubid, string sysid, string subset)
        {
            _Writer.WriteDocType(name, pubid, sysid, subset);
        }

        public override void WriteEndAttribute()
        {
            _Writer.WriteEndAttribute();
        }

        public override void WriteEndDocument()
        {
            _Writer.WriteEndDocument();
        }

        public override void WriteEndElement()
        {
            _Writer.WriteEndElement();
        }

        public override void WriteEntityRef(string name)
        {
            _Writer.WriteEntityRef(name);
        }

        public override void WriteFullEndElement()
        {
            _Writer.WriteFullEndElement();
        }

        public override void WriteProcessingInstruction(string name, string text)
        {
            _Writer.WriteProcessingInstruction(name, text);
        }

        public override void WriteRaw(string data)
        {
            _Writer.WriteRaw(data);
        }

        public override void WriteRaw(char[] buffer, int index, int count)
        {
            _Writer.WriteRaw(buffer, index, count);
        }

        public override void WriteStartAttribute(string prefix, string localName, string ns)
        {
            _Writer.WriteStartAttribute(prefix, localName, ns);
        }

        public override void WriteStartDocument(bool standalone)
        {
            _Writer.WriteStartDocument(standalone);
        }

        public override void WriteStartDocument()
        {
            _Writer.WriteStartDocument();
        }

        public override void WriteStartElement(string prefix, string localName, string ns)
        {
            _Writer.WriteStartElement(prefix, localName, ns);
        }

        public override WriteState WriteState
        {
            get { return _Writer.WriteState; }
        }

        public override void WriteString(string text)
        {
            _Writer.WriteString(text);
        }

        public override void WriteSurrogateCharEntity(char lowChar, char highChar)
        {
            _Writer.WriteSurrogateCharEntity(lowChar, highChar);
        }

        public override void WriteWhitespace(string ws)
        {
            _Writer.WriteWhitespace(ws);
        }
    }
}
