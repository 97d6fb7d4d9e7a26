using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.AdminTool.Types.OutputFormat
{
    /// <summary>
    /// A report format a group can be output in. GroupEnum is the tab it is listed under, Enum the
    /// report the PDF service builds, XMLDocumentTypeId the server XML it is built from.
    /// </summary>
    public class OutputFormat
    {
        public int FormatId { get; set; }
        public string Name { get; set; }
        public OutputEnums.OutputFormatGroupEnums.AdminTool GroupEnum { get; set; }
        public OutputEnums.OutputFormatEnums.AdminToolOutputFormatEnum Enum { get; set; }
        public int XMLDocumentTypeId { get; set; }
    }
}
