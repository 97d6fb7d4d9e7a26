/*
 * Builds a printable evaluation form as a DevExpress report whose bands, labels, tables, check
 * boxes and calculated fields are all defined in an embedded .repx layout, not in code. The
 * constructor runs InitializeComponent, which opens that layout by its resource name and binds
 * each private field to the layout item of the same name. Four subreport placeholders get their
 * content at this point, each a new report object: GameHeader, Official, CategoriesSwe and
 * ConsistencySwe. No data source is assigned anywhere in this code.
 */
using RENTELIO.Reports.Game.Common;
using RENTELIO.Statistics.SingleGame;

namespace RENTELIO.Reports.Game.OfficialEvaluation
{
    /// <summary>
    /// Has no behaviour of its own beyond loading its layout; the private fields give typed
    /// references to layout items and stay null until InitializeComponent has run.
    /// </summary>
    public class OfficialEvaluationFormSwe : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary>
        /// Band fields such as this one are plain references into the loaded layout; how bands nest
        /// inside one another comes from the .repx file, not from the order of these declarations.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.PageHeaderBand PageHeader;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.XRLabel lblRefereeType;
        /// <summary>
        /// Despite its name this is a subreport control, not a report-header band;
        /// InitializeComponent fills it with a new GameHeader report.
        /// </summary>
        private DevExpress.XtraReports.UI.XRSubreport ReportHeader;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport2;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport4;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport7;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel23;
        private DevExpress.XtraReports.UI.XRLabel xrLabel22;
        private DevExpress.XtraReports.UI.XRLabel xrLabel14;
        private DevExpress.XtraReports.UI.XRLabel xrLabel3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel2;
        /// <summary>
        /// Filled with a new Official report during initialization, so each instance of this form
        /// carries its own instance of that subreport.
        /// </summary>
        private DevExpress.XtraReports.UI.XRSubreport SubOfficial;
        private DevExpress.XtraReports.UI.XRLabel lblReferee;
        private DevExpress.XtraReports.UI.XRLabel lblSupervisor;
        private DevExpress.XtraReports.UI.DetailBand Detail2;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter3;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        /// <summary>
        /// This code makes no link between these check boxes and the IsDifficult and IsAverage
        /// calculated fields; any binding between them is defined in the layout file.
        /// </summary>
        private DevExpress.XtraReports.UI.XRCheckBox cbDifficult;
        private DevExpress.XtraReports.UI.XRCheckBox cbAverage;
        /// <summary>
        /// Table, row and cell numbers come from the layout's own naming and carry no order;
        /// xrTableRow3 is fetched before xrTableRow1, for example, and several cell numbers are
        /// skipped.
        /// </summary>
        private DevExpress.XtraReports.UI.XRTable xrTable1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow1;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell15;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell16;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell17;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell18;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell19;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell20;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell21;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell1;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell11;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell9;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell2;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell13;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell3;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell12;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell8;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell10;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell14;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell6;
        private DevExpress.XtraReports.UI.XRLabel xrLabel4;
        private DevExpress.XtraReports.UI.DetailBand Detail3;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport3;
        private DevExpress.XtraReports.UI.XRTable xrTable2;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow4;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell22;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell23;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell24;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell25;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell26;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell27;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell28;
        private DevExpress.XtraReports.UI.DetailBand Detail4;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter1;
        private DevExpress.XtraReports.UI.XRTable xrTable3;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow5;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell29;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell30;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell31;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell32;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell33;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell34;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell35;
        private DevExpress.XtraReports.UI.XRLabel xrLabel5;
        private DevExpress.XtraReports.UI.DetailBand Detail5;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport5;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter2;
        private DevExpress.XtraReports.UI.GroupFooterBand GroupFooter4;
        private DevExpress.XtraReports.UI.XRTable xrTable4;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow6;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow7;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell36;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell40;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell41;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell43;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell44;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell45;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell46;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell47;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell48;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell49;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell38;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell50;
        private DevExpress.XtraReports.UI.DetailBand Detail6;
        private DevExpress.XtraReports.UI.XRTable xrTable5;
        private DevExpress.XtraReports.UI.XRTableRow xrTableRow9;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell51;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell52;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell53;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell54;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell55;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell56;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell57;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell58;
        private DevExpress.XtraReports.UI.XRTableCell xrTableCell59;
        private DevExpress.XtraReports.UI.XRLabel xrLabel21;
        private DevExpress.XtraReports.UI.XRLabel xrLabel13;
        private DevExpress.XtraReports.UI.XRLabel xrLabel12;
        private DevExpress.XtraReports.UI.XRLabel xrLabel11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel8;
        private DevExpress.XtraReports.UI.XRLabel xrLabel7;
        private DevExpress.XtraReports.UI.XRLabel xrLabel6;
        /// <summary>
        /// Both this control and subConsistency get fresh report objects as their ReportSource
        /// during initialization, like the other two subreport fields.
        /// </summary>
        private DevExpress.XtraReports.UI.XRSubreport categories;
        private DevExpress.XtraReports.UI.XRSubreport subConsistency;
        private DevExpress.XtraReports.UI.DetailBand Detail8;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport8;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport10;
        private DevExpress.XtraReports.UI.XRLabel xrLabel18;
        private DevExpress.XtraReports.UI.DetailBand Detail9;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport9;
        private DevExpress.XtraReports.UI.XRLabel xrLabel15;
        private DevExpress.XtraReports.UI.DetailBand Detail10;
        private DevExpress.XtraReports.UI.XRLabel lblStrength;
        private DevExpress.XtraReports.UI.DetailBand Detail11;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport11;
        private DevExpress.XtraReports.UI.XRLabel xrLabel16;
        private DevExpress.XtraReports.UI.DetailBand Detail12;
        private DevExpress.XtraReports.UI.XRLabel xrLabel17;
        private DevExpress.XtraReports.UI.DetailBand Detail7;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport12;
        private DevExpress.XtraReports.UI.XRLabel xrLabel20;
        private DevExpress.XtraReports.UI.DetailBand Detail13;
        private DevExpress.XtraReports.UI.XRLabel xrLabel19;
        /// <summary>
        /// These are fetched with GetCalculatedField rather than GetControl because they are not
        /// controls; their expressions are stored in the layout, so changing how a value is
        /// computed means editing the .repx file.
        /// </summary>
        private DevExpress.XtraReports.UI.CalculatedField IsAverage;
        private DevExpress.XtraReports.UI.CalculatedField IsDifficult;
        private DevExpress.XtraReports.UI.CalculatedField OfficialLabel;
        private DevExpress.XtraReports.UI.CalculatedField P1MC;
        private DevExpress.XtraReports.UI.CalculatedField P2MC;
        private DevExpress.XtraReports.UI.CalculatedField P3MC;
        private DevExpress.XtraReports.UI.CalculatedField OTMC;
        /// <summary>
        /// Like the other calculated fields, these three are only fetched during initialization;
        /// nothing in this class reads or sets them afterwards.
        /// </summary>
        private DevExpress.XtraReports.UI.CalculatedField displayStrength;
        private DevExpress.XtraReports.UI.CalculatedField displayImprovement;
        private DevExpress.XtraReports.UI.CalculatedField displayNotes;

