// Stand-in for Syncfusion XlsIO (paid; not to use): the members 005 calls, handed on to ClosedXML.
using System;
using System.IO;
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }

        ExcelVersion Version { get; set; }

        /// <summary>
        /// Writes the workbook into the stream, leaving the stream open.
        /// </summary>
        void SaveAs(Stream stream);

        void Close();
    }

    internal class Workbook : IWorkbook
    {
        private readonly XLWorkbook book;
        private readonly Workbooks owner;
        private readonly Worksheets worksheets;
        private bool closed;

        internal Workbook(XLWorkbook book, Workbooks owner)
        {
            this.book = book;
            this.owner = owner;
            worksheets = new Worksheets(book);
            Version = ExcelVersion.Excel2007;
        }

        internal bool Saved { get; private set; }

        public IWorksheets Worksheets
        {
            get { return worksheets; }
        }

        public ExcelVersion Version { get; set; }

        public void SaveAs(Stream stream)
        {
            if (closed)
                throw new ObjectDisposedException(nameof(IWorkbook));
            // ClosedXML has no writer for the binary .xls format.
            if (Version != ExcelVersion.Excel2007)
                throw new NotSupportedException("Only Excel2007 (.xlsx) workbooks can be saved.");

            book.SaveAs(stream);
            Saved = true;
        }

        public void Close()
        {
            if (closed)
                return;

            closed = true;
            owner.Closed(this);
            book.Dispose();
        }
    }
}
