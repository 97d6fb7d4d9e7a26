// Stand-in for Syncfusion XlsIO (paid; not to use): the members 005 calls, handed on to ClosedXML.
using System;
using System.Collections.Generic;
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    public interface IWorkbooks
    {
        /// <summary>
        /// A new workbook with the default three sheets.
        /// </summary>
        IWorkbook Create();

        /// <summary>
        /// A new workbook with sheetCount empty sheets named Sheet1, Sheet2, ...
        /// </summary>
        IWorkbook Create(int sheetCount);
    }

    internal class Workbooks : IWorkbooks
    {
        private const int DefaultSheetCount = 3;

        private readonly List<Workbook> open = new List<Workbook>();

        public IWorkbook Create()
        {
            return Create(DefaultSheetCount);
        }

        public IWorkbook Create(int sheetCount)
        {
            if (sheetCount < 1)
                throw new ArgumentOutOfRangeException(nameof(sheetCount), "A workbook needs at least one sheet.");

            XLWorkbook book = new XLWorkbook();
            for (int i = 1; i <= sheetCount; i++)
                book.Worksheets.Add("Sheet" + i);

            Workbook workbook = new Workbook(book, this);
            open.Add(workbook);
            return workbook;
        }

        internal void Closed(Workbook workbook)
        {
            open.Remove(workbook);
        }

        internal List<Workbook> TakeOpen()
        {
            List<Workbook> books = new List<Workbook>(open);
            open.Clear();
            return books;
        }
    }
}
