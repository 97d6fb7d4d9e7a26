/*
 * Loads XML, prepares a PlayerTransfer report and exports it to PDF bytes like the receipt
 * creator, but with no image resolver and default export options.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using RENTELIO.Reports.Utility;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Transfer
{
    public class TransferReportCreator
    {
        public Byte[] Run( XmlReader reader )
        {
            var ds = new DataSet();
            ds.ReadXml( reader );

            var report = new PlayerTransfer();

            var prepareScript = new PrepareReportScript();
            prepareScript.Run( report, ds, null );

            var memoryStream = new MemoryStream();
            report.ExportToPdf( memoryStream );
            // ToArray copies the whole buffer whatever the stream position, so no rewind is needed
            // after the export.
            return memoryStream.ToArray();
        }
    }
}
