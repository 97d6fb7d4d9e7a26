using System.Runtime.Serialization;

namespace RENTELIO.Selderex.Server.Types.ClientService.AdminTool
{
    /// <summary>
    /// Report format offered for a group by GetOutputFormats.
    /// </summary>
    [DataContract]
    public class OutputFormat
    {
        /// <summary>
        /// Value of OutputFormatEnums.AdminToolOutputFormatEnum; PublishPDF takes it as formatId.
        /// </summary>
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// Value of OutputFormatGroupEnums.AdminTool, the tab the format is listed under.
        /// </summary>
        [DataMember]
        public int OutputFormatGroupId { get; set; }
        /// <summary>
        /// Value of StatEntityEnums.XmlDocumentType, the XML the report is made from; GetStatEntityXML
        /// takes it as xmlDocId.
        /// </summary>
        [DataMember]
        public int XMLDocumentTypeId { get; set; }
    }
}