        /// <summary>
        /// Every field is null until InitializeComponent returns, so any code added here must come
        /// after that call.
        /// </summary>
        public OfficialEvaluationFormSwe()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the embedded layout named by the fully qualified resource string, then looks up
        /// each item by its design-time name. The string passed for each field is the lookup key
        /// and must match the item's name in the layout, so renaming a control there means changing
        /// the string here too. Each subreport's ReportSource is set right after its control is
        /// fetched, because the assignment needs the field to be filled first. Calculated fields
        /// are fetched last, after every control.
        /// </summary>
        private void InitializeComponent()
        {
            var layout = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.OfficialEvaluation.OfficialEvaluationFormSwe.repx");

            Detail = layout.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            TopMargin = layout.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            BottomMargin = layout.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            PageHeader = layout.GetControl<DevExpress.XtraReports.UI.PageHeaderBand>("PageHeader");
            DetailReport = layout.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            lblRefereeType = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblRefereeType");
            ReportHeader = layout.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader");
            ReportHeader.ReportSource = new GameHeader();
            Detail1 = layout.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            DetailReport1 = layout.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
            DetailReport2 = layout.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport2");
            DetailReport4 = layout.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport4");
            DetailReport7 = layout.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport7");
            DetailReport6 = layout.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport6");
            xrLabel23 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel23");
            xrLabel22 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel22");
            xrLabel14 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel14");
            xrLabel3 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel3");
            xrLabel2 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel2");
            SubOfficial = layout.GetControl<DevExpress.XtraReports.UI.XRSubreport>("SubOfficial");
            SubOfficial.ReportSource = new Official();
            lblReferee = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblReferee");
            lblSupervisor = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblSupervisor");
            Detail2 = layout.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
            GroupFooter3 = layout.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter3");
            xrLabel1 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
            cbDifficult = layout.GetControl<DevExpress.XtraReports.UI.XRCheckBox>("cbDifficult");
            cbAverage = layout.GetControl<DevExpress.XtraReports.UI.XRCheckBox>("cbAverage");
            xrTable1 = layout.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable1");
            xrTableRow3 = layout.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow3");
            xrTableRow1 = layout.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow1");
            xrTableRow2 = layout.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow2");
            xrTableCell15 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell15");
            xrTableCell16 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell16");
            xrTableCell17 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell17");
            xrTableCell18 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell18");
            xrTableCell19 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell19");
            xrTableCell20 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell20");
            xrTableCell21 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell21");
            xrTableCell1 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell1");
            xrTableCell11 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell11");
            xrTableCell7 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell7");
            xrTableCell9 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell9");
            xrTableCell2 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell2");
            xrTableCell13 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell13");
            xrTableCell3 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell3");
            xrTableCell4 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell4");
            xrTableCell12 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell12");
            xrTableCell8 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell8");
            xrTableCell10 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell10");
            xrTableCell5 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell5");
            xrTableCell14 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell14");
            xrTableCell6 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell6");
            xrLabel4 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel4");
            Detail3 = layout.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail3");
            DetailReport3 = layout.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport3");
            xrTable2 = layout.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable2");
            xrTableRow4 = layout.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow4");
            xrTableCell22 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell22");
            xrTableCell23 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell23");
            xrTableCell24 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell24");
            xrTableCell25 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell25");
            xrTableCell26 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell26");
            xrTableCell27 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell27");
            xrTableCell28 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell28");
            Detail4 = layout.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail4");
            GroupFooter1 = layout.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter1");
            xrTable3 = layout.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable3");
            xrTableRow5 = layout.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow5");
            xrTableCell29 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell29");
            xrTableCell30 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell30");
            xrTableCell31 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell31");
            xrTableCell32 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell32");
            xrTableCell33 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell33");
            xrTableCell34 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell34");
            xrTableCell35 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell35");
            xrLabel5 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel5");
            Detail5 = layout.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail5");
            DetailReport5 = layout.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport5");
            GroupFooter2 = layout.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter2");
            GroupFooter4 = layout.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter4");
            xrTable4 = layout.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable4");
            xrTableRow6 = layout.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow6");
            xrTableRow7 = layout.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow7");
            xrTableCell36 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell36");
            xrTableCell40 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell40");
            xrTableCell41 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell41");
            xrTableCell43 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell43");
            xrTableCell44 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell44");
            xrTableCell45 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell45");
            xrTableCell46 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell46");
            xrTableCell47 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell47");
            xrTableCell48 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell48");
            xrTableCell49 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell49");
            xrTableCell38 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell38");
            xrTableCell50 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell50");
            Detail6 = layout.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail6");
            xrTable5 = layout.GetControl<DevExpress.XtraReports.UI.XRTable>("xrTable5");
            xrTableRow9 = layout.GetControl<DevExpress.XtraReports.UI.XRTableRow>("xrTableRow9");
            xrTableCell51 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell51");
            xrTableCell52 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell52");
            xrTableCell53 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell53");
            xrTableCell54 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell54");
            xrTableCell55 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell55");
            xrTableCell56 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell56");
            xrTableCell57 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell57");
            xrTableCell58 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell58");
            xrTableCell59 = layout.GetControl<DevExpress.XtraReports.UI.XRTableCell>("xrTableCell59");
            xrLabel21 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel21");
            xrLabel13 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel13");
            xrLabel12 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel12");
            xrLabel11 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel11");
            xrLabel10 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel10");
            xrLabel9 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel9");
            xrLabel8 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel8");
            xrLabel7 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel7");
            xrLabel6 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel6");
            categories = layout.GetControl<DevExpress.XtraReports.UI.XRSubreport>("categories");
            categories.ReportSource = new CategoriesSwe();
            subConsistency = layout.GetControl<DevExpress.XtraReports.UI.XRSubreport>("subConsistency");
            subConsistency.ReportSource = new ConsistencySwe();
            Detail8 = layout.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail8");
            DetailReport8 = layout.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport8");
            DetailReport10 = layout.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport10");
            xrLabel18 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel18");
            Detail9 = layout.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail9");
            DetailReport9 = layout.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport9");
            xrLabel15 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel15");
            Detail10 = layout.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail10");
            lblStrength = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblStrength");
            Detail11 = layout.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail11");
            DetailReport11 = layout.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport11");
            xrLabel16 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel16");
            Detail12 = layout.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail12");
            xrLabel17 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel17");
            Detail7 = layout.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail7");
            DetailReport12 = layout.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport12");
            xrLabel20 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel20");
            Detail13 = layout.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail13");
            xrLabel19 = layout.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel19");

            IsAverage = layout.GetCalculatedField("IsAverage");
            IsDifficult = layout.GetCalculatedField("IsDifficult");
            OfficialLabel = layout.GetCalculatedField("OfficialLabel");
            P1MC = layout.GetCalculatedField("P1MC");
            P2MC = layout.GetCalculatedField("P2MC");
            P3MC = layout.GetCalculatedField("P3MC");
            OTMC = layout.GetCalculatedField("OTMC");
            displayStrength = layout.GetCalculatedField("displayStrength");
            displayImprovement = layout.GetCalculatedField("displayImprovement");
            displayNotes = layout.GetCalculatedField("displayNotes");
        }
    }
}
