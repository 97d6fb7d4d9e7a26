/*
 * A DevExpress XtraReport whose bands, tables, labels, subreports, calculated fields and one
 * parameter are defined in a named .repx layout resource rather than in code. The constructor runs
 * InitializeComponent, which builds a ReportInitializer from this report and the resource name and
 * then fetches each element by its name into a typed field. Four subreport placeholders from the
 * layout are each given a new instance of another report class as their source: TournamentHeader,
 * TeamShort, PlayerTeamShort and TournamentTeams. Layout, bindings and expressions come from the
 * resource, so this class only exposes them to code.
 */
namespace RENTELIO.Reports.Tournament.Players.Goalies
{
    /// <summary>
    /// Holds no data or logic of its own; all behaviour of the report comes from the loaded layout
    /// and the four nested report classes.
    /// </summary>
    public class GoalieGAAOveraged : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Fields stay null until InitializeComponent runs; each is filled with the element found
        /// under its own name in the layout resource, so renaming a field here without renaming it
        /// in the .repx breaks the lookup.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        /// <summary>
        /// Despite its band-like name, this is an XRSubreport control, and its source is set to a
        /// TournamentHeader report rather than being a report header band.
        /// </summary>
        private DevExpress.XtraReports.UI.XRSubreport ReportHeader;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter2;
        private DevExpress.XtraReports.UI.DetailBand Detail2;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport2;
        private DevExpress.XtraReports.UI.DetailBand Detail3;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport3;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        /// <summary>
        /// The table, row and cell fields mirror the layout structure by name only; which cells
        /// belong to which row or band is decided by the resource, not by this code.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell58;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell55;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell49;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell50;
        private DevExpress.XtraReports.UI.DetailBand Detail4;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport4;
        private DevExpress.XtraReports.UI.GroupHeaderBand GroupHeader1;
        private DevExpress.XtraReports.UI.XRLabel lblPlayerId;
        private DevExpress.XtraReports.UI.DetailBand Detail5;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport5;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        /// <summary>
        /// Gets a new TeamShort instance as its source during initialization, so each
        /// GoalieGAAOveraged object owns its own nested report.
        /// </summary>
        private DevExpress.XtraReports.UI.XRSubreport teamShort;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell14;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell59;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell16;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell18;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell19;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell20;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell56;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell21;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell22;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell23;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell48;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell51;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell24;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.XRLabel lblTeamId;
        private DevExpress.XtraReports.UI.DetailBand Detail6;
        /// <summary>
        /// Given a PlayerTeamShort report as its source, a different class from the one used by
        /// teamShort.
        /// </summary>
        private DevExpress.XtraReports.UI.XRSubreport teamShortPlayer;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell29;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell47;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell30;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell31;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell32;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell57;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell52;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell33;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell34;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell54;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell53;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell35;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell36;
        private DevExpress.XtraReports.UI.XRLabel lblPlayerTeamId;
        private DevExpress.XtraReports.UI.XRLabel lblRanked;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        /// <summary>
        /// Given a TournamentTeams report as its source during initialization.
        /// </summary>
        private DevExpress.XtraReports.UI.XRSubreport tournamentTeams;
        private DevExpress.XtraReports.UI.XRTable xrTable4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell25;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell38;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell26;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell42;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell72;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell73;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell45;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell39;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell44;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell27;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell64;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell67;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell28;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell41;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell37;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell43;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell46;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell40;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell75;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell74;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell71;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell70;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell65;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell68;
        /// <summary>
        /// Cross-band controls are declared at report level in the layout and are fetched the same
        /// way as the band controls.
        /// </summary>
        private DevExpress.XtraReports.UI.XRCrossBandBox xrCrossBandBox1;
        private DevExpress.XtraReports.UI.XRCrossBandLine xrCrossBandLine2;
        private DevExpress.XtraReports.UI.XRCrossBandLine xrCrossBandLine1;
        /// <summary>
        /// The calculated fields are fetched by name only; their expressions and data members live
        /// in the layout resource and are not set here.
        /// </summary>
        private DevExpress.XtraReports.UI.CalculatedField PlayerName;
        private DevExpress.XtraReports.UI.CalculatedField PlayerPlusMinus;
        private DevExpress.XtraReports.UI.CalculatedField PlayerTeamPlusMinus;
        private DevExpress.XtraReports.UI.CalculatedField groupGoalies;
        private DevExpress.XtraReports.UI.CalculatedField sortGoalies;
        /// <summary>
        /// Fetched with GetParameter rather than GetControl; no value is assigned here, so callers
        /// set it before the report is built.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter ReportName;

