namespace RENTELIO.Reports.Game.TeamRoster
{
    using System.ComponentModel;
    using System.Drawing.Printing;
    using DevExpress.XtraReports.UI;
    using DevExpress.Utils;
    
    public class OfficialTeamRoster : DevExpress.XtraReports.UI.XtraReport
    {
    
        #region Designer

        private DevExpress.XtraReports.UI.DetailBand Detail;
        private DevExpress.XtraReports.UI.TopMarginBand TopMargin;
        private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport;
        private DevExpress.XtraReports.UI.PageFooterBand PageFooter;
        private DevExpress.XtraReports.UI.DetailBand Detail1;
        private DevExpress.XtraReports.UI.DetailReportBand DetailReport1;
        private DevExpress.XtraReports.UI.XRSubreport ReportHeader;
        private DevExpress.XtraReports.UI.DetailBand Detail2;
        private DevExpress.XtraReports.UI.XRSubreport GuestPlayers;
        private DevExpress.XtraReports.UI.XRSubreport HomePlayers;
        private DevExpress.XtraReports.UI.XRSubreport GuestOfficials;
        private DevExpress.XtraReports.UI.XRSubreport HomeOfficials;
        private DevExpress.XtraReports.UI.XRLabel xrLabel16;
        private DevExpress.XtraReports.UI.XRLabel xrLabel17;
        private DevExpress.XtraReports.UI.XRLine xrLine3;
        private DevExpress.XtraReports.UI.XRLine xrLine4;
        private DevExpress.XtraReports.UI.XRLabel xrLabel15;
        private DevExpress.XtraReports.UI.XRLabel xrLabel14;
        private DevExpress.XtraReports.UI.XRLine xrLine2;
        private DevExpress.XtraReports.UI.XRLine xrLine1;
        private DevExpress.XtraReports.UI.CalculatedField DisplayGameNo;
        private DevExpress.XtraReports.UI.CalculatedField DisplayDate;
        private DevExpress.XtraReports.UI.CalculatedField DisplayGroup;
        private DevExpress.XtraReports.UI.CalculatedField DisplayTime;
        private DevExpress.XtraReports.UI.CalculatedField DisplayGameHeader;
        private DevExpress.XtraReports.UI.CalculatedField DisplayGameTeams;
        private DevExpress.XtraReports.UI.CalculatedField DisplayGameDateTime;
        private DevExpress.XtraReports.UI.CalculatedField DisplayGroupNumber;
        private DevExpress.XtraReports.Parameters.Parameter ReportName;
        private DevExpress.XtraReports.Parameters.Parameter TypeHome;
        private DevExpress.XtraReports.Parameters.Parameter TypeGuest;

        public OfficialTeamRoster()
        {
            InitializeComponent();
        }


        private void InitializeComponent()
        {
            DevExpress.XtraReports.ReportInitializer resources = new DevExpress.XtraReports.ReportInitializer(this, "RENTELIO.Reports.Game.TeamRoster.OfficialTeamRoster.repx");
            this.Detail = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail");
            this.TopMargin = resources.GetControl<DevExpress.XtraReports.UI.TopMarginBand>("TopMargin");
            this.BottomMargin = resources.GetControl<DevExpress.XtraReports.UI.BottomMarginBand>("BottomMargin");
            this.DetailReport = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport");
            this.PageFooter = resources.GetControl<DevExpress.XtraReports.UI.PageFooterBand>("PageFooter");
            this.Detail1 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail1");
            this.DetailReport1 = resources.GetControl<DevExpress.XtraReports.UI.DetailReportBand>("DetailReport1");
            this.ReportHeader = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("ReportHeader");
            this.ReportHeader.ReportSource = new RENTELIO.Reports.Game.Common.GameHeader();
            this.Detail2 = resources.GetControl<DevExpress.XtraReports.UI.DetailBand>("Detail2");
            this.GuestPlayers = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("GuestPlayers");
            this.GuestPlayers.ReportSource = new TeamPlayers();
            this.HomePlayers = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("HomePlayers");
            this.HomePlayers.ReportSource = new TeamPlayers();
            this.GuestOfficials = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("GuestOfficials");
            this.GuestOfficials.ReportSource = new TeamOfficials();
            this.HomeOfficials = resources.GetControl<DevExpress.XtraReports.UI.XRSubreport>("HomeOfficials");
            this.HomeOfficials.ReportSource = new TeamOfficials();
            this.xrLabel16 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel16");
            this.xrLabel17 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel17");
            this.xrLine3 = resources.GetControl<DevExpress.XtraReports.UI.XRLine>("xrLine3");
            this.xrLine4 = resources.GetControl<DevExpress.XtraReports.UI.XRLine>("xrLine4");
            this.xrLabel15 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel15");
            this.xrLabel14 = resources.GetControl<DevExpress.XtraReports.UI.XRLabel>("xrLabel14");
            this.xrLine2 = resources.GetControl<DevExpress.XtraReports.UI.XRLine>("xrLine2");
            this.xrLine1 = resources.GetControl<DevExpress.XtraReports.UI.XRLine>("xrLine1");
            this.ReportName = resources.GetParameter("ReportName");
            this.TypeHome = resources.GetParameter("TypeHome");
            this.TypeGuest = resources.GetParameter("TypeGuest");
            this.DisplayGameNo = resources.GetCalculatedField("DisplayGameNo");
            this.DisplayDate = resources.GetCalculatedField("DisplayDate");
            this.DisplayGroup = resources.GetCalculatedField("DisplayGroup");
            this.DisplayTime = resources.GetCalculatedField("DisplayTime");
            this.DisplayGameHeader = resources.GetCalculatedField("DisplayGameHeader");
            this.DisplayGameTeams = resources.GetCalculatedField("DisplayGameTeams");
            this.DisplayGameDateTime = resources.GetCalculatedField("DisplayGameDateTime");
            this.DisplayGroupNumber = resources.GetCalculatedField("DisplayGroupNumber");
        }
        #endregion
    }
}
