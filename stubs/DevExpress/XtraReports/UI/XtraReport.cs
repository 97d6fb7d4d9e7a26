// Stand-in for DevExpress XtraReports (not served): a report: its bands, parameters, calculated fields and
// data source, the document of pages it prints to, and its export to PDF.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Printing;
using System.IO;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public class XtraReport : IDisposable
    {
        private bool _DocumentCreated;

        public Collection<Band> Bands { get; } = new Collection<Band>();

        public ParameterCollection Parameters { get; } = new ParameterCollection();

        public Collection<CalculatedField> CalculatedFields { get; } = new Collection<CalculatedField>();

        /// <summary>
        /// A DataSet or DataTable. A report used as a subreport without one uses the data source of the
        /// report around it.
        /// </summary>
        public object DataSource { get; set; }

        /// <summary>
        /// The table of the DataSet whose rows the detail bands repeat for; when empty, the first table.
        /// </summary>
        public string DataMember { get; set; }

        /// <summary>
        /// The printed pages: filled by CreateDocument, or by adding the pages of other reports.
        /// </summary>
        public PageList Pages { get; } = new PageList();

        /// <summary>
        /// Raised before the report prints, also when it prints as a subreport; setting Cancel leaves
        /// it out.
        /// </summary>
        public event PrintEventHandler BeforePrint;

        public event EventHandler AfterPrint;

        internal void OnBeforePrint(PrintEventArgs e)
        {
            BeforePrint?.Invoke(this, e);
        }

        internal void OnAfterPrint()
        {
            AfterPrint?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Prints the report with its current data and parameters into Pages, replacing what they
        /// held. A report that prints nothing still gets one empty page.
        /// </summary>
        public void CreateDocument()
        {
            List<string> lines = new List<string>();
            foreach (string line in new ReportPrinter().Print(this))
            {
                // Long lines are wrapped so that they stay within the page width.
                for (int start = 0; start < line.Length; start += PdfDocumentWriter.MaxLineLength)
                {
                    lines.Add(line.Substring(start, Math.Min(PdfDocumentWriter.MaxLineLength, line.Length - start)));
                }
            }
            Pages.Clear();
            for (int start = 0; start < lines.Count; start += PdfDocumentWriter.LinesPerPage)
            {
                Pages.Add(new Page(lines.GetRange(start, Math.Min(PdfDocumentWriter.LinesPerPage, lines.Count - start))));
            }
            if (Pages.Count == 0)
            {
                Pages.Add(new Page(lines));
            }
            _DocumentCreated = true;
        }

        public void ExportToPdf(Stream stream)
        {
            ExportToPdf(stream, null);
        }

        /// <summary>
        /// Writes the pages as PDF to the stream, which is left open and positioned after the file.
        /// The document is created first unless CreateDocument ran or pages were added. Null options
        /// mean the defaults.
        /// </summary>
        public void ExportToPdf(Stream stream, PdfExportOptions options)
        {
            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }
            if (!_DocumentCreated && Pages.Count == 0)
            {
                CreateDocument();
            }
            PdfDocumentWriter.Write(stream, Pages, options);
        }

        public void Dispose()
        {
            Pages.Clear();
            _DocumentCreated = false;
        }
    }
}
