/*
 * Defines a DevExpress report whose bands, table and labels all come from an embedded layout
 * resource when the report is constructed; each field just holds a reference into that layout.
 */
namespace RENTELIO.Reports.Game.GameSheet
{
    public class GKChanges : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
        private DevExpress.XtraReports.UI.DetailBand Detail2;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport2;
        private DevExpress.XtraReports.UI.XRTable xrTable6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel113;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell48;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell49;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.DetailBand Detail3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel114;
        private DevExpress.XtraReports.UI.XRLabel xrLabel115;
        private DevExpress.XtraReports.UI.XRLabel xrLabel116;

        public GKChanges()
        {
            // Every field is assigned only inside this call, so it must run before any field is
            // used.
            InitializeComponent();
        }

        /// <summary>
        /// The string passed to each GetControl call, not the field's own name, picks which control
        /// from the layout the field receives.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraReports.ReportInitializer init = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.GameSheet.GKChanges.repx");
            Detail = init.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            TopMargin = init.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            BottomMargin = init.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            DetailReport1 = init.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
            Detail2 = init.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
            DetailReport2 = init.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport2");
            xrTable6 = init.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable6");
            xrLabel113 = init.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel113");
            xrTableRow6 = init.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow6");
            xrTableCell48 = init.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell48");
            xrTableCell49 = init.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell49");
            xrTableCell4 = init.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell4");
            Detail3 = init.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail3");
            xrLabel114 = init.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel114");
            xrLabel115 = init.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel115");
            xrLabel116 = init.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel116");
        }
    }
}
