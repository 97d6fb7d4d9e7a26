// Stand-in for Syncfusion XlsIO (paid; not to use): the members 005 calls, handed on to ClosedXML.

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// File format of a workbook. ClosedXML writes only the Open XML (.xlsx) format.
    /// </summary>
    public enum ExcelVersion
    {
        Excel97to2003,
        Excel2007
    }
}
