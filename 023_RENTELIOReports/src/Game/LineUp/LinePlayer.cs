/*
 * Defines the single-player block used for the three slots in LineGK and the five position slots
 * in LineupGuest; a ReportInitializer over LinePlayer.repx supplies its bands, one label, the pId
 * parameter and the DisplayPlayer calculated field.
 */
namespace RENTELIO.Reports.Game.LineUp
{
    using DevExpress.XtraReports;
    using DevExpress.XtraReports.UI;
    using DevExpress.XtraReports.Parameters;
    
    public class LinePlayer : DevExpress.XtraReports.UI.XtraReport
    {
        private DetailBand Detail;
        
        private TopMarginBand TopMargin;
        
        private BottomMarginBand BottomMargin;

        private XRLabel xrLabel1;

        private CalculatedField DisplayPlayer;

        /// <summary>
        /// Fetched with GetParameter; every slot's LinePlayer is a separate instance, so each slot
        /// has its own pId field.
        /// </summary>
        private DevExpress.XtraReports.Parameters.Parameter pId;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="LinePlayer"/> class with a default layout.
        /// </summary>
        public LinePlayer()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
    ReportInitializer d = new ReportInitializer(this, "RENTELIO.Reports.Game.LineUp.LinePlayer.repx");
    this.Detail = d.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
    this.TopMargin = d.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
    this.BottomMargin = d.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
    this.xrLabel1 = d.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
    this.pId = d.GetParameter("pId");
    this.DisplayPlayer = d.GetCalculatedField("DisplayPlayer");
        }
    }
}
