/*
 * Builds PDF bytes for an OrderReceipt report: XML is loaded into a DataSet, PrepareReportScript
 * runs on the report with that data and a DefaultImageResolver, then the report is exported.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using DevExpress.XtraPrinting;
using RENTELIO.Reports.Utility;
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Transfer
{
    public class TransferOrderReceiptReportCreator
    {
        public Byte[] Run( XmlReader reader )
        {
            var ds = new DataSet();
            ds.ReadXml( reader );

            var report = new OrderReceipt();

            var prepareScript = new PrepareReportScript();
            prepareScript.Run( report, ds, new DefaultImageResolver() );

            var memoryStream = new MemoryStream();
            var pdfOptions = new PdfExportOptions();
            // Medium-quality JPEG images in a compressed PDF trade image fidelity for smaller
            // output.
            pdfOptions.ConvertImagesToJpeg = true;
            pdfOptions.Compressed = true;
            pdfOptions.ImageQuality = PdfJpegImageQuality.Medium;
            report.ExportToPdf( memoryStream, pdfOptions );

            return memoryStream.ToArray();
        }
    }
}
