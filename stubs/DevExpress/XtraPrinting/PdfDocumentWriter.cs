// Stand-in for DevExpress XtraReports (not served): writes the pages of a document as a minimal PDF 1.4
// file: one A4 page object per page, its lines set in Helvetica, an xref table with the byte offsets of
// every object and a trailer.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace DevExpress.XtraPrinting
{
    internal static class PdfDocumentWriter
    {
        private const int PageWidth = 595;
        private const int PageHeight = 842;
        private const int Margin = 40;
        private const int FontSize = 10;
        internal const int Leading = 12;

        /// <summary>
        /// Lines that fit between the top and bottom margins of a page.
        /// </summary>
        internal const int LinesPerPage = (PageHeight - 2 * Margin) / Leading;

        /// <summary>
        /// Longest line, in characters, that fits between the side margins.
        /// </summary>
        internal const int MaxLineLength = 100;

        public static void Write(Stream stream, IList<Page> pages, PdfExportOptions options)
        {
            bool compressed = options != null && options.Compressed;
            PdfBuilder pdf = new PdfBuilder();
            // Objects 1 to 3 are the catalog, the page tree and the font; each page then takes two
            // numbers, its page object and its content stream.
            StringBuilder kids = new StringBuilder();
            for (int i = 0; i < pages.Count; i++)
            {
                kids.Append(4 + 2 * i).Append(" 0 R ");
            }

            pdf.AddObject("<< /Type /Catalog /Pages 2 0 R >>");
            pdf.AddObject($"<< /Type /Pages /Kids [{kids.ToString().TrimEnd()}] /Count {pages.Count} >>");
            pdf.AddObject("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>");
            for (int i = 0; i < pages.Count; i++)
            {
                pdf.AddObject($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {PageWidth} {PageHeight}] " +
                    $"/Resources << /Font << /F1 3 0 R >> >> /Contents {5 + 2 * i} 0 R >>");
                pdf.AddStream(ContentOf(pages[i]), compressed);
            }
            pdf.WriteTo(stream);
        }

        private static byte[] ContentOf(Page page)
        {
            MemoryStream content = new MemoryStream();
            Append(content, $"BT /F1 {FontSize} Tf {Leading} TL {Margin} {PageHeight - Margin - FontSize} Td\n");
            foreach (string line in page.Lines)
            {
                Append(content, "(");
                byte[] text = Encode(line);
                content.Write(text, 0, text.Length);
                Append(content, ") Tj T*\n");
            }
            Append(content, "ET\n");
            return content.ToArray();
        }

        /// <summary>
        /// Encodes a line for a PDF string in WinAnsi: Latin-1 characters map to their own byte, other
        /// characters become '?', control characters a space, and the string delimiters are escaped.
        /// </summary>
        private static byte[] Encode(string line)
        {
            List<byte> bytes = new List<byte>(line.Length);
            foreach (char c in line)
            {
                if (c == '(' || c == ')' || c == '\\')
                {
                    bytes.Add((byte)'\\');
                    bytes.Add((byte)c);
                }
                else if (c < 0x20 || (c >= 0x7F && c < 0xA0))
                {
                    bytes.Add((byte)' ');
                }
                else if (c <= 0xFF)
                {
                    bytes.Add((byte)c);
                }
                else
                {
                    bytes.Add((byte)'?');
                }
            }
            return bytes.ToArray();
        }

        private static void Append(Stream stream, string ascii)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(ascii);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Collects numbered objects and writes them with the offsets the xref table needs.
        /// </summary>
        private class PdfBuilder
        {
            private readonly List<byte[]> _Objects = new List<byte[]>();

            public void AddObject(string body)
            {
                _Objects.Add(Encoding.ASCII.GetBytes(body));
            }

            public void AddStream(byte[] data, bool compressed)
            {
                if (compressed)
                {
                    MemoryStream deflated = new MemoryStream();
                    using (ZLibStream zlib = new ZLibStream(deflated, CompressionLevel.Optimal, true))
                    {
                        zlib.Write(data, 0, data.Length);
                    }
                    data = deflated.ToArray();
                }
                MemoryStream body = new MemoryStream();
                Append(body, $"<< /Length {data.Length}{(compressed ? " /Filter /FlateDecode" : string.Empty)} >>\nstream\n");
                body.Write(data, 0, data.Length);
                Append(body, "\nendstream");
                _Objects.Add(body.ToArray());
            }

            public void WriteTo(Stream stream)
            {
                MemoryStream file = new MemoryStream();
                // The comment of high bytes after the header marks the file as binary for transfer tools.
                Append(file, "%PDF-1.4\n");
                file.Write(new byte[] { (byte)'%', 0xE2, 0xE3, 0xCF, 0xD3, (byte)'\n' }, 0, 6);
                List<long> offsets = new List<long>();
                for (int i = 0; i < _Objects.Count; i++)
                {
                    offsets.Add(file.Position);
                    Append(file, $"{i + 1} 0 obj\n");
                    file.Write(_Objects[i], 0, _Objects[i].Length);
                    Append(file, "\nendobj\n");
                }
                long xref = file.Position;
                StringBuilder table = new StringBuilder();
                table.Append("xref\n0 ").Append(_Objects.Count + 1).Append('\n');
                // Every entry is exactly 20 bytes: offset, generation, kind and a two-byte end of line.
                table.Append("0000000000 65535 f \n");
                foreach (long offset in offsets)
                {
                    table.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
                }
                table.Append("trailer\n<< /Size ").Append(_Objects.Count + 1).Append(" /Root 1 0 R >>\n");
                table.Append("startxref\n").Append(xref.ToString(CultureInfo.InvariantCulture)).Append("\n%%EOF\n");
                Append(file, table.ToString());
                file.Position = 0;
                file.CopyTo(stream);
            }
        }
    }
}
