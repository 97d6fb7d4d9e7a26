using DevExpress.XtraPrinting;
using System.ComponentModel;
using RENTELIO.Reports.Tournament.Common;

namespace RENTELIO.Reports.Tournament.Players.Skaters
{
    public class ScoringEfficiency : DevExpress.XtraReports.UI.XtraReport
    {
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.XRSubreport ReportHeader;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter2;
        private DevExpress.XtraReports.UI.DetailBand Detail2;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport2;
        private DevExpress.XtraReports.UI.DetailBand Detail3;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport3;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
        private DevExpress.XtraReports.UI.DetailBand Detail4;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport4;
        private DevExpress.XtraReports.UI.XRLabel lblPlayerId;
        private DevExpress.XtraReports.UI.DetailBand Detail5;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport5;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRSubreport teamShort;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell14;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell16;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell18;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell19;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell22;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel lblTeamId;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.DetailBand Detail6;
        private DevExpress.XtraReports.UI.XRSubreport teamShortPlayer;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell29;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell47;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell30;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell31;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell32;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        private DevExpress.XtraReports.UI.XRLabel lblPlayerTeamId;
        private DevExpress.XtraReports.UI.XRLabel xrLabel18;
        private DevExpress.XtraReports.UI.XRLabel xrLabel19;
        private DevExpress.XtraReports.UI.XRLabel xrLabel20;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        private DevExpress.XtraReports.UI.XRSubreport tournamentTeams;
        private DevExpress.XtraReports.UI.XRTable xrTable4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell25;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell38;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell26;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell42;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell45;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell39;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell20;
        private DevExpress.XtraReports.UI.XRCrossBandBox xrCrossBandBox1;
        private DevExpress.XtraReports.UI.XRCrossBandLine xrCrossBandLine2;
        private DevExpress.XtraReports.UI.XRCrossBandLine xrCrossBandLine1;
        private DevExpress.XtraReports.UI.CalculatedField PlayerName;
        private DevExpress.XtraReports.UI.CalculatedField PlayerPlusMinus;
        private DevExpress.XtraReports.UI.CalculatedField PlayerTeamPlusMinus;
        private DevExpress.XtraReports.Parameters.Parameter ReportName;

