/*
 * Builds a DevExpress tournament report whose bands, tables, labels, subreports, parameter and
 * calculated fields are defined in an embedded .repx layout rather than in code.
 * InitializeComponent loads that layout through a ReportInitializer and binds each private field
 * to the layout item with the same name. The constructor then gives each of the four subreport
 * controls its own report instance from the Common namespace. The order matters: the subreport
 * fields are only set once InitializeComponent has run.
 */
namespace RENTELIO.Reports.Tournament.Players.Goalies
{
    using System.CodeDom.Compiler;
    using DevExpress.XtraReports.UI;

    /// <summary>
    /// Tournament report listing goalie leaders.
    /// </summary>
    public class GoalieGWSLeaders : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Every field from here down is set only in InitializeComponent, by looking up the layout
        /// item whose name matches the string passed there. Renaming an item in the .repx therefore
        /// also means changing that string.
        /// </summary>
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private PageHeaderBand PageHeader;
        private DetailReportBand DetailReport;
        private PageFooterBand PageFooter;
        /// <summary>
        /// Despite its name, this is an XRSubreport control, not a report header band. The
        /// constructor fills it with a TournamentHeader report.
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
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell13;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private DetailBand Detail4;
        private DetailReportBand DetailReport4;
        private XRLabel lblPlayerId;
        private DetailBand Detail5;
        private DetailReportBand DetailReport5;
        private XRTable xrTable2;
        /// <summary>
        /// The constructor gives this subreport a TeamShort report, while teamShortPlayer gets a
        /// PlayerTeamShort report.
        /// </summary>
        private XRSubreport teamShort;
        private XRTableRow xrTableRow2;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell14;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell16;
        private XRTableCell xrTableCell17;
        private XRTableCell xrTableCell18;
        private XRTableCell xrTableCell19;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell23;
        private XRLabel xrLabel1;
        private XRLabel xrLabel2;
        private XRLabel xrLabel4;
        private XRLabel lblTeamId;
        private XRLabel xrLabel3;
        private XRLabel xrLabel5;
        private XRLabel xrLabel8;
        private XRLabel xrLabel9;
        private XRLabel xrLabel10;
        private XRLabel xrLabel11;
        private XRLabel xrLabel12;
        private DetailBand Detail6;
        private XRSubreport teamShortPlayer;
        private XRTable xrTable3;
        private XRTableRow xrTableRow3;
        private XRTableCell xrTableCell29;
        private XRTableCell xrTableCell47;
        private XRTableCell xrTableCell30;
        private XRTableCell xrTableCell31;
        private XRTableCell xrTableCell32;
        private XRTableCell xrTableCell33;
        private XRTableCell xrTableCell34;
        private XRTableCell xrTableCell35;
        private XRLabel lblPlayerTeamId;
        private XRLabel xrLabel18;
        private XRLabel xrLabel19;
        private XRLabel xrLabel20;
        private XRLabel xrLabel21;
        private XRLabel xrLabel22;
        private XRLabel xrLabel23;
        private XRLabel xrLabel6;
        /// <summary>
        /// The constructor gives this subreport a TournamentTeams report.
        /// </summary>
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
        private XRTableCell xrTableCell28;
        private XRTableCell xrTableCell41;
        private XRTableCell xrTableCell37;
        private XRTableCell xrTableCell43;
        private XRTableCell xrTableCell46;
        private XRTableCell xrTableCell40;
        private XRCrossBandBox xrCrossBandBox1;
        private XRCrossBandLine xrCrossBandLine2;
        private XRCrossBandLine xrCrossBandLine1;
        /// <summary>
        /// These calculated fields get their expressions from the layout resource, so this class
        /// only holds references to them.
        /// </summary>
        private CalculatedField PlayerName;
        private CalculatedField PlayerPlusMinus;
        private CalculatedField PlayerTeamPlusMinus;
        /// <summary>
        /// This is obtained with GetParameter rather than GetControl, so it refers to the report
        /// parameter of this name declared in the layout.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ReportName;

        /// <summary>
        /// Initializes a new instance of the <see cref="GoalieGWSLeaders"/> class.
        /// </summary>
        public GoalieGWSLeaders()
        {
            // This must come first, because the four subreport fields below stay null until the
            // layout is loaded. Assigning ReportSource before that would throw a
            // NullReferenceException.
            this.InitializeComponent();
            // Each new GoalieGWSLeaders creates fresh nested report objects here, so separate
            // instances of this report do not share subreport instances.
            this.ReportHeader.ReportSource = new Common.TournamentHeader();
            this.teamShort.ReportSource = new Common.TeamShort();
            this.teamShortPlayer.ReportSource = new Common.PlayerTeamShort();
            this.tournamentTeams.ReportSource = new Common.TournamentTeams();
        }

