// Stand-in for DevExpress XtraReports (not served): the controls that draw rather than print text (lines,
// boxes, pictures) and the check box. The stand-in prints text only, so lines, boxes and pictures print
// nothing; a check box prints its Text.
using System.Drawing;
using DevExpress.Drawing;

namespace DevExpress.XtraReports.UI
{
    public class XRLine : XRControl
    {
        public DXDashStyle LineStyle { get; set; } = DXDashStyle.Solid;
    }

    public class XRCrossBandLine : XRControl
    {
    }

    public class XRCrossBandBox : XRControl
    {
    }

    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }
    }

    public class XRCheckBox : XRControl
    {
    }
}
