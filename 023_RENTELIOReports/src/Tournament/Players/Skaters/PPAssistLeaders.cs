/*
 * Builds a report whose bands, table cells, labels, cross-band lines, parameter and calculated
 * fields come from a named layout resource rather than from code. The constructor calls
 * InitializeComponent, which asks a ReportInitializer for each element by its name and stores it
 * in the matching field. Four subreport controls are then given fresh report instances as their
 * sources, so each render nests those other reports inside this one.
 */
using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using RENTELIO.Reports.Tournament.Common;

namespace RENTELIO.Reports.Tournament.Players.Skaters
{
    public class PPAssistLeaders : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Every field below is set only in InitializeComponent, so none can be used before the
        /// constructor has run.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        /// <summary>
        /// Despite its name this is a subreport control, not a header band; its content comes from
        /// the TournamentHeader report assigned later.
        /// </summary>
        private XRSubreport ReportHeader;
        private DetailBand Detail1;
        private DetailReportBand DetailReport1;
        private GroupFooterBand GroupFooter2;
        private DetailBand Detail2;
        private DetailReportBand DetailReport2;
        private DetailBand Detail3;
        private DetailReportBand DetailReport3;
        private GroupFooterBand GroupFooter1;
        private XRTable xrTable1;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private DetailBand Detail4;
        private DetailReportBand DetailReport4;
        private XRLabel lblPlayerId;
        private DetailBand Detail5;
        private DetailReportBand DetailReport5;
        private XRTable xrTable2;
        private XRSubreport teamShort;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell14;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell16;
        private XRTableCell xrTableCell17;
        private XRTableCell xrTableCell18;
        private XRTableCell xrTableCell19;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell11;
        private XRLabel xrLabel1;
        private XRLabel xrLabel2;
        private XRLabel xrLabel4;
        private XRLabel lblTeamId;
        private XRLabel xrLabel3;
        private XRLabel xrLabel5;
        private XRLabel xrLabel8;
        private XRLabel xrLabel11;
        private DetailBand Detail6;
        private XRSubreport teamShortPlayer;
        private XRTable xrTable3;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell29;
        private XRTableCell xrTableCell47;
        private XRTableCell xrTableCell30;
        private XRTableCell xrTableCell31;
        private XRTableCell xrTableCell32;
        private XRTableCell xrTableCell12;
        private XRLabel lblPlayerTeamId;
        private XRLabel xrLabel18;
        private XRLabel xrLabel19;
        private XRLabel xrLabel20;
        private XRLabel xrLabel6;
        private XRSubreport tournamentTeams;
        private XRTable xrTable4;
        private XRLabel xrLabel7;
        private XRTableRow xrTableRow4;
        private XRTableRow xrTableRow5;
        private XRTableCell xrTableCell25;
        private XRTableCell xrTableCell38;
        private XRTableCell xrTableCell26;
        private XRTableCell xrTableCell42;
        private XRTableCell xrTableCell45;
        private XRTableCell xrTableCell39;
        private XRTableCell xrTableCell13;
        private XRTableCell xrTableCell20;
        private XRCrossBandBox xrCrossBandBox1;
        private XRCrossBandLine xrCrossBandLine2;
        private XRCrossBandLine xrCrossBandLine1;
        /// <summary>
        /// These three calculated fields and the ReportName parameter are defined in the layout
        /// resource; the fields only hold references to them.
        /// </summary>
        private CalculatedField PlayerName;
        private CalculatedField PlayerPlusMinus;
        private CalculatedField PlayerTeamPlusMinus;
        private Parameter ReportName;