        public ScoringEfficiency()
        {
            InitializeComponent();
        }

        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
        {
            DevExpress.XtraReports.ReportInitializer initializer = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Tournament.Players.Skaters.ScoringEfficiency.repx");

            // Initialize controls
            Detail = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>(nameof(Detail));
            TopMargin = initializer.GetControl<DevExpress.XtraReports.UI.TopMarginBand>(nameof(TopMargin));
            BottomMargin = initializer.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>(nameof(BottomMargin));
            PageHeader = initializer.GetControl<DevExpress.XtraReports.UI.PageHeaderBand>(nameof(PageHeader));
            DetailReport = initializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>(nameof(DetailReport));
            PageFooter = initializer.GetControl<DevExpress.XtraReports.UI.PageFooterBand>(nameof(PageFooter));
            ReportHeader = initializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>(nameof(ReportHeader));
            ReportHeader.ReportSource = new TournamentHeader();
            Detail1 = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>(nameof(Detail1));
            DetailReport1 = initializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>(nameof(DetailReport1));
            GroupFooter2 = initializer.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>(nameof(GroupFooter2));
            Detail2 = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>(nameof(Detail2));
            DetailReport2 = initializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>(nameof(DetailReport2));
            Detail3 = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>(nameof(Detail3));
            DetailReport3 = initializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>(nameof(DetailReport3));
            GroupFooter1 = initializer.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>(nameof(GroupFooter1));
            xrTable1 = initializer.GetControl<DevExpress.XtraReports.UI.XRTable>(nameof(xrTable1));
            xrTableRow1 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableRow>(nameof(xrTableRow1));
            xrTableCell1 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell1));
            xrTableCell4 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell4));
            xrTableCell2 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell2));
            xrTableCell5 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell5));
            xrTableCell6 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell6));
            xrTableCell7 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell7));
            xrTableCell3 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell3));
            xrTableCell9 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell9));
            xrTableCell10 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell10));
            Detail4 = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>(nameof(Detail4));
            DetailReport4 = initializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>(nameof(DetailReport4));
            lblPlayerId = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>(nameof(lblPlayerId));
            Detail5 = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>(nameof(Detail5));
            DetailReport5 = initializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>(nameof(DetailReport5));
            xrTable2 = initializer.GetControl<DevExpress.XtraReports.UI.XRTable>(nameof(xrTable2));
            teamShort = initializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>(nameof(teamShort));
            teamShort.ReportSource = new TeamShort();
            xrTableRow2 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableRow>(nameof(xrTableRow2));
            xrTableCell8 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell8));
            xrTableCell14 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell14));
            xrTableCell15 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell15));
            xrTableCell16 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell16));
            xrTableCell17 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell17));
            xrTableCell18 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell18));
            xrTableCell19 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell19));
            xrTableCell22 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell22));
            xrTableCell11 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell11));
            xrLabel1 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>(nameof(xrLabel1));
            xrLabel2 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>(nameof(xrLabel2));
            xrLabel4 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>(nameof(xrLabel4));
            lblTeamId = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>(nameof(lblTeamId));
            xrLabel3 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>(nameof(xrLabel3));
            xrLabel5 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>(nameof(xrLabel5));
            xrLabel8 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>(nameof(xrLabel8));
            xrLabel11 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>(nameof(xrLabel11));
            Detail6 = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>(nameof(Detail6));
            teamShortPlayer = initializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>(nameof(teamShortPlayer));
            teamShortPlayer.ReportSource = new PlayerTeamShort();
            xrTable3 = initializer.GetControl<DevExpress.XtraReports.UI.XRTable>(nameof(xrTable3));
            xrTableRow3 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableRow>(nameof(xrTableRow3));
            xrTableCell29 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell29));
            xrTableCell47 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell47));
            xrTableCell30 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell30));
            xrTableCell31 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell31));
            xrTableCell32 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell32));
            xrTableCell12 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell12));
            lblPlayerTeamId = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>(nameof(lblPlayerTeamId));
            xrLabel18 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>(nameof(xrLabel18));
            xrLabel19 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>(nameof(xrLabel19));
            xrLabel20 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>(nameof(xrLabel20));
            xrLabel6 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>(nameof(xrLabel6));
            tournamentTeams = initializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>(nameof(tournamentTeams));
            tournamentTeams.ReportSource = new TournamentTeams();
            xrTable4 = initializer.GetControl<DevExpress.XtraReports.UI.XRTable>(nameof(xrTable4));
            xrLabel7 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>(nameof(xrLabel7));
            xrTableRow4 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableRow>(nameof(xrTableRow4));
            xrTableRow5 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableRow>(nameof(xrTableRow5));
            xrTableCell25 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell25));
            xrTableCell38 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell38));
            xrTableCell26 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell26));
            xrTableCell42 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell42));
            xrTableCell45 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell45));
            xrTableCell39 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell39));
            xrTableCell13 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell13));
            xrTableCell20 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>(nameof(xrTableCell20));
            xrCrossBandBox1 = initializer.GetControl<DevExpress.XtraReports.UI.XRCrossBandBox>(nameof(xrCrossBandBox1));
            xrCrossBandLine2 = initializer.GetControl<DevExpress.XtraReports.UI.XRCrossBandLine>(nameof(xrCrossBandLine2));
            xrCrossBandLine1 = initializer.GetControl<DevExpress.XtraReports.UI.XRCrossBandLine>(nameof(xrCrossBandLine1));
            ReportName = initializer.GetParameter(nameof(ReportName));
            PlayerName = initializer.GetCalculatedField(nameof(PlayerName));
            PlayerPlusMinus = initializer.GetCalculatedField(nameof(PlayerPlusMinus));
            PlayerTeamPlusMinus = initializer.GetCalculatedField(nameof(PlayerTeamPlusMinus));
        }

        #endregion Designer generated code
    }
}
