// Stand-in for DevExpress XtraReports (not served): the dash styles a line is drawn with.
namespace DevExpress.Drawing
{
    public enum DXDashStyle
    {
        Solid,
        Dash
    }
}
