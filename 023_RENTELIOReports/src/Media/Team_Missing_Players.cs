/*
 * Builds a report by the same pattern, drawing three tables with their rows and cells, two detail
 * report bands, nine parameters and one calculated field by name from its own layout resource. Its
 * fields match the goalie report except for the table and cell names and the absence of a report
 * header.
 */
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Media {
    public class Team_Missing_Players : XtraReport {
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailReportBand DetailReport;
        private XRTable table1;
        private XRTableRow tableRow1;
        private XRTableCell tableCell3;
        private XRTableCell tableCell4;
        private XRTableCell tableCell5;
        private XRTableCell tableCell6;
        private XRTableCell tableCell7;
        private XRTableCell tableCell8;
        private XRTableCell tableCell9;
        private DetailBand Detail1;
        private DetailReportBand DetailReport2;
        private DetailBand Detail3;
        private XRTable table2;
        private XRTableRow tableRow4;
        private XRTableCell tableCell16;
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
        private DevExpress.XtraReports.UI.CalculatedField Displayname;
        private DevExpress.XtraReports.Parameters.Parameter TeamId;
        private DevExpress.XtraReports.Parameters.Parameter Line;
        private DevExpress.XtraReports.Parameters.Parameter Pos;
        private DevExpress.XtraReports.Parameters.Parameter RD;
        private DevExpress.XtraReports.Parameters.Parameter LD;
        private DevExpress.XtraReports.Parameters.Parameter CE;
        private DevExpress.XtraReports.Parameters.Parameter LW;
        private DevExpress.XtraReports.Parameters.Parameter RW;

        public Team_Missing_Players() {
            InitializeComponent();
        }

        /// <summary>
        /// The resource name is the full namespace plus class name with a .repx suffix; moving or
        /// renaming the class without changing this string leaves the lookup pointing at the old
        /// name.
        /// </summary>
        private void InitializeComponent() {
            DevExpress.XtraReports.ReportInitializer writer = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Media.Team_Missing_Players.repx");
            
            Detail = writer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            TopMargin = writer.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            BottomMargin = writer.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            DetailReport = writer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            table1 = writer.GetControl<DevExpress.XtraReports.UI.XRTable>("table1");
            tableRow1 = writer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("tableRow1");
            tableCell3 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell3");
            tableCell4 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell4");
            tableCell5 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell5");
            tableCell6 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell6");
            tableCell7 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell7");
            tableCell8 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell8");
            tableCell9 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell9");
            Detail1 = writer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            DetailReport2 = writer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport2");
            Detail3 = writer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail3");
            table2 = writer.GetControl<DevExpress.XtraReports.UI.XRTable>("table2");
            tableRow4 = writer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("tableRow4");
            tableCell16 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell16");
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
            RD = writer.GetParameter("RD");
            LD = writer.GetParameter("LD");
            CE = writer.GetParameter("CE");
            LW = writer.GetParameter("LW");
            RW = writer.GetParameter("RW");
            Displayname = writer.GetCalculatedField("Displayname");
        }
    }
}
