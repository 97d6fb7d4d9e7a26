// Stand-in for DevExpress XtraReports (not served): a control that prints another report in place,
// bound to the data of the report around it unless the other report has a data source of its own.
namespace DevExpress.XtraReports.UI
{
    public abstract class SubreportBase : XRControl
    {
        public XtraReport ReportSource { get; set; }
    }

    public class XRSubreport : SubreportBase
    {
    }
}