        /// <summary>
        /// Every field is ready once the constructor returns, because InitializeComponent runs
        /// before any other member can be used.
        /// </summary>
        public GoalieGAAOveraged()
        {
            // Must run before any field is touched, since all fields and subreport sources are
            // assigned there.
            this.InitializeComponent();
        }

        /// <summary>
        /// Builds the initializer from this report and the resource name, then fetches each element
        /// by name. Each ReportSource is set right after its subreport is fetched, because the
        /// assignment needs a non-null field. A name missing from the resource shows up here,
        /// during construction, not later when the report is printed.
        /// </summary>
        private void InitializeComponent()
        {
            var initializer = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Tournament.Players.Goalies.GoalieGAAOveraged.repx");

            this.Detail = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.TopMargin = initializer.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = initializer.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.PageHeader = initializer.GetControl<DevExpress.XtraReports.UI.PageHeaderBand>("PageHeader");
            this.DetailReport = initializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            this.PageFooter = initializer.GetControl<DevExpress.XtraReports.UI.PageFooterBand>("PageFooter");
            this.ReportHeader = initializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader");
            this.ReportHeader.ReportSource = new RENTELIO.Reports.Tournament.Common.TournamentHeader();
            this.Detail1 = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            this.DetailReport1 = initializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
            this.GroupFooter2 = initializer.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter2");
            this.Detail2 = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
            this.DetailReport2 = initializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport2");
            this.Detail3 = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail3");
            this.DetailReport3 = initializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport3");
            this.GroupFooter1 = initializer.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter1");
            this.xrTable1 = initializer.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable1");
            this.xrTableRow1 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow1");
            this.xrTableCell1 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell1");
            this.xrTableCell4 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell4");
            this.xrTableCell2 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell2");
            this.xrTableCell58 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell58");
            this.xrTableCell5 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell5");
            this.xrTableCell6 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell6");
            this.xrTableCell7 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell7");
            this.xrTableCell3 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell3");
            this.xrTableCell12 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell12");
            this.xrTableCell55 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell55");
            this.xrTableCell13 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell13");
            this.xrTableCell9 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell9");
            this.xrTableCell10 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell10");
            this.xrTableCell11 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell11");
            this.xrTableCell49 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell49");
            this.xrTableCell50 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell50");
            this.Detail4 = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail4");
            this.DetailReport4 = initializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport4");
            this.GroupHeader1 = initializer.GetControl<DevExpress.XtraReports.UI.GroupHeaderBand>("GroupHeader1");
            this.lblPlayerId = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblPlayerId");
            this.Detail5 = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail5");
            this.DetailReport5 = initializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport5");
            this.xrTable2 = initializer.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable2");
            this.teamShort = initializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>("teamShort");
            this.teamShort.ReportSource = new RENTELIO.Reports.Tournament.Common.TeamShort();
            this.xrTableRow2 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow2");
            this.xrTableCell8 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell8");
            this.xrTableCell14 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell14");
            this.xrTableCell15 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell15");
            this.xrTableCell59 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell59");
            this.xrTableCell16 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell16");
            this.xrTableCell17 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell17");
            this.xrTableCell18 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell18");
            this.xrTableCell19 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell19");
            this.xrTableCell20 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell20");
            this.xrTableCell56 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell56");
            this.xrTableCell21 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell21");
            this.xrTableCell22 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell22");
            this.xrTableCell23 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell23");
            this.xrTableCell48 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell48");
            this.xrTableCell51 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell51");
            this.xrTableCell24 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell24");
            this.xrLabel1 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
            this.xrLabel2 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel2");
            this.xrLabel4 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel4");
            this.lblTeamId = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblTeamId");
            this.Detail6 = initializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail6");
            this.teamShortPlayer = initializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>("teamShortPlayer");
            this.teamShortPlayer.ReportSource = new RENTELIO.Reports.Tournament.Common.PlayerTeamShort();
            this.xrTable3 = initializer.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable3");
            this.xrTableRow3 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow3");
            this.xrTableCell29 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell29");
            this.xrTableCell47 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell47");
            this.xrTableCell30 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell30");
            this.xrTableCell31 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell31");
            this.xrTableCell32 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell32");
            this.xrTableCell57 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell57");
            this.xrTableCell52 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell52");
            this.xrTableCell33 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell33");
            this.xrTableCell34 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell34");
            this.xrTableCell54 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell54");
            this.xrTableCell53 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell53");
            this.xrTableCell35 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell35");
            this.xrTableCell36 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell36");
            this.lblPlayerTeamId = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblPlayerTeamId");
            this.lblRanked = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblRanked");
            this.xrLine1 = initializer.GetControl<DevExpress.XtraReports.UI.XRLine>("xrLine1");
            this.xrLabel6 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel6");
            this.tournamentTeams = initializer.GetControl<DevExpress.XtraReports.UI.XRSubreport>("tournamentTeams");
            this.tournamentTeams.ReportSource = new RENTELIO.Reports.Tournament.Common.TournamentTeams();
            this.xrTable4 = initializer.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable4");
            this.xrLabel7 = initializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel7");
            this.xrTableRow4 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow4");
            this.xrTableRow5 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow5");
            this.xrTableCell25 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell25");
            this.xrTableCell38 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell38");
            this.xrTableCell26 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell26");
            this.xrTableCell42 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell42");
            this.xrTableCell72 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell72");
            this.xrTableCell73 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell73");
            this.xrTableCell45 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell45");
            this.xrTableCell39 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell39");
            this.xrTableCell44 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell44");
            this.xrTableCell27 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell27");
            this.xrTableCell64 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell64");
            this.xrTableCell67 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell67");
            this.xrTableCell28 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell28");
            this.xrTableCell41 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell41");
            this.xrTableCell37 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell37");
            this.xrTableCell43 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell43");
            this.xrTableCell46 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell46");
            this.xrTableCell40 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell40");
            this.xrTableCell75 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell75");
            this.xrTableCell74 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell74");
            this.xrTableCell71 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell71");
            this.xrTableCell70 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell70");
            this.xrTableCell65 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell65");
            this.xrTableCell68 = initializer.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell68");
            this.xrCrossBandBox1 = initializer.GetControl<DevExpress.XtraReports.UI.XRCrossBandBox>("xrCrossBandBox1");
            this.xrCrossBandLine2 = initializer.GetControl<DevExpress.XtraReports.UI.XRCrossBandLine>("xrCrossBandLine2");
            this.xrCrossBandLine1 = initializer.GetControl<DevExpress.XtraReports.UI.XRCrossBandLine>("xrCrossBandLine1");
            this.ReportName = initializer.GetParameter("ReportName");
            this.PlayerName = initializer.GetCalculatedField("PlayerName");
            this.PlayerPlusMinus = initializer.GetCalculatedField("PlayerPlusMinus");
            this.PlayerTeamPlusMinus = initializer.GetCalculatedField("PlayerTeamPlusMinus");
            this.groupGoalies = initializer.GetCalculatedField("groupGoalies");
            this.sortGoalies = initializer.GetCalculatedField("sortGoalies");
        }
    }
}
