// Stand-in for DevExpress XtraReports (not served): a named style of a report's style sheet.
namespace DevExpress.XtraReports.UI
{
    public class XRControlStyle
    {
        public string Name { get; set; }
    }
}
