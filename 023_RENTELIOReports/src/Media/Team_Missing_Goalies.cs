/*
 * Declares another layout-backed report with the same construction pattern: the constructor runs
 * InitializeComponent, which binds every band, table, row and cell field, a report header, nine
 * parameters and one calculated field to objects found by name in its own resource. Besides
 * TeamId, Line and Pos, it exposes the RD, LD, CE, LW and RW parameters.
 */
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Media {
    public class Team_Missing_Goalies : XtraReport {
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailReportBand DetailReport;
        /// <summary>
        /// This table has a descriptive name while the others keep designer-style names, and the
        /// string passed for it must match that exact name.
        /// </summary>
        private XRTable TableMissingGoaliesHome;
        private XRTableRow xrTableRow27;
        private XRTableCell xrTableCell57;
        private XRTableCell xrTableCell58;
        private XRTableCell xrTableCell59;
        private XRTableCell xrTableCell60;
        private XRTableCell xrTableCell61;
        private XRTableCell xrTableCell62;
        private XRTableCell xrTableCell63;
        private DetailBand Detail1;
        private DetailReportBand DetailReport2;
        private DetailBand Detail3;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;
        private CalculatedField Displayname;
        private DevExpress.XtraReports.Parameters.Parameter TeamId;
        private DevExpress.XtraReports.Parameters.Parameter Line;
        private DevExpress.XtraReports.Parameters.Parameter Pos;
        private DevExpress.XtraReports.Parameters.Parameter RD;
        private DevExpress.XtraReports.Parameters.Parameter LD;
        private DevExpress.XtraReports.Parameters.Parameter CE;
        private DevExpress.XtraReports.Parameters.Parameter LW;
        private DevExpress.XtraReports.Parameters.Parameter RW;
        private ReportHeaderBand ReportHeader;

        public Team_Missing_Goalies() {
            InitializeComponent();
        }

        /// <summary>
        /// Fields stay null until this method has run, so the constructor calls it before anything
        /// else can read them.
        /// </summary>
        private void InitializeComponent() {
            DevExpress.XtraReports.ReportInitializer writer = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Media.Team_Missing_Goalies.repx");
            
            Detail = writer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            TopMargin = writer.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            BottomMargin = writer.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            DetailReport = writer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            TableMissingGoaliesHome = writer.GetControl<DevExpress.XtraReports.UI.XRTable>("TableMissingGoaliesHome");
            xrTableRow27 = writer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow27");
            xrTableCell57 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell57");
            xrTableCell58 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell58");
            xrTableCell59 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell59");
            xrTableCell60 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell60");
            xrTableCell61 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell61");
            xrTableCell62 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell62");
            xrTableCell63 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell63");
            Detail1 = writer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            DetailReport2 = writer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport2");
            Detail3 = writer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail3");
            xrTable1 = writer.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable1");
            xrTableRow1 = writer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow1");
            xrTableCell1 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell1");
            xrTableCell2 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell2");
            xrTableCell3 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell3");
            xrTableCell4 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell4");
            xrTableCell5 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell5");
            xrTableCell6 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell6");
            xrTableCell7 = writer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell7");
            ReportHeader = writer.GetControl<DevExpress.XtraReports.UI.ReportHeaderBand>("ReportHeader");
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
