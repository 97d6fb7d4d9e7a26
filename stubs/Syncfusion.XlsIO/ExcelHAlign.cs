// Stand-in for Syncfusion XlsIO (paid; not to use): the members 005 calls, handed on to ClosedXML.

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// Horizontal alignment of cell content; General is what an untouched cell has.
    /// </summary>
    public enum ExcelHAlign
    {
        HAlignGeneral,
        HAlignCenter
    }
}
