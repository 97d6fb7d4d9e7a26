using RENTELIO.Base.Enums;
using ServerOutputFormat = RENTELIO.Selderex.Server.Types.ClientService.AdminTool.OutputFormat;

namespace RENTELIO.Selderex.Client.AdminTool.Types.DataExport
{
    /// <summary>
    /// Translates the server's data contracts for the statistics export.
    /// </summary>
    public static class DataContractExtensions
    {
        /// <summary>
        /// The format id is the report's AdminToolOutputFormatEnum value and the group id its
        /// OutputFormatGroupEnums.AdminTool value.
        /// </summary>
        public static OutputFormat.OutputFormat TranslateDataContract(this ServerOutputFormat f)
        {
            return new OutputFormat.OutputFormat
            {
                FormatId = f.Id,
                Name = f.Name,
                Enum = (OutputEnums.OutputFormatEnums.AdminToolOutputFormatEnum)f.Id,
                GroupEnum = (OutputEnums.OutputFormatGroupEnums.AdminTool)f.OutputFormatGroupId,
                XMLDocumentTypeId = f.XMLDocumentTypeId
            };
        }
    }
}
