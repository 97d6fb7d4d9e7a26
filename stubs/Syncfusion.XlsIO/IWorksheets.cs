// Stand-in for Syncfusion XlsIO (paid; not to use): the members 005 calls, handed on to ClosedXML.
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    public interface IWorksheets
    {
        /// <summary>
        /// Sheets counted from 0 in workbook order.
        /// </summary>
        IWorksheet this[int index] { get; }
    }

    internal class Worksheets : IWorksheets
    {
        private readonly XLWorkbook book;

        internal Worksheets(XLWorkbook book)
        {
            this.book = book;
        }

        public IWorksheet this[int index]
        {
            // ClosedXML counts sheet positions from 1.
            get { return new Worksheet(book.Worksheet(index + 1)); }
        }
    }
}
