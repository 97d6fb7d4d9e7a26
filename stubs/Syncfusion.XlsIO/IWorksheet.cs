// Stand-in for Syncfusion XlsIO (paid; not to use): the members 005 calls, handed on to ClosedXML.
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    public interface IWorksheet
    {
        /// <summary>
        /// The whole sheet; index it with 1-based sheet coordinates to reach cells and blocks.
        /// </summary>
        IRange Range { get; }

        /// <summary>
        /// Widens or narrows the 1-based column to fit its content.
        /// </summary>
        void AutofitColumn(int column);
    }

    internal class Worksheet : IWorksheet
    {
        private readonly IXLWorksheet sheet;

        internal Worksheet(IXLWorksheet sheet)
        {
            this.sheet = sheet;
        }

        public IRange Range
        {
            get { return new Range(sheet); }
        }

        public void AutofitColumn(int column)
        {
            sheet.Column(column).AdjustToContents();
        }
    }
}
