// Stand-in for Syncfusion XlsIO (paid; not to use): the members 005 calls, handed on to ClosedXML.
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    public interface IStyle
    {
        IFont Font { get; }

        ExcelHAlign HorizontalAlignment { get; set; }
    }

    internal class Style : IStyle
    {
        private readonly IXLStyle style;

        internal Style(IXLStyle style)
        {
            this.style = style;
        }

        public IFont Font
        {
            get { return new Font(style.Font); }
        }

        public ExcelHAlign HorizontalAlignment
        {
            get
            {
                // Any alignment other than center reads back as General in this stub, unlike
                // Syncfusion XlsIO, which reports left, right and its other alignments as they
                // are.
                return style.Alignment.Horizontal == XLAlignmentHorizontalValues.Center
                    ? ExcelHAlign.HAlignCenter
                    : ExcelHAlign.HAlignGeneral;
            }
            set
            {
                style.Alignment.Horizontal = value == ExcelHAlign.HAlignCenter
                    ? XLAlignmentHorizontalValues.Center
                    : XLAlignmentHorizontalValues.General;
            }
        }
    }
}
