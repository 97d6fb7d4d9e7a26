#pragma warning disable 1591

namespace RENTELIO.Reports.Tournament.Teams {
    using DevExpress.XtraReports.Parameters;
    using DevExpress.XtraReports.UI;
    
    
    public partial class PowerplayPenaltyKilling : DevExpress.XtraReports.UI.XtraReport {
        /// <summary>
        /// Detail, margin, page header and page footer are the report's top-level bands, while each
        /// DetailReportBand is a nested report with bands of its own. The numbered Detail and
        /// DetailReport names do not show which detail band sits inside which detail report, so
        /// check a band's parent before moving controls between bands.
        /// </summary>
        private DetailBand Detail;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private PageHeaderBand PageHeader;
        private DetailReportBand DetailReport;
        private PageFooterBand PageFooter;
        /// <summary>
        /// Despite its name, ReportHeader is an XRSubreport control, which embeds another report,
        /// and not a ReportHeaderBand.
        /// </summary>
        private XRSubreport ReportHeader;
        private DetailBand Detail1;
        private DetailReportBand DetailReport6;
        private DetailBand Detail7;
        private DetailReportBand DetailReport7;
        private DetailReportBand DetailReport4;
        private DetailBand Detail8;
        /// <summary>
        /// A GroupFooterBand prints after the rows of its group. Two are declared here,
        /// GroupFooter1 and GroupFooter2.
        /// </summary>
        private GroupFooterBand GroupFooter1;
        private DetailReportBand DetailReport1;
        /// <summary>
        /// Table rows and cells are declared as flat lists rather than grouped under their tables,
        /// so a cell's table and row have to be read from the layout, not inferred from its number.
        /// </summary>
        private XRTable xrTable1;
        private XRTableRow xrTableRow2;
        private XRTableRow xrTableRow1;
        private XRTableCell xrTableCell14;
        private XRTableCell xrTableCell1;
        private XRTableCell xrTableCell2;
        private XRTableCell xrTableCell5;
        private XRTableCell xrTableCell6;
        private XRTableCell xrTableCell7;
        private XRTableCell xrTableCell3;
        private XRTableCell xrTableCell12;
        private XRTableCell xrTableCell13;
        private XRTableCell xrTableCell112;
        private XRLabel xrLabel2;
        private XRTable xrTable6;
        private XRTableRow xrTableRow8;
        private XRTableRow xrTableRow10;
        private XRTableCell xrTableCell58;
        private XRTableCell xrTableCell59;
        private XRTableCell xrTableCell60;
        private XRTableCell xrTableCell61;
        private XRTableCell xrTableCell62;
        private XRTableCell xrTableCell63;
        private XRTableCell xrTableCell64;
        private XRTableCell xrTableCell113;
        private XRTableCell xrTableCell23;
        private XRTableCell xrTableCell65;
        private XRTableCell xrTableCell66;
        private XRTableCell xrTableCell67;
        private XRTableCell xrTableCell68;
        private XRTableCell xrTableCell69;
        private XRTableCell xrTableCell70;
        private XRTableCell xrTableCell114;
        private DetailBand Detail2;
        private DetailReportBand DetailReport2;
        /// <summary>
        /// lblTeamId, and lblGkTeamId further down, are plain XRLabel fields. Their names are the
        /// only link to a team id in this file.
        /// </summary>
        private XRLabel lblTeamId;
        private DetailBand Detail3;
        private DetailReportBand DetailReport3;
        private DetailBand Detail4;
        private XRTable xrTable5;
        private XRTableRow xrTableRow6;
        private XRTableCell xrTableCell4;
        private XRTableCell xrTableCell9;
        private XRTableCell xrTableCell10;
        private XRTableCell xrTableCell11;
        private XRTableCell xrTableCell48;
        private XRTableCell xrTableCell49;
        private XRTableCell xrTableCell50;
        private XRTableCell xrTableCell51;
        private XRTableCell xrTableCell111;
        private DetailBand Detail5;
        private DetailReportBand DetailReport5;
        private GroupFooterBand GroupFooter2;
        private XRTable xrTable2;
        private XRTableRow xrTableRow3;
        private XRTableRow xrTableRow7;
        private XRTableCell xrTableCell8;
        private XRTableCell xrTableCell15;
        private XRTableCell xrTableCell16;
        private XRTableCell xrTableCell17;
        private XRTableCell xrTableCell18;
        private XRTableCell xrTableCell19;
        private XRTableCell xrTableCell20;
        private XRTableCell xrTableCell21;
        private XRTableCell xrTableCell22;
        private XRTableCell xrTableCell24;
        private DetailBand Detail6;
        private DetailReportBand DetailReport8;
        private XRLabel lblGkTeamId;
        private DetailBand Detail9;
        private DetailReportBand DetailReport9;
        private DetailBand Detail10;
        private DetailReportBand DetailReport10;
        private DetailBand Detail11;
        private XRTable xrTable3;
        private XRTableRow xrTableRow9;
        private XRTableCell xrTableCell29;
        private XRTableCell xrTableCell31;
        private XRTableCell xrTableCell34;
        private XRTableCell xrTableCell35;
        private XRTableCell xrTableCell36;
        private XRTableCell xrTableCell47;
        private XRTableCell xrTableCell52;
        private XRTableCell xrTableCell53;
        private XRTableCell xrTableCell54;
        private XRLabel xrLabel1;
        private XRTable xrTable7;
        private XRTableRow xrTableRow11;
        private XRTableRow xrTableRow12;
        private XRTableCell xrTableCell71;
        private XRTableCell xrTableCell72;
        private XRTableCell xrTableCell73;
        private XRTableCell xrTableCell74;
        private XRTableCell xrTableCell75;
        private XRTableCell xrTableCell76;
        private XRTableCell xrTableCell77;
        private XRTableCell xrTableCell91;
        private XRTableCell xrTableCell78;
        private XRTableCell xrTableCell79;
        private XRTableCell xrTableCell80;
        private XRTableCell xrTableCell81;
        private XRTableCell xrTableCell82;
        private XRTableCell xrTableCell83;
        private XRTableCell xrTableCell84;
        private XRTableCell xrTableCell92;
        private XRTable xrTable4;
        private XRLabel xrLabel7;
        private XRTableRow xrTableRow4;
        private XRTableRow xrTableRow5;
        private XRTableRow xrTableRow13;
        private XRTableRow xrTableRow14;
        private XRTableCell xrTableCell25;
        private XRTableCell xrTableCell38;
        private XRTableCell xrTableCell26;
        private XRTableCell xrTableCell42;
        private XRTableCell xrTableCell45;
        private XRTableCell xrTableCell39;
        private XRTableCell xrTableCell44;
        private XRTableCell xrTableCell27;
        private XRTableCell xrTableCell28;
        private XRTableCell xrTableCell41;
        private XRTableCell xrTableCell37;
        private XRTableCell xrTableCell43;
        private XRTableCell xrTableCell46;
        private XRTableCell xrTableCell40;
        private XRTableCell xrTableCell99;
        private XRTableCell xrTableCell100;
        private XRTableCell xrTableCell93;
        private XRTableCell xrTableCell94;
        private XRTableCell xrTableCell95;
        private XRTableCell xrTableCell96;
        private XRTableCell xrTableCell97;
        private XRTableCell xrTableCell98;
        private XRTableCell xrTableCell102;
        private XRTableCell xrTableCell101;
        private XRTableCell xrTableCell103;
        private XRTableCell xrTableCell104;
        private XRTableCell xrTableCell105;
        private XRTableCell xrTableCell106;
        private XRTableCell xrTableCell107;
        private XRTableCell xrTableCell108;
        private XRTableCell xrTableCell109;
        private XRTableCell xrTableCell110;
        /// <summary>
        /// An XRCrossBandBox draws a single frame that starts in one band and ends in another.
        /// Removing or resizing either end band therefore changes where the frame runs.
        /// </summary>
        private XRCrossBandBox xrCrossBandBox2;
        private XRCrossBandBox xrCrossBandBox1;
        /// <summary>
        /// A CalculatedField computes its value from an expression for each data row. This lets
        /// PlayerName, PlayerPlusMinus and PlayerTeamPlusMinus be bound like data columns even
        /// though they are not stored in the source.
        /// </summary>
        private CalculatedField PlayerName;
        private CalculatedField PlayerPlusMinus;
        private CalculatedField PlayerTeamPlusMinus;
        /// <summary>
        /// ReportName is a report Parameter that expressions and bindings can read and that callers
        /// can set before the report is created.
        /// </summary>
        private Parameter ReportName;
        
        /// <summary>
        /// Calls InitializeComponent and nothing else, so a new instance has only what that call
        /// builds. The fields should not be used before it returns.
        /// </summary>
        public PowerplayPenaltyKilling() {
            this.InitializeComponent();
        }
    }
}
#pragma warning restore 1591
