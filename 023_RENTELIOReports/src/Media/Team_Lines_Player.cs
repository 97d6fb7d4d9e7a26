/*
 * Declares a report class whose bands, tables, cells, three parameters and one calculated field
 * are not built in code but looked up by name from a layout resource when the report is
 * constructed; the fields only give typed handles to those objects.
 */
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Media {
    public class Team_Lines_Player : XtraReport {
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailReportBand DetailReport5;
        private DetailBand Detail6;
        private DetailReportBand DetailReport6;
        private DetailBand Detail7;
        private DetailReportBand DetailReport7;
        private DetailBand Detail8;
        private DevExpress.XtraReports.UI.CalculatedField Displayname;
        private DevExpress.XtraReports.Parameters.Parameter TeamId;
        private DevExpress.XtraReports.Parameters.Parameter Line;
        private DevExpress.XtraReports.Parameters.Parameter Pos;
        private DetailReportBand DetailReport;
        private DetailBand Detail1;
        private XRTable table1;
        private XRTableRow tableRow1;
        private XRTableCell tableCell1;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;

        public Team_Lines_Player() {
            InitializeComponent();
        }

        /// <summary>
        /// Every string passed to the writer names an object in the resource given here; the field
        /// it fills keeps its own name, so changing a string changes which object the field refers
        /// to.
        /// </summary>
        private void InitializeComponent() {
            DevExpress.XtraReports.ReportInitializer writer = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Media.Team_Lines_Player.repx");
            
            Detail = writer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            TopMargin = writer.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            BottomMargin = writer.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            DetailReport5 = writer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport5");
            Detail6 = writer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail6");
            DetailReport6 = writer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport6");
            Detail7 = writer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail7");
            DetailReport7 = writer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport7");
            Detail8 = writer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail8");
            DetailReport = writer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            Detail1 = writer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            table1 = writer.GetControl<DevExpress.XtraReports.UI.XRTable>("table1");
            tableRow1 = writer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("tableRow1");
            tableCell1 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell1");
            xrTable1 = writer.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable1");
            xrTableRow1 = writer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow1");
            xrTableCell1 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell1");
            xrTableCell2 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell2");
            xrTableCell3 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell3");
            xrTableCell4 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell4");
            xrTableCell5 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell5");
            xrTableCell6 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell6");
            xrTableCell7 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell7");
            TeamId = writer.GetParameter("TeamId");
            Line = writer.GetParameter("Line");
            Pos = writer.GetParameter("Pos");
            Displayname = writer.GetCalculatedField("Displayname");
        }
    }
}
