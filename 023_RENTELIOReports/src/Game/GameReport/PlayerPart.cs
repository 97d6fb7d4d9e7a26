/*
 * Defines a DevExpress report whose bands, label, parameter and calculated field come from the
 * named .repx definition, with InitializeComponent looking each one up by name through a
 * ReportInitializer.
 */
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Game.GameReport
{
    public class PlayerPart : DevExpress.XtraReports.UI.XtraReport
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.Parameters.Parameter pPlayerId;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.XRLabel lblDisplayPlayer;
        private DevExpress.XtraReports.UI.CalculatedField DisplayPlayer;

        public PlayerPart()
        {
            // Must run before any field is used, because each band, the label, the parameter and
            // the calculated field stays null until this lookup assigns it.
            InitializeComponent();
        }

        /// <summary> 
        ///  Required method for Designer support - do not modify 
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            DevExpress.XtraReports.ReportInitializer reportInitializer = new DevExpress.XtraReports.ReportInitializer((DevExpress.XtraReports.UI.XtraReport)this, "RENTELIO.Reports.Game.GameReport.PlayerPart.repx");
            this.Detail = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.TopMargin = reportInitializer.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = reportInitializer.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.DetailReport = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            this.Detail1 = reportInitializer.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            this.lblDisplayPlayer = reportInitializer.GetControl<DevExpress.XtraReports.UI.XRLabel>("lblDisplayPlayer");
            this.pPlayerId = reportInitializer.GetParameter("pPlayerId");
            this.DisplayPlayer = reportInitializer.GetCalculatedField("DisplayPlayer");
        }
    }
}
