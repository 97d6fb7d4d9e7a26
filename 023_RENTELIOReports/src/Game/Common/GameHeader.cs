/*
 * Loads a game header report layout from an embedded resource and binds its bands, table cells,
 * labels, pictures, parameters and calculated fields to these fields by name. The linesmen and
 * referees subreports each get their own GameReferees instance as their source.
 */
using DevExpress.XtraReports;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Game.Common;

public class GameHeader : ImageReportBase
{
    private DetailBand Detail;
    private TopMarginBand TopMargin;
    private BottomMarginBand BottomMargin;
    private DetailReportBand DetailReport;
    private DetailBand Detail1;
    private XRSubreport OfficialLinesmen;
    private XRSubreport OfficialReferees;
    private XRTable xrTable1;
    private XRTableRow xrTableRow2;
    private XRTableCell xrTableCell4;
    private XRTableCell xrTableCell5;
    private XRTableCell xrTableCell6;
    private XRPictureBox imgOrganizer;
    private XRTable xrTable2;
    private XRLabel xrLabel1;
    private XRTableRow xrTableRow1;
    private XRTableRow xrTableRow3;
    private XRTableRow xrTableRow4;
    private XRTableRow xrTableRow5;
    private XRTableRow xrTableRow7;
    private XRTableCell xrTableCell1;
    private XRLabel xrLabel3;
    private XRTableCell xrTableCell7;
    private XRLabel xrLabel22;
    private XRTableCell xrTableCell10;
    private XRLabel xrLabel23;
    private XRTableCell xrTableCell13;
    private XRLabel xrLabel2;
    private XRTableCell xrTableCell19;
    private XRLabel xrLabel4;
    private XRPictureBox imgTournament;
    private XRLabel xrLabel5;
    /// <summary>
    /// Calculated fields defined in the layout, looked up by these same names at the end of
    /// InitializeComponent.
    /// </summary>
    private CalculatedField DisplayGroup;
    private CalculatedField DisplayGameTeams;
    private CalculatedField DisplayGameDateTime;
    private CalculatedField DisplayGroupNumber;
    private CalculatedField DisplayGameNo;
    private CalculatedField DisplayPrintDate;
    private Parameter pReportHeader;
    private Parameter Linesmentype;
    private Parameter RefereeType;
    private Parameter RefereeLabel;
    private Parameter LinesmanLabel;

    public GameHeader()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Every lookup uses a name from the layout resource, so renaming an element there means
    /// changing its string here too.
    /// </summary>
    private void InitializeComponent()
    {
        ReportInitializer initializer = new ReportInitializer(this, "RENTELIO.Reports.Game.Common.GameHeader.repx");

        Detail = initializer.GetControl<DetailBand>("Detail");
        TopMargin = initializer.GetControl<TopMarginBand>("TopMargin");
        BottomMargin = initializer.GetControl<BottomMarginBand>("BottomMargin");
        DetailReport = initializer.GetControl<DetailReportBand>("DetailReport");
        Detail1 = initializer.GetControl<DetailBand>("Detail1");

        OfficialLinesmen = initializer.GetControl<XRSubreport>("OfficialLinesmen");
        OfficialLinesmen.ReportSource = new GameReferees();
        OfficialReferees = initializer.GetControl<XRSubreport>("OfficialReferees");
        OfficialReferees.ReportSource = new GameReferees();

        xrTable1 = initializer.GetControl<XRTable>("xrTable1");
        xrTableRow2 = initializer.GetControl<XRTableRow>("xrTableRow2");
        xrTableCell4 = initializer.GetControl<XRTableCell>("xrTableCell4");
        xrTableCell5 = initializer.GetControl<XRTableCell>("xrTableCell5");
        xrTableCell6 = initializer.GetControl<XRTableCell>("xrTableCell6");
        imgOrganizer = initializer.GetControl<XRPictureBox>("imgOrganizer");
        xrTable2 = initializer.GetControl<XRTable>("xrTable2");
        xrLabel1 = initializer.GetControl<XRLabel>("xrLabel1");
        xrTableRow1 = initializer.GetControl<XRTableRow>("xrTableRow1");
        xrTableRow3 = initializer.GetControl<XRTableRow>("xrTableRow3");
        xrTableRow4 = initializer.GetControl<XRTableRow>("xrTableRow4");
        xrTableRow5 = initializer.GetControl<XRTableRow>("xrTableRow5");
        xrTableRow7 = initializer.GetControl<XRTableRow>("xrTableRow7");
        xrTableCell1 = initializer.GetControl<XRTableCell>("xrTableCell1");
        xrLabel3 = initializer.GetControl<XRLabel>("xrLabel3");
        xrTableCell7 = initializer.GetControl<XRTableCell>("xrTableCell7");
        xrLabel22 = initializer.GetControl<XRLabel>("xrLabel22");
        xrTableCell10 = initializer.GetControl<XRTableCell>("xrTableCell10");
        xrLabel23 = initializer.GetControl<XRLabel>("xrLabel23");
        xrTableCell13 = initializer.GetControl<XRTableCell>("xrTableCell13");
        xrLabel2 = initializer.GetControl<XRLabel>("xrLabel2");
        xrTableCell19 = initializer.GetControl<XRTableCell>("xrTableCell19");
        xrLabel4 = initializer.GetControl<XRLabel>("xrLabel4");
        imgTournament = initializer.GetControl<XRPictureBox>("imgTournament");
        xrLabel5 = initializer.GetControl<XRLabel>("xrLabel5");

        pReportHeader = initializer.GetParameter("pReportHeader");
        Linesmentype = initializer.GetParameter("Linesmentype");
        RefereeType = initializer.GetParameter("RefereeType");
        RefereeLabel = initializer.GetParameter("RefereeLabel");
        LinesmanLabel = initializer.GetParameter("LinesmanLabel");

        DisplayGroup = initializer.GetCalculatedField("DisplayGroup");
        DisplayGameTeams = initializer.GetCalculatedField("DisplayGameTeams");
        DisplayGameDateTime = initializer.GetCalculatedField("DisplayGameDateTime");
        DisplayGroupNumber = initializer.GetCalculatedField("DisplayGroupNumber");
        DisplayGameNo = initializer.GetCalculatedField("DisplayGameNo");
        DisplayPrintDate = initializer.GetCalculatedField("DisplayPrintDate");
    }
}
