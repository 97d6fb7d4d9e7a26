// Stand-in for DevExpress XtraReports (not served): a table control; each of its rows prints as one line
// of its cells' texts.
using System.Collections.ObjectModel;

namespace DevExpress.XtraReports.UI
{
    public class XRTable : XRControl
    {
        public Collection<XRTableRow> Rows { get; } = new Collection<XRTableRow>();
    }

    public class XRTableRow : XRControl
    {
        public Collection<XRTableCell> Cells { get; } = new Collection<XRTableCell>();
    }

    public class XRTableCell : XRLabel
    {
    }
}
