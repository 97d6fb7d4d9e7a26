/*
 * Defines the guest lineup report, looking up its bands, header table, position labels and
 * calculated fields by name from the LineupGuest.repx resource. Five position subreports each get
 * a new LinePlayer, Goalies gets a LineGK and LineExtra gets a LineExtraPlayers. One constructor
 * call therefore builds eleven report objects: this one, five LinePlayer, a LineGK with its three
 * LinePlayer, and a LineExtraPlayers.
 */
namespace RENTELIO.Reports.Game.LineUp
{
    using DevExpress.XtraReports;
    using DevExpress.XtraReports.UI;
    
    public class LineupGuest : DevExpress.XtraReports.UI.XtraReport
    {
        private DetailBand Detail;
        
        private TopMarginBand TopMargin;
        
        private BottomMarginBand BottomMargin;
        
        private DetailReportBand DetailReport;

        private XRTable tableHeader;

        private XRTableRow tableRow1;

        private XRTableCell tableCell1;

        private XRLabel label12;

        private XRLabel label5;

        private DetailBand Detail1;

        private DetailReportBand DetailReport1;

        private GroupHeaderBand GroupHeader1;

        private GroupFooterBand GroupFooter1;

        private DetailBand Detail2;

        private GroupHeaderBand GroupHeader2;

        private GroupFooterBand GroupFooter2;

        /// <summary>
        /// Assigned a fresh LinePlayer in InitializeComponent right after lookup, as are playerRD,
        /// playerLW, playerCE and playerRW, so no two slots share a report object.
        /// </summary>
        private XRSubreport playerLD;

        private XRSubreport playerRD;

        private XRSubreport playerLW;

        private XRSubreport playerCE;

        private XRSubreport playerRW;

        private XRLabel xrLabel1;

        private XRLabel lblRW;

        private XRLabel lblRD;

        private XRLabel lblLD;

        private XRLabel lblCE;

        private XRLabel lblLW;

        private XRSubreport Goalies;

        private XRSubreport LineExtra;

        private CalculatedField DisplayLine;

        private CalculatedField DisplayNameTeam;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LineupGuest"/> class with a default layout.
        /// </summary>
        public LineupGuest()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
    ReportInitializer d = new ReportInitializer(this, "RENTELIO.Reports.Game.LineUp.LineupGuest.repx");
    this.Detail = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
    this.TopMargin = d.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
    this.BottomMargin = d.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
    this.DetailReport = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
    this.tableHeader = d.GetControl<DevExpress.XtraReports.UI.XRTable>("tableHeader");
    this.tableRow1 = d.GetControl<DevExpress.XtraReports.UI.XRTableRow>("tableRow1");
    this.tableCell1 = d.GetControl<DevExpress.XtraReports.UI.XRTableCell>("tableCell1");
    this.label12 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("label12");
    this.label5 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("label5");
    this.Detail1 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
    this.DetailReport1 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
    this.GroupHeader1 = d.GetControl<DevExpress.XtraReports.UI.GroupHeaderBand>("GroupHeader1");
    this.GroupFooter1 = d.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter1");
    this.Detail2 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
    this.GroupHeader2 = d.GetControl<DevExpress.XtraReports.UI.GroupHeaderBand>("GroupHeader2");
    this.GroupFooter2 = d.GetControl<DevExpress.XtraReports.UI.GroupFooterBand>("GroupFooter2");
    this.playerLD = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("playerLD");
    this.playerLD.ReportSource = new LinePlayer();
    this.playerRD = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("playerRD");
    this.playerRD.ReportSource = new LinePlayer();
    this.playerLW = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("playerLW");
    this.playerLW.ReportSource = new LinePlayer();
    this.playerCE = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("playerCE");
    this.playerCE.ReportSource = new LinePlayer();
    this.playerRW = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("playerRW");
    this.playerRW.ReportSource = new LinePlayer();
    this.xrLabel1 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
    this.lblRW = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblRW");
    this.lblRD = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblRD");
    this.lblLD = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblLD");
    this.lblCE = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblCE");
    this.lblLW = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblLW");
    this.Goalies = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("Goalies");
    this.Goalies.ReportSource = new LineGK();
    this.LineExtra = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("LineExtra");
    this.LineExtra.ReportSource = new LineExtraPlayers();
    this.DisplayLine = d.GetCalculatedField("DisplayLine");
    this.DisplayNameTeam = d.GetCalculatedField("DisplayNameTeam");
        }
    }
}
