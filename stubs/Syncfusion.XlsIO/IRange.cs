// Stand-in for Syncfusion XlsIO (paid; not to use): the members 005 calls, handed on to ClosedXML.
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    public interface IRange
    {
        /// <summary>
        /// One cell, at 1-based sheet coordinates.
        /// </summary>
        IRange this[int row, int column] { get; }

        /// <summary>
        /// The block from (row, column) to (lastRow, lastColumn), corners included.
        /// </summary>
        IRange this[int row, int column, int lastRow, int lastColumn] { get; }

        /// <summary>
        /// Stored as text, never parsed into a number or date.
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// Stored as given, as a string; an empty string leaves the cells blank.
        /// </summary>
        string Value { get; set; }

        /// <summary>
        /// Stored as a number.
        /// </summary>
        double Number { get; set; }

        IStyle CellStyle { get; }

        void Merge();
    }

    internal class Range : IRange
    {
        private readonly IXLWorksheet sheet;
        private IXLRange block;

        /// <summary>
        /// The whole sheet; its ClosedXML range is only made if something is done with it
        /// directly, not when it is just indexed.
        /// </summary>
        internal Range(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        internal Range(IXLWorksheet sheet, IXLRange block)
        {
            this.sheet = sheet;
            this.block = block;
        }

        private IXLRange Block
        {
            get { return block ?? (block = sheet.Range(1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber)); }
        }

        public IRange this[int row, int column]
        {
            get { return new Range(sheet, sheet.Range(row, column, row, column)); }
        }

        public IRange this[int row, int column, int lastRow, int lastColumn]
        {
            get { return new Range(sheet, sheet.Range(row, column, lastRow, lastColumn)); }
        }

        // Reading gives the top left cell, which is also what a merged block shows.
        private IXLCell First
        {
            get { return Block.FirstCell(); }
        }

        public string Text
        {
            get { return First.GetFormattedString(); }
            set { Block.Value = value ?? string.Empty; }
        }

        public string Value
        {
            get { return First.Value.ToString(); }
            set
            {
                if (string.IsNullOrEmpty(value))
                    Block.Value = Blank.Value;
                else
                    Block.Value = value;
            }
        }

        public double Number
        {
            get { return First.Value.IsNumber ? First.Value.GetNumber() : 0; }
            set { Block.Value = value; }
        }

        public IStyle CellStyle
        {
            get { return new Style(Block.Style); }
        }

        public void Merge()
        {
            Block.Merge();
        }
    }
}