        public PPAssistLeaders()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            DevExpress.XtraReports.ReportInitializer reportInitializer = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Tournament.Players.Skaters.PPAssistLeaders.repx");
            this.Detail = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.TopMargin = reportInitializer.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = reportInitializer.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.PageHeader = reportInitializer.GetControl<DevExpress.XtraReports.UI.PageHeaderBand>("PageHeader");
            this.DetailReport = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            this.PageFooter = reportInitializer.GetControl<DevExpress.XtraReports.UI.PageFooterBand>("PageFooter");
            this.ReportHeader = reportInitializer.GetControl<XRSubreport>("ReportHeader");
            this.ReportHeader.ReportSource = new TournamentHeader();
            this.Detail1 = reportInitializer.GetControl<DetailBand>("Detail1");
            this.DetailReport1 = reportInitializer.GetControl<DetailReportBand>("DetailReport1");
            this.GroupFooter2 = reportInitializer.GetControl<GroupFooterBand>("GroupFooter2");
            this.Detail2 = reportInitializer.GetControl<DetailBand>("Detail2");
            this.DetailReport2 = reportInitializer.GetControl<DetailReportBand>("DetailReport2");
            this.Detail3 = reportInitializer.GetControl<DetailBand>("Detail3");
            this.DetailReport3 = reportInitializer.GetControl<DetailReportBand>("DetailReport3");
            this.GroupFooter1 = reportInitializer.GetControl<GroupFooterBand>("GroupFooter1");
            this.xrTable1 = reportInitializer.GetControl<XRTable>("xrTable1");
            this.xrTableRow1 = reportInitializer.GetControl<XRTableRow>("xrTableRow1");
            this.xrTableCell1 = reportInitializer.GetControl<XRTableCell>("xrTableCell1");
            this.xrTableCell4 = reportInitializer.GetControl<XRTableCell>("xrTableCell4");
            this.xrTableCell2 = reportInitializer.GetControl<XRTableCell>("xrTableCell2");
            this.xrTableCell5 = reportInitializer.GetControl<XRTableCell>("xrTableCell5");
            this.xrTableCell6 = reportInitializer.GetControl<XRTableCell>("xrTableCell6");
            this.xrTableCell7 = reportInitializer.GetControl<XRTableCell>("xrTableCell7");
            this.xrTableCell3 = reportInitializer.GetControl<XRTableCell>("xrTableCell3");
            this.xrTableCell9 = reportInitializer.GetControl<XRTableCell>("xrTableCell9");
            this.xrTableCell10 = reportInitializer.GetControl<XRTableCell>("xrTableCell10");
            this.Detail4 = reportInitializer.GetControl<DetailBand>("Detail4");
            this.DetailReport4 = reportInitializer.GetControl<DetailReportBand>("DetailReport4");
            this.lblPlayerId = reportInitializer.GetControl<XRLabel>("lblPlayerId");
            this.Detail5 = reportInitializer.GetControl<DetailBand>("Detail5");
            this.DetailReport5 = reportInitializer.GetControl<DetailReportBand>("DetailReport5");
            this.xrTable2 = reportInitializer.GetControl<XRTable>("xrTable2");
            this.teamShort = reportInitializer.GetControl<XRSubreport>("teamShort");
            this.teamShort.ReportSource = new TeamShort();
            this.xrTableRow2 = reportInitializer.GetControl<XRTableRow>("xrTableRow2");
            this.xrTableCell8 = reportInitializer.GetControl<XRTableCell>("xrTableCell8");
            this.xrTableCell14 = reportInitializer.GetControl<XRTableCell>("xrTableCell14");
            this.xrTableCell15 = reportInitializer.GetControl<XRTableCell>("xrTableCell15");
            this.xrTableCell16 = reportInitializer.GetControl<XRTableCell>("xrTableCell16");
            this.xrTableCell17 = reportInitializer.GetControl<XRTableCell>("xrTableCell17");
            this.xrTableCell18 = reportInitializer.GetControl<XRTableCell>("xrTableCell18");
            this.xrTableCell19 = reportInitializer.GetControl<XRTableCell>("xrTableCell19");
            this.xrTableCell22 = reportInitializer.GetControl<XRTableCell>("xrTableCell22");
            this.xrTableCell11 = reportInitializer.GetControl<XRTableCell>("xrTableCell11");
            this.xrLabel1 = reportInitializer.GetControl<XRLabel>("xrLabel1");
            this.xrLabel2 = reportInitializer.GetControl<XRLabel>("xrLabel2");
            this.xrLabel4 = reportInitializer.GetControl<XRLabel>("xrLabel4");
            this.lblTeamId = reportInitializer.GetControl<XRLabel>("lblTeamId");
            this.xrLabel3 = reportInitializer.GetControl<XRLabel>("xrLabel3");
            this.xrLabel5 = reportInitializer.GetControl<XRLabel>("xrLabel5");
            this.xrLabel8 = reportInitializer.GetControl<XRLabel>("xrLabel8");
            this.xrLabel11 = reportInitializer.GetControl<XRLabel>("xrLabel11");
            this.Detail6 = reportInitializer.GetControl<DetailBand>("Detail6");
            this.teamShortPlayer = reportInitializer.GetControl<XRSubreport>("teamShortPlayer");
            this.teamShortPlayer.ReportSource = new RENTELIO.Reports.Tournament.Common.PlayerTeamShort();
            this.xrTable3 = reportInitializer.GetControl<XRTable>("xrTable3");
            this.xrTableRow3 = reportInitializer.GetControl<XRTableRow>("xrTableRow3");
            this.xrTableCell29 = reportInitializer.GetControl<XRTableCell>("xrTableCell29");
            this.xrTableCell47 = reportInitializer.GetControl<XRTableCell>("xrTableCell47");
            this.xrTableCell30 = reportInitializer.GetControl<XRTableCell>("xrTableCell30");
            this.xrTableCell31 = reportInitializer.GetControl<XRTableCell>("xrTableCell31");
            this.xrTableCell32 = reportInitializer.GetControl<XRTableCell>("xrTableCell32");
            this.xrTableCell12 = reportInitializer.GetControl<XRTableCell>("xrTableCell12");
            this.lblPlayerTeamId = reportInitializer.GetControl<XRLabel>("lblPlayerTeamId");
            this.xrLabel18 = reportInitializer.GetControl<XRLabel>("xrLabel18");
            this.xrLabel19 = reportInitializer.GetControl<XRLabel>("xrLabel19");
            this.xrLabel20 = reportInitializer.GetControl<XRLabel>("xrLabel20");
            this.xrLabel6 = reportInitializer.GetControl<XRLabel>("xrLabel6");
            this.tournamentTeams = reportInitializer.GetControl<XRSubreport>("tournamentTeams");
            this.tournamentTeams.ReportSource = new RENTELIO.Reports.Tournament.Common.TournamentTeams();
            this.xrTable4 = reportInitializer.GetControl<XRTable>("xrTable4");
            this.xrLabel7 = reportInitializer.GetControl<XRLabel>("xrLabel7");
            this.xrTableRow4 = reportInitializer.GetControl<XRTableRow>("xrTableRow4");
            this.xrTableRow5 = reportInitializer.GetControl<XRTableRow>("xrTableRow5");
            this.xrTableCell25 = reportInitializer.GetControl<XRTableCell>("xrTableCell25");
            this.xrTableCell38 = reportInitializer.GetControl<XRTableCell>("xrTableCell38");
            this.xrTableCell26 = reportInitializer.GetControl<XRTableCell>("xrTableCell26");
            this.xrTableCell42 = reportInitializer.GetControl<XRTableCell>("xrTableCell42");
            this.xrTableCell45 = reportInitializer.GetControl<XRTableCell>("xrTableCell45");
            this.xrTableCell39 = reportInitializer.GetControl<XRTableCell>("xrTableCell39");
            this.xrTableCell13 = reportInitializer.GetControl<XRTableCell>("xrTableCell13");
            this.xrTableCell20 = reportInitializer.GetControl<XRTableCell>("xrTableCell20");
            this.xrCrossBandBox1 = reportInitializer.GetControl<XRCrossBandBox>("xrCrossBandBox1");
            this.xrCrossBandLine2 = reportInitializer.GetControl<XRCrossBandLine>("xrCrossBandLine2");
            this.xrCrossBandLine1 = reportInitializer.GetControl<XRCrossBandLine>("xrCrossBandLine1");
            this.ReportName = reportInitializer.GetParameter("ReportName");
            this.PlayerName = reportInitializer.GetCalculatedField("PlayerName");
            this.PlayerPlusMinus = reportInitializer.GetCalculatedField("PlayerPlusMinus");
            this.PlayerTeamPlusMinus = reportInitializer.GetCalculatedField("PlayerTeamPlusMinus");
        }
    }
}
