namespace RENTELIO.Reports.Media.Common
{
    using System.ComponentModel;
    using System.Drawing.Printing;
    using DevExpress.XtraReports.UI;
    using DevExpress.Utils;
    
    public class RefereesDisplay : DevExpress.XtraReports.UI.XtraReport
    {
    
        #region Designer

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
        private DevExpress.XtraReports.UI.DetailBand Detail2;
        private DevExpress.XtraReports.UI.CalculatedField DisplayPlayer;
        private DevExpress.XtraReports.UI.CalculatedField DisplayReferee;
        private DevExpress.XtraReports.Parameters.Parameter refType;
        private DevExpress.XtraReports.UI.XRLabel lblDisplayReferee;

        public RefereesDisplay()
        {
            InitializeComponent();
        }


        private void InitializeComponent()
        {
            DevExpress.XtraReports.ReportInitializer resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Media.Common.RefereesDisplay.repx");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.DetailReport = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            this.Detail1 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            this.DetailReport1 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
            this.Detail2 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
            this.lblDisplayReferee = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblDisplayReferee");
            this.refType = resources.GetParameter("refType");
            this.DisplayPlayer = resources.GetCalculatedField("DisplayPlayer");
            this.DisplayReferee = resources.GetCalculatedField("DisplayReferee");
        }
        #endregion
    }
}
