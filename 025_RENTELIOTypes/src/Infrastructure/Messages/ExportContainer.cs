/*
 * Carries exported file bytes with a file name and format, and converts to the Impleo.Base
 * container; Translate copies the data and name but not Format.
 */
using System.Runtime.Serialization;

namespace RENTELIO.Types.Infrastructure.Messages
{
    [DataContract]
    public class ExportContainer
    {
        [DataMember]
        public byte[] Data { get; set; }
        [DataMember]
        public string Filename { get; set; }
        [DataMember]
        public ExportFormat Format { get; set; }

        public Impleo.Base.ExportContainer Translate()
        {
            return new Impleo.Base.ExportContainer { Data = Data, Filename = Filename };
        }
    }
}
