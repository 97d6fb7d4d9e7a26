namespace RENTELIO.Reports.Media.Common
{
    using System.ComponentModel;
    using System.Drawing.Printing;
    using DevExpress.XtraReports.UI;
    using DevExpress.Utils;
    
    public class PeriodDisplay : DevExpress.XtraReports.UI.XtraReport
    {
    
        #region Designer

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;private DevExpress.XtraReports.UI.XRLabel lblDisplayPeriod;
        private DevExpress.XtraReports.UI.CalculatedField DisplayPlayer;
        private DevExpress.XtraReports.Parameters.Parameter periodId;

        public PeriodDisplay()
        {
            InitializeComponent();
        }


        private void InitializeComponent()
        {
            DevExpress.XtraReports.ReportInitializer resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Media.Common.PeriodDisplay.repx");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");this.lblDisplayPeriod = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblDisplayPeriod");
            this.periodId = resources.GetParameter("periodId");
            this.DisplayPlayer = resources.GetCalculatedField("DisplayPlayer");
        }
        #endregion
    }
}
