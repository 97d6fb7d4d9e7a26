namespace RENTELIO.Reports.Game.OfficialEvaluation
{
    partial class Official
    {
        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraReports.ReportInitializer ri = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.OfficialEvaluation.Official.repx");
            this.Detail = ri.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.TopMargin = ri.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = ri.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.xrLabel1 = ri.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel1");
            this.RefereeLabel = ri.GetCalculatedField("RefereeLabel");
        }

        #endregion

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.XRLabel xrLabel1;
        private DevExpress.XtraReports.UI.CalculatedField RefereeLabel;
    }
}