        /// <summary>
        /// The string passed to ReportInitializer names the embedded .repx resource that holds the
        /// layout. It has to match that resource's full name, so it must change if the file or its
        /// namespace moves.
        /// </summary>
        private void InitializeComponent()
        {
            var initializer = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Tournament.Players.Goalies.GoalieGWSLeaders.repx");
            this.Detail = initializer.GetControl<DetailBand>("Detail");
            this.TopMargin = initializer.GetControl<TopMarginBand>("TopMargin");
            this.BottomMargin = initializer.GetControl<BottomMarginBand>("BottomMargin");
            this.PageHeader = initializer.GetControl<PageHeaderBand>("PageHeader");
            this.DetailReport = initializer.GetControl<DetailReportBand>("DetailReport");
            this.PageFooter = initializer.GetControl<PageFooterBand>("PageFooter");
            this.ReportHeader = initializer.GetControl<XRSubreport>("ReportHeader");
            this.Detail1 = initializer.GetControl<DetailBand>("Detail1");
            this.DetailReport1 = initializer.GetControl<DetailReportBand>("DetailReport1");
            this.GroupFooter2 = initializer.GetControl<GroupFooterBand>("GroupFooter2");
            this.Detail2 = initializer.GetControl<DetailBand>("Detail2");
            this.DetailReport2 = initializer.GetControl<DetailReportBand>("DetailReport2");
            this.Detail3 = initializer.GetControl<DetailBand>("Detail3");
            this.DetailReport3 = initializer.GetControl<DetailReportBand>("DetailReport3");
            this.GroupFooter1 = initializer.GetControl<GroupFooterBand>("GroupFooter1");
            this.xrTable1 = initializer.GetControl<XRTable>("xrTable1");
            this.xrTableRow1 = initializer.GetControl<XRTableRow>("xrTableRow1");
            this.xrTableCell1 = initializer.GetControl<XRTableCell>("xrTableCell1");
            this.xrTableCell4 = initializer.GetControl<XRTableCell>("xrTableCell4");
            this.xrTableCell2 = initializer.GetControl<XRTableCell>("xrTableCell2");
            this.xrTableCell5 = initializer.GetControl<XRTableCell>("xrTableCell5");
            this.xrTableCell6 = initializer.GetControl<XRTableCell>("xrTableCell6");
            this.xrTableCell7 = initializer.GetControl<XRTableCell>("xrTableCell7");
            this.xrTableCell3 = initializer.GetControl<XRTableCell>("xrTableCell3");
            this.xrTableCell12 = initializer.GetControl<XRTableCell>("xrTableCell12");
            this.xrTableCell13 = initializer.GetControl<XRTableCell>("xrTableCell13");
            this.xrTableCell9 = initializer.GetControl<XRTableCell>("xrTableCell9");
            this.xrTableCell10 = initializer.GetControl<XRTableCell>("xrTableCell10");
            this.Detail4 = initializer.GetControl<DetailBand>("Detail4");
            this.DetailReport4 = initializer.GetControl<DetailReportBand>("DetailReport4");
            this.lblPlayerId = initializer.GetControl<XRLabel>("lblPlayerId");
            this.Detail5 = initializer.GetControl<DetailBand>("Detail5");
            this.DetailReport5 = initializer.GetControl<DetailReportBand>("DetailReport5");
            this.xrTable2 = initializer.GetControl<XRTable>("xrTable2");
            this.teamShort = initializer.GetControl<XRSubreport>("teamShort");
            this.xrTableRow2 = initializer.GetControl<XRTableRow>("xrTableRow2");
            this.xrTableCell8 = initializer.GetControl<XRTableCell>("xrTableCell8");
            this.xrTableCell14 = initializer.GetControl<XRTableCell>("xrTableCell14");
            this.xrTableCell15 = initializer.GetControl<XRTableCell>("xrTableCell15");
            this.xrTableCell16 = initializer.GetControl<XRTableCell>("xrTableCell16");
            this.xrTableCell17 = initializer.GetControl<XRTableCell>("xrTableCell17");
            this.xrTableCell18 = initializer.GetControl<XRTableCell>("xrTableCell18");
            this.xrTableCell19 = initializer.GetControl<XRTableCell>("xrTableCell19");
            this.xrTableCell20 = initializer.GetControl<XRTableCell>("xrTableCell20");
            this.xrTableCell21 = initializer.GetControl<XRTableCell>("xrTableCell21");
            this.xrTableCell22 = initializer.GetControl<XRTableCell>("xrTableCell22");
            this.xrTableCell23 = initializer.GetControl<XRTableCell>("xrTableCell23");
            this.xrLabel1 = initializer.GetControl<XRLabel>("xrLabel1");
            this.xrLabel2 = initializer.GetControl<XRLabel>("xrLabel2");
            this.xrLabel4 = initializer.GetControl<XRLabel>("xrLabel4");
            this.lblTeamId = initializer.GetControl<XRLabel>("lblTeamId");
            this.xrLabel3 = initializer.GetControl<XRLabel>("xrLabel3");
            this.xrLabel5 = initializer.GetControl<XRLabel>("xrLabel5");
            this.xrLabel8 = initializer.GetControl<XRLabel>("xrLabel8");
            this.xrLabel9 = initializer.GetControl<XRLabel>("xrLabel9");
            this.xrLabel10 = initializer.GetControl<XRLabel>("xrLabel10");
            this.xrLabel11 = initializer.GetControl<XRLabel>("xrLabel11");
            this.xrLabel12 = initializer.GetControl<XRLabel>("xrLabel12");
            this.Detail6 = initializer.GetControl<DetailBand>("Detail6");
            this.teamShortPlayer = initializer.GetControl<XRSubreport>("teamShortPlayer");
            this.xrTable3 = initializer.GetControl<XRTable>("xrTable3");
            this.xrTableRow3 = initializer.GetControl<XRTableRow>("xrTableRow3");
            this.xrTableCell29 = initializer.GetControl<XRTableCell>("xrTableCell29");
            this.xrTableCell47 = initializer.GetControl<XRTableCell>("xrTableCell47");
            this.xrTableCell30 = initializer.GetControl<XRTableCell>("xrTableCell30");
            this.xrTableCell31 = initializer.GetControl<XRTableCell>("xrTableCell31");
            this.xrTableCell32 = initializer.GetControl<XRTableCell>("xrTableCell32");
            this.xrTableCell33 = initializer.GetControl<XRTableCell>("xrTableCell33");
            this.xrTableCell34 = initializer.GetControl<XRTableCell>("xrTableCell34");
            this.xrTableCell35 = initializer.GetControl<XRTableCell>("xrTableCell35");
            this.lblPlayerTeamId = initializer.GetControl<XRLabel>("lblPlayerTeamId");
            this.xrLabel18 = initializer.GetControl<XRLabel>("xrLabel18");
            this.xrLabel19 = initializer.GetControl<XRLabel>("xrLabel19");
            this.xrLabel20 = initializer.GetControl<XRLabel>("xrLabel20");
            this.xrLabel21 = initializer.GetControl<XRLabel>("xrLabel21");
            this.xrLabel22 = initializer.GetControl<XRLabel>("xrLabel22");
            this.xrLabel23 = initializer.GetControl<XRLabel>("xrLabel23");
            this.xrLabel6 = initializer.GetControl<XRLabel>("xrLabel6");
            this.tournamentTeams = initializer.GetControl<XRSubreport>("tournamentTeams");
            this.xrTable4 = initializer.GetControl<XRTable>("xrTable4");
            this.xrLabel7 = initializer.GetControl<XRLabel>("xrLabel7");
            this.xrTableRow4 = initializer.GetControl<XRTableRow>("xrTableRow4");
            this.xrTableRow5 = initializer.GetControl<XRTableRow>("xrTableRow5");
            this.xrTableCell25 = initializer.GetControl<XRTableCell>("xrTableCell25");
            this.xrTableCell38 = initializer.GetControl<XRTableCell>("xrTableCell38");
            this.xrTableCell26 = initializer.GetControl<XRTableCell>("xrTableCell26");
            this.xrTableCell42 = initializer.GetControl<XRTableCell>("xrTableCell42");
            this.xrTableCell45 = initializer.GetControl<XRTableCell>("xrTableCell45");
            this.xrTableCell39 = initializer.GetControl<XRTableCell>("xrTableCell39");
            this.xrTableCell28 = initializer.GetControl<XRTableCell>("xrTableCell28");
            this.xrTableCell41 = initializer.GetControl<XRTableCell>("xrTableCell41");
            this.xrTableCell37 = initializer.GetControl<XRTableCell>("xrTableCell37");
            this.xrTableCell43 = initializer.GetControl<XRTableCell>("xrTableCell43");
            this.xrTableCell46 = initializer.GetControl<XRTableCell>("xrTableCell46");
            this.xrTableCell40 = initializer.GetControl<XRTableCell>("xrTableCell40");
            this.xrCrossBandBox1 = initializer.GetControl<XRCrossBandBox>("xrCrossBandBox1");
            this.xrCrossBandLine2 = initializer.GetControl<XRCrossBandLine>("xrCrossBandLine2");
            this.xrCrossBandLine1 = initializer.GetControl<XRCrossBandLine>("xrCrossBandLine1");
            this.ReportName = initializer.GetParameter("ReportName");
            this.PlayerName = initializer.GetCalculatedField("PlayerName");
            this.PlayerPlusMinus = initializer.GetCalculatedField("PlayerPlusMinus");
            this.PlayerTeamPlusMinus = initializer.GetCalculatedField("PlayerTeamPlusMinus");
        }
    }
}
