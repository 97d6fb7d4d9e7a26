/*
 * Holds an exported file's metadata together with its document bytes, fetched from an export
 * service, and hands the bytes out as a stream on request.
 */
using System.IO;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Types.Base
{
    /// <summary>
    /// Basklass för export service
    /// </summary>
    public class ExportFileBase : IdName
    {
        public int CreatedBy { get; set; }
        public System.DateTime CreatedAt { get; set; }
        public bool HasDocument { get; set; }
        public bool IsDocumentLoaded { get; set; }

        /// <summary>
        /// Dokument som hämtas från Export WebService.
        /// </summary>
        byte[] _Document;
        public byte[] Document
        {
            get { return _Document; }
            // Assigning the bytes sets both flags together: null clears them, while any array,
            // even an empty one, sets them to true.
            set
            {
                _Document = value;
                IsDocumentLoaded = (value != null);
                HasDocument = (value != null);
            }
        }

        public MemoryStream DocumentAsStream {
            get {
                // Throws MessageException while no bytes are loaded; each read wraps the same
                // array in a new MemoryStream.
                if (Document == null || !IsDocumentLoaded) {
                    throw new MessageException("Dokumentet ej laddat");
                }
                return new MemoryStream(Document);
            }
        }
    }
}
