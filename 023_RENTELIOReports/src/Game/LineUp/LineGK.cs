/*
 * Defines the goalie block that LineupGuest embeds as its Goalies subreport: its layout is looked
 * up by name from the LineGK.repx resource, and three XRSubreport slots each receive a new
 * LinePlayer right after lookup.
 */
namespace RENTELIO.Reports.Game.LineUp
{
    using DevExpress.XtraReports;
    using DevExpress.XtraReports.UI;
    
    public class LineGK : DevExpress.XtraReports.UI.XtraReport
    {
        private DetailBand Detail;
        
        private TopMarginBand TopMargin;
        
        private BottomMarginBand BottomMargin;
        
        private DetailReportBand DetailReport;

        private DetailBand Detail1;

        private DetailReportBand DetailReport1;

        private DetailBand Detail2;

        private XRLabel lblGK2;

        private XRLabel lblEGK;

        /// <summary>
        /// GetControl has to assign this field before ReportSource is set on it, since the other
        /// order dereferences null; playerGK2 and playerEGK follow the same order.
        /// </summary>
        private XRSubreport playerGK1;

        private XRLabel lblGK1;

        private XRSubreport playerGK2;

        private XRSubreport playerEGK;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LineGK"/> class with a default layout.
        /// </summary>
        public LineGK()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
    ReportInitializer d = new ReportInitializer(this, "RENTELIO.Reports.Game.LineUp.LineGK.repx");
    this.Detail = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
    this.TopMargin = d.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
    this.BottomMargin = d.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
    this.DetailReport = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
    this.Detail1 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
    this.DetailReport1 = d.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
    this.Detail2 = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
    this.lblGK2 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblGK2");
    this.lblEGK = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblEGK");
    this.playerGK1 = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("playerGK1");
    this.playerGK1.ReportSource = new LinePlayer();
    this.lblGK1 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblGK1");
    this.playerGK2 = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("playerGK2");
    this.playerGK2.ReportSource = new LinePlayer();
    this.playerEGK = d.GetControl<DevExpress.XtraReports.UI.XRSubreport>("playerEGK");
    this.playerEGK.ReportSource = new LinePlayer();
        }
    }
}
