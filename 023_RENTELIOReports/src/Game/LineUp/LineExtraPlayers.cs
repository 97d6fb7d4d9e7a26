/*
 * Defines a report whose bands, labels and DisplayPlayer calculated field are looked up by name
 * from a ReportInitializer built over the LineExtraPlayers.repx resource name; LineupGuest shows
 * it through its LineExtra subreport.
 */
namespace RENTELIO.Reports.Game.LineUp
{
    using DevExpress.XtraReports;
    using DevExpress.XtraReports.UI;
    
    public class LineExtraPlayers : DevExpress.XtraReports.UI.XtraReport
    {
        private DetailBand Detail;
        
        private TopMarginBand TopMargin;
        
        private BottomMarginBand BottomMargin;
        
        private DetailReportBand DetailReport;

        private DetailBand Detail1;

        private DetailReportBand DetailReport1;
        
        private XRLabel xrLabel2;

        private DetailBand Detail2;

        private XRLabel xrLabel1;

        /// <summary>
        /// Looked up with GetCalculatedField rather than GetControl, because a CalculatedField is
        /// not an XRControl.
        /// </summary>
        private CalculatedField DisplayPlayer;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LineExtraPlayers"/> class with a default layout.
        /// </summary>
        public LineExtraPlayers()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
    ReportInitializer d = new ReportInitializer(this, "RENTELIO.Reports.Game.LineUp.LineExtraPlayers.repx");
    this.Detail = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
    this.TopMargin = d.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
    this.BottomMargin = d.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
    this.DetailReport = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
    this.Detail1 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
    this.DetailReport1 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
    this.xrLabel2 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel2");
    this.Detail2 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
    this.xrLabel1 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
    this.DisplayPlayer = d.GetCalculatedField("DisplayPlayer");
        }
    }
}
