// Stand-in for DevExpress XtraReports (not served): a text control; it prints its Text as one line.
namespace DevExpress.XtraReports.UI
{
    public class XRLabel : XRControl
    {
    }
}
