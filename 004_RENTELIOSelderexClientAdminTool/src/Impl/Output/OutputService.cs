/*
 * Builds report exports for a competition group: XML data is fetched from the server and handed to
 * the PDF report service, while the statistics analysis comes straight from the server as an Excel
 * file. Whole-group XML is kept in a nested cache keyed by group id and XML document type id, so
 * repeated outputs for the same pair reuse the first bytes fetched until ClearCache empties it.
 * Outputs narrowed by search criteria bypass that cache. For a list of formats, only the first
 * format's document type decides which XML is fetched and rendered.
 */
using System.Collections.Generic;
using System.Linq;
using static RENTELIO.Base.Enums.OutputEnums;
using static RENTELIO.Base.Enums.StatEntityEnums;
using RENTELIO.Selderex.Client.AdminTool.Contracts;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Output;
using RENTELIO.Selderex.Client.AdminTool.Reports.Contracts;
using RENTELIO.Selderex.Client.AdminTool.Types.OutputFormat;
using RENTELIO.Selderex.Server.Types.ClientService.Common;
using RENTELIO.Selderex.Types.Base;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.AdminTool.Impl.Output
{
    internal class OutputService : AdminToolImplementationBase, IOutputService
    {
        #region Fields

        private IPDFReportService _pdfReportService;
        /// <summary>
        /// Outer key is the group id, inner key the XML document type id, value the raw XML bytes
        /// from the server; entries are added but not replaced, and only ClearCache removes them.
        /// </summary>
        private readonly Dictionary<int, Dictionary<int, byte[]>> _DocCache;

        #endregion

        #region Constructor

        public OutputService(IPDFReportService pdf)
        {
            _pdfReportService = pdf;
            _DocCache = new Dictionary<int, Dictionary<int, byte[]>>();
        }

        #endregion

        #region AdminToolImplementationBase implementation

        protected override void performInit()
        {
        }

        #endregion

        /// <summary>
        /// Renders a single format from cached or freshly fetched XML; the filename is the format
        /// name plus ".pdf", so a format named "Summary" yields "Summary.pdf".
        /// </summary>
        public ExportContainer GetOutput(int groupid, OutputFormat format)
        {
            string FILENAME = "{0}.pdf";

            OutputFormatEnums.AdminToolOutputFormatEnum[] ef2 = new OutputFormatEnums.AdminToolOutputFormatEnum[] { format.Enum };

            byte[] data = GetEntityXml(groupid, format);

            if (data == null)
                throw new MessageException("No data available");

            ExportContainer ec = _pdfReportService.CreateReport(groupid, ef2.ToList(), data, (XmlDocumentType) format.XMLDocumentTypeId);
            ec.Filename = string.Format(FILENAME, format.Name);

            return ec;
       }

        /// <summary>
        /// All formats are rendered from one XML document chosen by the first format's document
        /// type id, so no other document type is fetched for the later formats; an empty list
        /// throws before any server call.
        /// </summary>
        public ExportContainer GetOutputByGroup(int groupid, List<OutputFormat> formats)
        {
            OutputFormat ref_format = formats.FirstOrDefault();
            if (ref_format == null)
                throw new MessageException("No reports available");

            OutputFormatEnums.AdminToolOutputFormatEnum[] ef = formats.Select(x => x.Enum).ToList().ToArray();


            byte[] data = GetEntityXml(groupid, ref_format);

            if (data == null)
                throw new MessageException("No data available");

            return _pdfReportService.CreateReport(groupid, ef.ToList(), data, (XmlDocumentType) ref_format.XMLDocumentTypeId);
        }

        /// <summary>
        /// Not cached: each call asks the server again; a group named "A" gives the filename
        /// "Statistics analyze A.xlsx".
        /// </summary>
        public ExportContainer GetAnalysisReport(int groupId, string groupName)
        {
            ExportContainer output = new ExportContainer();
            output.Data = ServerFunctions.GetAnalysisReport(groupId);
            output.Filename = "Statistics analyze " + groupName + ".xlsx";
            output.Format = ExportFormat.Excel;

            return output;
        }

        /// <summary>
        /// Like GetOutputByGroup, but the data is limited by the search criteria and is not cached;
        /// GroupId must be set because its value is what the PDF service receives as the group.
        /// </summary>
        public ExportContainer GetPartialOutputByGroup(GameSearchCriteria sc, List<OutputFormat> formats)
        {
            OutputFormat ref_format = formats.FirstOrDefault();
            if (ref_format == null)
                throw new MessageException("No reports available");

            if (sc.GroupId.HasValue == false)
                throw new MessageException("GroupId cannot be null");

            OutputFormatEnums.AdminToolOutputFormatEnum[] ef = formats.Select(x => x.Enum).ToList().ToArray();

            byte[] data = GetEntityXml(sc, ref_format);

            if (data == null)
                throw new MessageException("No data available");

            return _pdfReportService.CreateReport(sc.GroupId.Value, ef.ToList(), data, (XmlDocumentType) ref_format.XMLDocumentTypeId);
        }

        public void ClearCache() => _DocCache.Clear();

        public void PublishPDF(int groupId, byte[] data, OutputFormat format)
        {
            throw new MessageException("Publishing is not available");
        }

        #region Private Methods

        private byte[] GetEntityXml(int groupid, OutputFormat format)
        {
            byte[] data = null;

            data = GetCachedOrNull(groupid, format);

            if (data != null)
                return data;

            data = ServerFunctions.GetOutputXml(groupid, (XmlDocumentType)format.XMLDocumentTypeId);

            // A null result from the server is stored as well; later lookups then see null, fetch
            // again, and the stored null stays because AddToCache keeps an existing entry.
            this.AddToCache(groupid, format.XMLDocumentTypeId, data);

            return data;
        }

        private byte[] GetEntityXml(GameSearchCriteria sc, OutputFormat format)
        {
            byte[] data = null;

            // Only the overview type id selects the overview XML; every other type id gets
            // tournament statistics XML.
            if (format.XMLDocumentTypeId == (int)XmlDocumentType.Overview)
                data = ServerFunctions.GetOverviewXML(sc);
            else
                data = ServerFunctions.GetTournamentStatisticsXML(sc);

            return data;
        }

        private void AddToCache(int groupid, int xmlDocTypeId, byte[] data)
        {
            // The inner dictionary for a group is created on its first cached document.
            if (_DocCache.ContainsKey(groupid) == false)
                _DocCache.Add(groupid, new Dictionary<int, byte[]>());

            Dictionary<int, byte[]> dict_table = _DocCache[groupid];

            // The first value stored for a group and type id wins; later adds for the same pair
            // change nothing.
            if (dict_table.ContainsKey(xmlDocTypeId) == false)
                dict_table.Add(xmlDocTypeId, data);
        }

        private byte[] GetCachedOrNull(int groupid, OutputFormat format)
        {
            // Returns null both when nothing is cached and when the cached value itself is null.
            if (_DocCache.ContainsKey(groupid) && _DocCache[groupid].ContainsKey(format.XMLDocumentTypeId))
                return _DocCache[groupid][format.XMLDocumentTypeId];

            return null;
        }

        #endregion
    }
}
